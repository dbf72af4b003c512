// Stands in for the Silverlight plug-in, which can't be had here: the host's part, which starts an
// application, shows an element and hands a user's clicks and drags on to it.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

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

        // Applies the templates down the element's tree, those of controls inside templates too, then raises Loaded.
        public static void Show(UIElement element)
        {
            foreach (UIElement shown in element.Descendants())
            {
                (shown as Control)?.ApplyTemplate();
            }
            foreach (FrameworkElement shown in element.Descendants().OfType<FrameworkElement>().ToList())
            {
                shown.RaiseLoaded();
            }
        }

        public static void Click(Button button)
        {
            button.RaiseClick();
        }

        public static void Drag(Thumb thumb, double horizontalChange, double verticalChange)
        {
            thumb.RaiseDragDelta(new DragDeltaEventArgs(horizontalChange, verticalChange));
        }
    }
}
