/*
 * Runs the part named by the first argument and hands it the remaining arguments, returning 0; a
 * missing or unknown name prints usage and returns 2. ProxyRD applies named Set calls to a new
 * Rectangle by reflection, then prints what each Get method reads back. pleinEcran starts App
 * through Plugin, reports the contact picture, cursor and full-screen flag, then clicks the named
 * buttons. ColorPicker shows a picker and drags the named thumbs, printing each thumb's position
 * and the hue fill's colour after each drag.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using pleinEcran;
using ProxyRenderTransform;
using Silverlight;
using TweenedControls;

namespace Example
{
    /// <summary>
    /// Plays the Silverlight plug-in's part for this repository's code, on the stand-in for the
    /// Silverlight runtime: each command runs one part and prints what it shows.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            // The invariant culture makes double.Parse read "1.5" and printed doubles and colours
            // use '.' whatever the machine's locale.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // With no arguments, FirstOrDefault gives null, which falls to the usage branch; with
            // only a command, rest is empty and the command just reports.
            string[] rest = args.Skip(1).ToArray();
            switch (args.FirstOrDefault())
            {
                case "ProxyRD":
                    ProxyRDCommand(rest);
                    return 0;
                case "pleinEcran":
                    PleinEcranCommand(rest);
                    return 0;
                case "ColorPicker":
                    ColorPickerCommand(rest);
                    return 0;
                default:
                    Console.Error.WriteLine("usage: example ProxyRD [SetNAME=VALUE ...] | pleinEcran [BUTTON ...] | ColorPicker [THUMB=DX,DY ...]");
                    return 2;
            }
        }

        #region ProxyRD

        static void ProxyRDCommand(string[] sets)
        {
            Rectangle element = new Rectangle();
            foreach (string set in sets)
            {
                string[] nameValue = set.Split('=');
                // Only a public method with exactly the parameters (FrameworkElement, double)
                // matches, so "SetX=10" calls SetX(element, 10.0), while a Get name or a misspelt
                // name gives null and is reported.
                MethodInfo method = typeof(ProxyRD).GetMethod(nameValue[0], new[] { typeof(FrameworkElement), typeof(double) });
                if (method == null)
                {
                    Console.WriteLine(nameValue[0] + " is not a Set method of ProxyRD");
                    continue;
                }
                // The target is null because ProxyRD's methods are static extensions that take the
                // element as their first argument.
                method.Invoke(null, new object[] { element, double.Parse(nameValue[1]) });
            }
            // The Get...Node methods are left out: the tests show they return the transform
            // objects themselves, not values to print.
            foreach (MethodInfo get in typeof(ProxyRD).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.Name.StartsWith("Get") && !m.Name.EndsWith("Node")))
            {
                // Substring(3) drops "Get", so GetScaleX prints as "ScaleX=1" on a fresh element.
                Console.WriteLine(get.Name.Substring(3) + "=" + get.Invoke(null, new object[] { element }));
            }
        }

        #endregion

        #region pleinEcran

        static void PleinEcranCommand(string[] buttons)
        {
            // Start sets Application.Current, raises Startup (where App sets the root visual),
            // then applies templates and raises Loaded down the tree, so the page is complete
            // before FindName runs.
            Plugin.Start(new App());
            MainControl page = (MainControl)Application.Current.RootVisual;
            Button contact = (Button)page.FindName("ContactBtn");
            // The BitmapImage constructor reads the size from the file in the application's
            // folder; if the file is absent, the size prints as 0x0.
            BitmapImage picture = (BitmapImage)((Image)contact.Content).Source;
            Console.WriteLine("ContactBtn shows " + picture.UriSource + ", " + picture.PixelWidth + "x" + picture.PixelHeight + " pixels");
            Console.WriteLine("PleinEcranBT cursor: " + ((Button)page.FindName("PleinEcranBT")).Cursor);
            Console.WriteLine("full screen: " + Application.Current.Host.Content.IsFullScreen);
            foreach (string name in buttons)
            {
                // A name that matches nothing, or matches an element that isn't a Button, is
                // reported and skipped.
                if (!(page.FindName(name) is Button button))
                {
                    Console.WriteLine("the page has no button " + name);
                    continue;
                }
                // Click raises the button's Click event synchronously, so the flag printed next
                // already reflects the handler.
                Plugin.Click(button);
                Console.WriteLine("click on " + name + ", full screen: " + Application.Current.Host.Content.IsFullScreen);
            }
        }

        #endregion

        #region ColorPicker

        static void ColorPickerCommand(string[] drags)
        {
            ColorPicker picker = new ColorPicker();
            // Show builds the control's template; without it FindName finds none of the template's
            // panels or thumbs.
            Plugin.Show(picker);
            // The first Shape of ColorPickerPanel has the SolidColorBrush that a hue drag retints.
            Shape hueFill = ((Panel)picker.FindName("ColorPickerPanel")).Children.OfType<Shape>().First();
            foreach (string drag in drags)
            {
                // Splitting on both '=' and ',' turns "HueSelectorThumb=100,0" into the name,
                // "100" and "0".
                string[] nameChange = drag.Split('=', ',');
                if (!(picker.FindName(nameChange[0]) is Thumb thumb))
                {
                    Console.WriteLine("the control has no thumb " + nameChange[0]);
                    continue;
                }
                // Each drag is one DragDelta with relative changes; the printed position comes
                // from ProxyRD's GetX and GetY, after any limit the control applies, so 1000 on
                // the hue thumb prints 199.
                Plugin.Drag(thumb, double.Parse(nameChange[1]), double.Parse(nameChange[2]));
                Console.WriteLine(nameChange[0] + " at " + thumb.GetX() + "," + thumb.GetY() + ", hue fill " + ((SolidColorBrush)hueFill.Fill).Color);
            }
        }

        #endregion
    }
}
