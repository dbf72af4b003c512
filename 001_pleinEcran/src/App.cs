/*
 * Once Startup is raised, a new MainControl becomes the application's root visual, the page that
 * is shown.
 */
using System;
using System.Windows;

namespace pleinEcran
{
    public class App : Application
    {
        public App()
        {
            this.Startup += new StartupEventHandler(App_Startup);
        }
        void App_Startup(Object sender, StartupEventArgs e)
        {
            this.RootVisual = new MainControl();
        }
    }
}
