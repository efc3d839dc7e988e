// Stand-in for the phone runtime's Microsoft.Phone, and for the phone that starts the app and shows its page.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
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

        /// <summary>
        /// The real ApplicationBarMenuItem has no Tap method; this one raises Click directly and
        /// throws a NullReferenceException when no handler is attached.
        /// </summary>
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

        /// <summary>
        /// Prints the mail to the console instead of opening the phone's mail composer as the real
        /// task does.
        /// </summary>
        public void Show()
        {
            Console.WriteLine("To: " + To + "\nSubject: " + Subject + "\n" + Body);
        }
    }
}

namespace Microsoft.Phone
{
    public class PhoneDevice : SynchronizationContext
    {
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private static int pending;

        public override void Post(SendOrPostCallback d, object state)
        {
            queue.Add(() => d(state));
        }

        public override void OperationStarted()
        {
            pending++;
        }

        public override void OperationCompleted()
        {
            queue.Add(() => pending--);
        }

        public static void RunUntilIdle()
        {
            while (pending > 0 || queue.Count > 0)
            {
                queue.Take()();
            }
        }

        public static PhoneApplicationFrame Start()
        {
            SetSynchronizationContext(new PhoneDevice());
            string page = XamlReader.Read("Properties/WMAppManifest.xml").Descendants("DefaultTask").First().Attribute("NavigationPage").Value;
            Application app = (Application)Activator.CreateInstance(typeof(PhoneDevice).Assembly.GetTypes().First(t => t.IsSubclassOf(typeof(Application))));
            PhoneApplicationFrame frame = (PhoneApplicationFrame)app.RootVisual;
            new NavigationService { Frame = frame }.Navigate(new Uri("/" + page, UriKind.Relative));
            RunUntilIdle();
            return frame;
        }

        private static string Show(object element)
        {
            switch (element)
            {
                case Pivot pivot:
                    return pivot.Title + "\n" + string.Concat(pivot.Items.Select(Show));
                case PivotItem item:
                    return "[" + item.Header + "]\n" + Show(item.Content);
                case ContentControl control:
                    return Show(control.Content);
                case StackPanel panel:
                    return string.Concat(panel.Children.Select(Show));
                case ListBox list:
                    return string.Concat(list.ItemsSource.Cast<object>().Select(o => "  " + o.GetType().GetProperty(list.DisplayMemberPath).GetValue(o) + "\n"));
                case TextBlock block:
                    return block.Text + "\n";
                default:
                    return "";
            }
        }

        public static void Main()
        {
            Console.Write(Show(Start().Content));
        }
    }
}
