// Stand-in for the Windows Phone 7.1 runtime's System.Windows: only what MelroVan uses.
using System.Collections.Generic;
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
        private readonly PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public void Navigate(Uri source)
        {
            frame.Navigate(source);
        }
    }
}
