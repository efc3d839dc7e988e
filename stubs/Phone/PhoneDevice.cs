// Stand-in for the phone itself: starts the app from its manifest, runs its UI thread until idle and shows a page as text.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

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
            frame.Navigate(new Uri("/" + page, UriKind.Relative));
            RunUntilIdle();
            return frame;
        }

        public static string Show(object element)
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
                case TextBox box:
                    return box.Text + "\n";
                case string text:
                    return text + "\n";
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
