// Stand-in for the Windows Phone 7.1 runtime's Microsoft.Phone assemblies: only what MelroVan uses; Tap is the touch screen, Show prints what the phone would show.
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        public ApplicationBar ApplicationBar { get; set; }
        public NavigationService NavigationService { get; private set; }

        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        internal void Open(NavigationService navigationService)
        {
            NavigationService = navigationService;
            OnNavigatedTo(new NavigationEventArgs());
            OnLoaded();
        }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        public void Navigate(Uri source)
        {
            string path = source.OriginalString.TrimStart('/');
            string type = XamlReader.Read(path).Attribute(XamlReader.X + "Class").Value;
            PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(GetType().Assembly.GetType(type));
            Content = page;
            page.Open(new NavigationService(this));
        }
    }

    public class Pivot : ItemsControl
    {
        public string Title { get; set; }
    }

    public class PivotItem : ContentControl
    {
        public string Header { get; set; }
    }
}

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public static PhoneApplicationService Current { get; private set; }
        public Dictionary<string, object> State { get; } = new Dictionary<string, object>();

        public PhoneApplicationService()
        {
            Current = this;
        }
    }

    public class ApplicationBar
    {
        public List<ApplicationBarIconButton> Buttons { get; } = new List<ApplicationBarIconButton>();
        public List<ApplicationBarMenuItem> MenuItems { get; } = new List<ApplicationBarMenuItem>();
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }
        public event EventHandler Click;

        public void Tap()
        {
            Click(this, EventArgs.Empty);
        }
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem
    {
    }
}

namespace Microsoft.Phone.Info
{
    public static class DeviceExtendedProperties
    {
        public static object GetValue(string propertyName)
        {
            return new Dictionary<string, object>
            {
                { "DeviceUniqueId", Encoding.UTF8.GetBytes(Environment.MachineName) },
                { "DeviceFirmwareVersion", Environment.OSVersion.Version.ToString() },
                { "DeviceName", Environment.MachineName }
            }[propertyName];
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    public class EmailComposeTask
    {
        public string Subject { get; set; }
        public string To { get; set; }
        public string Body { get; set; }

        public void Show()
        {
            Console.WriteLine("To: " + To + "\nSubject: " + Subject + "\n" + Body);
        }
    }
}
