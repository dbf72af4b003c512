// Stands in for the Silverlight runtime, which can't be had here: the types of System.Windows,
// System.Windows.Interop and System.Windows.Input that this repository's code calls, and no others.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

namespace System.Windows
{
    public class DependencyProperty
    {
        internal readonly object DefaultValue;

        internal DependencyProperty(object defaultValue)
        {
            DefaultValue = defaultValue;
        }
    }

    public class DependencyObject
    {
        readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dp)
        {
            return values.TryGetValue(dp, out object value) ? value : dp.DefaultValue;
        }

        /// <summary>
        /// SetValue only stores the value here: no property-changed callback runs and no binding
        /// sees the change, unlike Silverlight.
        /// </summary>
        public void SetValue(DependencyProperty dp, object value)
        {
            values[dp] = value;
        }
    }

    public class UIElement : DependencyObject
    {
        public Transform RenderTransform { get; set; }
        public Point RenderTransformOrigin { get; set; }
        public Projection Projection { get; set; }

        internal virtual IEnumerable<UIElement> VisualChildren
        {
            get { return new UIElement[0]; }
        }

        // This element and all those below it, read as it goes.
        internal IEnumerable<UIElement> Descendants()
        {
            yield return this;
            foreach (UIElement child in VisualChildren.Where(c => c != null))
            {
                foreach (UIElement descendant in child.Descendants())
                {
                    yield return descendant;
                }
            }
        }
    }

    public class FrameworkElement : UIElement
    {
        public event RoutedEventHandler Loaded;

        public Cursor Cursor { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Width and Height start at 0 here, while Silverlight starts them at NaN, meaning sized by
        /// layout.
        /// </summary>
        public double Width { get; set; }
        public double Height { get; set; }
        // No layout runs here: the rendered size is the size set.
        public double ActualWidth { get { return Width; } }
        public double ActualHeight { get { return Height; } }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>
        /// The search walks the whole visual tree below, template parts included; Silverlight looks
        /// names up in the element's XAML namescope, which doesn't reach into control templates.
        /// </summary>
        public object FindName(string name)
        {
            return Descendants().OfType<FrameworkElement>().FirstOrDefault(e => e.Name == name);
        }

        internal void RaiseLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public enum HorizontalAlignment { Left, Center, Right, Stretch }

    public enum VerticalAlignment { Top, Center, Bottom, Stretch }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public sealed class StartupEventArgs : EventArgs
    {
    }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class Application
    {
        public static Application Current { get; internal set; }

        public event StartupEventHandler Startup;

        public SilverlightHost Host { get; } = new SilverlightHost();
        public UIElement RootVisual { get; set; }

        // Builds the XAML that "/ASSEMBLY;component/PATH" names onto the component.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Assembly assembly = Assembly.Load(parts[0]);
            Xaml.Build(component, Xaml.Read(assembly, parts[1]), component, assembly);
        }

        internal void RaiseStartup()
        {
            Startup?.Invoke(this, new StartupEventArgs());
        }
    }

    public struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    public sealed class PropertyPath
    {
        public PropertyPath(string path)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class TemplatePartAttribute : Attribute
    {
        public string Name { get; set; }
        public Type Type { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class TemplateVisualStateAttribute : Attribute
    {
        public string Name { get; set; }
        public string GroupName { get; set; }
    }
}

namespace System.Windows.Interop
{
    public sealed class SilverlightHost
    {
        public Content Content { get; } = new Content();
    }

    public sealed class Content
    {
        /// <summary>
        /// IsFullScreen accepts any value at any time here; Silverlight enters full screen only
        /// from a user-initiated action such as a click handler.
        /// </summary>
        public bool IsFullScreen { get; set; }
    }
}

namespace System.Windows.Input
{
    public sealed class Cursor
    {
        readonly string name;

        internal Cursor(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Cursors
    {
        public static readonly Cursor Hand = new Cursor("Hand");
    }
}
