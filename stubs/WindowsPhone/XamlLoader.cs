// Stand-in for the phone SDK's XAML reader: builds the objects that an embedded .xaml file describes.
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        internal static object Create(XElement element, FrameworkElement root)
        {
            Type type = FindType(element.Name.Namespace, element.Name.LocalName);
            if (type == typeof(DataTemplate))
            {
                return new DataTemplate(element.Elements().Single(), root);
            }
            object target = Activator.CreateInstance(type);
            Fill(target, element, root);
            return target;
        }

        /// <summary>
        /// Sets the element's attributes and children on the target; names and event handlers belong to the root.
        /// </summary>
        internal static void Fill(object target, XElement element, FrameworkElement root)
        {
            Type type = target.GetType();
            // Of markup extensions, only "{Binding P}" is understood, with everything after
            // "Binding " taken as the property path. The phone's reader also parses settings such
            // as Mode and Converter, and other extensions such as StaticResource.
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string name = attribute.Name.LocalName;
                string text = attribute.Value;
                EventInfo eventInfo = type.GetEvent(name);
                // Of the x: attributes, only x:Name has an effect here, while the phone's reader
                // also acts on others such as x:Key.
                if (attribute.Name.Namespace == Xaml)
                {
                    if (name == "Name")
                    {
                        root.Names[text] = target;
                    }
                }
                else if (eventInfo != null)
                {
                    eventInfo.AddEventHandler(target, Delegate.CreateDelegate(eventInfo.EventHandlerType, root, text));
                }
                else if (text.StartsWith("{Binding "))
                {
                    ((FrameworkElement)target).Bindings[type.GetProperty(name)] = text.Substring(9).TrimEnd('}').Trim();
                }
                else
                {
                    PropertyInfo property = type.GetProperty(name);
                    property.SetValue(target, property.PropertyType.IsAssignableFrom(typeof(string))
                        ? text : TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(text));
                }
            }
            foreach (XElement child in element.Elements())
            {
                string[] names = child.Name.LocalName.Split('.');
                if (names.Length == 1)
                {
                    Add(target, type.GetProperty("Children") ?? type.GetProperty("Items") ?? type.GetProperty("Content"), Create(child, root));
                    continue;
                }
                Type owner = FindType(child.Name.Namespace, names[0]);
                foreach (XElement item in child.Elements())
                {
                    if (owner.IsInstanceOfType(target))
                    {
                        Add(target, owner.GetProperty(names[1]), Create(item, root));
                    }
                    else
                    {
                        owner.GetMethod("Set" + names[1]).Invoke(null, new[] { target, Create(item, root) });
                    }
                }
            }
        }

        private static void Add(object target, PropertyInfo property, object value)
        {
            if (property.CanWrite)
            {
                property.SetValue(target, value);
            }
            else
            {
                ((IList)property.GetValue(target)).Add(value);
            }
            if (value is FrameworkElement child && target is FrameworkElement parent)
            {
                child.Parent = parent;
            }
        }

        /// <summary>
        /// The default namespace holds System.Windows.Controls and System.Windows; "clr-namespace:N;assembly=A" holds N.
        /// </summary>
        private static Type FindType(XNamespace xmlNamespace, string name)
        {
            // The default namespace is searched only in System.Windows.Controls and
            // System.Windows, where the phone's reader also maps it to namespaces such as
            // System.Windows.Media and System.Windows.Shapes.
            string[] namespaces = xmlNamespace == Presentation
                ? new[] { "System.Windows.Controls", "System.Windows" }
                : new[] { xmlNamespace.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0] };
            return namespaces.SelectMany(n => AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(n + "." + name)))
                .First(t => t != null);
        }
    }
}
