// Stands in for the Silverlight runtime, which can't be had here: its XAML object builder, which
// Application.LoadComponent and Control.ApplyTemplate share.
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class Xaml
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        // The XAML that the assembly embeds under this path, the case aside.
        internal static XElement Read(Assembly assembly, string path)
        {
            string name = assembly.GetManifestResourceNames().First(n => string.Equals(n, path, StringComparison.OrdinalIgnoreCase));
            using (Stream stream = assembly.GetManifestResourceStream(name))
            {
                return XElement.Load(stream);
            }
        }

        // The type that a XAML name stands for: one of the assembly's for a clr-namespace, else one of this runtime's.
        internal static Type TypeOf(XName name, Assembly assembly)
        {
            string clrNamespace = name.NamespaceName;
            return clrNamespace.StartsWith("clr-namespace:")
                ? assembly.GetType(clrNamespace.Substring("clr-namespace:".Length) + "." + name.LocalName)
                : typeof(Xaml).Assembly.GetExportedTypes().First(t => t.Name == name.LocalName);
        }

        internal static UIElement Create(XElement element, object root, Assembly assembly)
        {
            object created = Activator.CreateInstance(TypeOf(element.Name, assembly));
            Build(created, element, root, assembly);
            return (UIElement)created;
        }

        // Sets the element's attributes on target and builds its children into it. An attribute sets
        // the property of its name, or hooks root's method that it names to the event of its name.
        internal static void Build(object target, XElement element, object root, Assembly assembly)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration && (a.Name.Namespace == XNamespace.None || a.Name == X + "Name")))
            {
                EventInfo eventInfo = target.GetType().GetEvent(attribute.Name.LocalName);
                if (eventInfo != null)
                {
                    eventInfo.AddEventHandler(target, Delegate.CreateDelegate(eventInfo.EventHandlerType, root, attribute.Value));
                    continue;
                }
                PropertyInfo property = target.GetType().GetProperty(attribute.Name.LocalName);
                property.SetValue(target, property.PropertyType.IsEnum
                    ? Enum.Parse(property.PropertyType, attribute.Value)
                    : Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture));
            }
            foreach (XElement childElement in element.Elements())
            {
                UIElement child = Create(childElement, root, assembly);
                if (target is Panel panel)
                {
                    panel.Children.Add(child);
                }
                else
                {
                    target.GetType().GetProperty("Content").SetValue(target, child);
                }
            }
        }
    }
}
