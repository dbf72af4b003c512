// Stands in for the Silverlight plug-in, which can't be had here: the host's part, which starts an
// application, shows an element and hands a user's clicks and drags on to it.
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Silverlight
{
    public static class Plugin
    {
        public static void Start(Application application)
        {
            Application.Current = application;
            application.RaiseStartup();
            Show(application.RootVisual);
        }

        public static void Show(UIElement element)
        {
            foreach (FrameworkElement shown in element.Descendants().OfType<FrameworkElement>().ToList())
            {
                shown.RaiseLoaded();
            }
        }

        public static void Click(Button button)
        {
            button.RaiseClick();
        }
    }
}
