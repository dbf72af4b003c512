/*
 * A Silverlight user control that, once loaded, gives the full-screen button a hand cursor and
 * puts a packaged icon inside the contact button; a click handler switches full-screen mode.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace pleinEcran
{
    public partial class MainControl : UserControl
    {
        public MainControl()
        {
            InitializeComponent();
            // Setup waits for Loaded, after InitializeComponent has created the named buttons.
            this.Loaded += new RoutedEventHandler(MainControl_Loaded);
           
        }
        void MainControl_Loaded(Object sender, RoutedEventArgs e)
        {

            PleinEcranBT.Cursor = Cursors.Hand;
            Image PhotoAcceuil = new Image();
            // Stretch.None shows the icon at its own pixel size rather than scaling it to fit the
            // button.
            PhotoAcceuil.Stretch = Stretch.None;
            Uri URLImage = new Uri("IconeContact.png", UriKind.Relative);
            BitmapImage ImageAfficher = new BitmapImage(URLImage);
            PhotoAcceuil.Source = ImageAfficher;

            this.ContactBtn.Content = PhotoAcceuil;
        }

        private void SetFullScreen (object sender, RoutedEventArgs e) {
            // Flips the current state, so each call switches between windowed and full-screen.
            Application.Current.Host.Content.IsFullScreen = !Application.Current.Host.Content.IsFullScreen;
        }
    }
}
