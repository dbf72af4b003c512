// Stands in for the Silverlight runtime, which can't be had here: the types of System.Windows.Controls,
// System.Windows.Controls.Primitives and System.Windows.Shapes that this repository's code calls, and no others.
using System.Collections.Generic;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        protected object DefaultStyleKey { get; set; }

        public virtual void OnApplyTemplate()
        {
        }

        protected DependencyObject GetTemplateChild(string childName)
        {
            return null;
        }
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }

        internal override IEnumerable<UIElement> VisualChildren
        {
            get { return new[] { Content }; }
        }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        internal override IEnumerable<UIElement> VisualChildren
        {
            get { return Children; }
        }
    }

    public class Grid : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
    }

    public class Button : Control
    {
        public event RoutedEventHandler Click;

        public object Content { get; set; }

        internal override IEnumerable<UIElement> VisualChildren
        {
            get { return new[] { Content as UIElement }; }
        }

        internal void RaiseClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Image : FrameworkElement
    {
        public Stretch Stretch { get; set; }
        public ImageSource Source { get; set; }
    }

    public class Canvas : Panel
    {
        internal static readonly DependencyProperty ZIndexProperty = new DependencyProperty(0);

        public static void SetZIndex(UIElement element, int value)
        {
            element.SetValue(ZIndexProperty, value);
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    public delegate void DragDeltaEventHandler(object sender, DragDeltaEventArgs e);

    public sealed class DragDeltaEventArgs : EventArgs
    {
        public DragDeltaEventArgs(double horizontalChange, double verticalChange)
        {
            HorizontalChange = horizontalChange;
            VerticalChange = verticalChange;
        }

        public double HorizontalChange { get; }
        public double VerticalChange { get; }
    }

    public sealed class Thumb : Control
    {
        public event DragDeltaEventHandler DragDelta;
    }
}

namespace System.Windows.Shapes
{
    public abstract class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }
    }

    public sealed class Rectangle : Shape
    {
    }
}
