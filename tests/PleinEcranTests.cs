/*
 * Starts App through Plugin and checks the page it shows: the contact button's picture and its
 * size, the hand cursor on PleinEcranBT, and that each click on PleinEcranBT flips full screen.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using pleinEcran;
using Silverlight;
using Xunit;

namespace Tests
{
    public class PleinEcranTests
    {
        [Fact]
        public void StartShowsThePage()
        {
            Plugin.Start(new App());

            MainControl page = Assert.IsType<MainControl>(Application.Current.RootVisual);
            Image picture = Assert.IsType<Image>(((Button)page.FindName("ContactBtn")).Content);
            BitmapImage bitmap = Assert.IsType<BitmapImage>(picture.Source);
            Assert.Equal("IconeContact.png", bitmap.UriSource.OriginalString);
            // The size comes from decoding IconeContact.png in the test's output folder, so it
            // stays 0x0 if the file isn't there.
            Assert.True(bitmap.PixelWidth > 0 && bitmap.PixelHeight > 0);
            Assert.Same(Cursors.Hand, ((Button)page.FindName("PleinEcranBT")).Cursor);
        }

        [Fact]
        public void ClicksToggleFullScreen()
        {
            // A new App brings a new Host, so full screen starts false whatever an earlier test
            // clicked.
            Plugin.Start(new App());
            Button button = (Button)((MainControl)Application.Current.RootVisual).FindName("PleinEcranBT");

            Plugin.Click(button);
            Assert.True(Application.Current.Host.Content.IsFullScreen);
            Plugin.Click(button);
            Assert.False(Application.Current.Host.Content.IsFullScreen);
        }
    }
}
