// Stand-in for the phone runtime's System.Windows, with its XAML reader.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Phone.Controls;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }
        public Dictionary<string, object> Resources { get; } = new Dictionary<string, object>();
        public List<object> ApplicationLifetimeObjects { get; } = new List<object>();
        public FrameworkElement RootVisual { get; set; }

        public Application()
        {
            Current = this;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlReader.Load(component, resourceLocator.OriginalString.Split(";component/")[1]);
        }
    }

    public static class MessageBox
    {
        /// <summary>
        /// Writes the text to the console instead of showing a dialog as the real MessageBox does.
        /// </summary>
        public static void Show(string messageBoxText)
        {
            Console.WriteLine(messageBoxText);
        }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class FrameworkElement
    {
        internal Dictionary<string, object> Names = new Dictionary<string, object>();
        public event RoutedEventHandler Loaded;

        /// <summary>
        /// The real FindName gives null for a name it doesn't know; this stub throws
        /// KeyNotFoundException.
        /// </summary>
        public object FindName(string name)
        {
            return Names[name];
        }

        internal void OnLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class DataTemplate
    {
    }

    internal class XamlReader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private object root;

        internal static XElement Read(string path)
        {
            return XDocument.Load(typeof(XamlReader).Assembly.GetManifestResourceStream(path)).Root;
        }

        internal static void Load(object component, string path)
        {
            new XamlReader { root = component }.Fill(component, Read(path));
        }

        private object Create(XElement element)
        {
            Assembly assembly = typeof(XamlReader).Assembly;
            string ns = element.Name.NamespaceName;
            string name = element.Name.LocalName;
            Type type = ns.StartsWith("clr-namespace:")
                ? assembly.GetType(ns.Substring(14).Split(';')[0] + "." + name)
                : assembly.GetType("System.Windows.Controls." + name) ?? assembly.GetType("System.Windows." + name);
            object obj = Activator.CreateInstance(type);
            Fill(obj, element);
            return obj;
        }

        private void Fill(object obj, XElement element)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name != X + "Class" && a.Name != X + "Key"))
            {
                string text = attribute.Value;
                EventInfo ev = obj.GetType().GetEvent(attribute.Name.LocalName);
                if (attribute.Name == X + "Name")
                {
                    ((FrameworkElement)root).Names[text] = obj;
                }
                else if (ev != null)
                {
                    ev.AddEventHandler(obj, Delegate.CreateDelegate(ev.EventHandlerType, root, text));
                }
                else
                {
                    PropertyInfo property = obj.GetType().GetProperty(attribute.Name.LocalName);
                    // Attribute values are set as raw strings with no type conversion, and a
                    // StaticResource is looked up only in the application's resources, whereas
                    // real XAML also searches the element tree first.
                    property.SetValue(obj, text.StartsWith("{StaticResource ") ? Application.Current.Resources[text.Substring(16).TrimEnd('}')] : text);
                }
            }
            if (obj is DataTemplate)
            {
                return;
            }
            foreach (XElement child in element.Elements())
            {
                string[] name = child.Name.LocalName.Split('.');
                if (name.Length == 2)
                {
                    foreach (XElement value in child.Elements())
                    {
                        Add(obj, name[1], value);
                    }
                }
                else
                {
                    Add(obj, new[] { "Content", "Children", "Items", "Buttons" }.First(p => obj.GetType().GetProperty(p) != null), child);
                }
            }
        }

        private void Add(object obj, string name, XElement element)
        {
            PropertyInfo property = obj.GetType().GetProperty(name);
            object value = Create(element);
            object current = property.GetValue(obj);
            if (current is IDictionary dictionary)
            {
                dictionary.Add(element.Attribute(X + "Key").Value, value);
            }
            else if (current is IList list)
            {
                list.Add(value);
            }
            else
            {
                property.SetValue(obj, value);
            }
        }
    }
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage
    {
        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }

        public Uri UriSource { get; set; }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationService
    {
        internal PhoneApplicationFrame Frame;

        /// <summary>
        /// Unlike the real NavigationService, this navigates synchronously and returns nothing: the
        /// page is created, shown and sent OnNavigatedTo before the call returns.
        /// </summary>
        public void Navigate(Uri source)
        {
            string type = XamlReader.Read(source.OriginalString.TrimStart('/')).Attribute(XamlReader.X + "Class").Value;
            PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(GetType().Assembly.GetType(type));
            Frame.Content = page;
            page.Open(this);
        }
    }
}
