// Stands in for the Silverlight runtime, which can't be had here: the types of System.Windows.Controls,
// System.Windows.Controls.Primitives and System.Windows.Shapes that this repository's code calls, and no others.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        UIElement templateChild;

        protected object DefaultStyleKey { get; set; }

        // Builds the ControlTemplate of the Style that themes/generic.xaml, in the assembly of the
        // DefaultStyleKey's type, holds for that type.
        public bool ApplyTemplate()
        {
            Type type = DefaultStyleKey as Type;
            if (templateChild != null || type == null)
            {
                return false;
            }
            XElement style = Xaml.Read(type.Assembly, "themes/generic.xaml").Elements().First(s =>
            {
                string[] target = ((string)s.Attribute("TargetType")).Split(':');
                return Xaml.TypeOf(s.GetNamespaceOfPrefix(target[0]) + target[1], type.Assembly) == type;
            });
            templateChild = Xaml.Create(style.Descendants().First(d => d.Name.LocalName == "ControlTemplate").Elements().First(), this, type.Assembly);
            OnApplyTemplate();
            return true;
        }

        public virtual void OnApplyTemplate()
        {
        }

        protected DependencyObject GetTemplateChild(string childName)
        {
            return (templateChild as FrameworkElement)?.FindName(childName) as DependencyObject;
        }

        internal override IEnumerable<UIElement> VisualChildren
        {
            get { return new[] { templateChild }; }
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
        /// <summary>
        /// Stretch starts at None in this stub, unlike Silverlight, where an Image defaults to
        /// Uniform.
        /// </summary>
        public Stretch Stretch { get; set; }
        public ImageSource Source { get; set; }
    }

    public class Canvas : Panel
    {
        /// <summary>
        /// ZIndexProperty is internal here and there is no GetZIndex, unlike Silverlight, where
        /// Canvas.ZIndexProperty and GetZIndex are public.
        /// </summary>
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

        internal void RaiseDragDelta(DragDeltaEventArgs e)
        {
            DragDelta?.Invoke(this, e);
        }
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
