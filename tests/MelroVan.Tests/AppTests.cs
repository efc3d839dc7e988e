/*
 * Drives the whole app in one process against the stub catalogue server. Each test points the
 * default web proxy at a server port, starts the phone, then taps list entries, app bar buttons or
 * menu items and drains posted work with PhoneDevice.RunUntilIdle. Checks then read shared statics
 * such as Application.Current's resources, the frame's current page or the captured console text.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using MangaHub;
using MelroVan.ViewModels;
using Microsoft.Phone;
using Microsoft.Phone.Controls;
using Xunit;

namespace MelroVan.Tests
{
    public class AppTests
    {
        private readonly StringWriter screen = new StringWriter();

        public AppTests()
        {
            // MessageBox.Show and EmailComposeTask.Show print to the console in these stubs, so
            // their text can be asserted from screen.
            Console.SetOut(screen);
        }

        private PhoneApplicationPage Start(bool withServer)
        {
            // Port 1 is used when no server is started, so the app's requests have no server
            // behind them.
            int port = 1;
            if (withServer)
            {
                // Binding port 0 lets the system pick a free port; the probe is stopped so Server
                // can take that port.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                // Not awaited: Serve returns at its first wait for a request and keeps listening
                // while the test goes on.
                Server.Serve(port);
            }
            // The stub server reads only the last path segment, so routing every request through
            // this proxy sends the app's calls to it whatever host they name.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
            return (PhoneApplicationPage)PhoneDevice.Start().Content;
        }

        /// <summary>
        /// Selects entry item of the list inside pivot item list, which raises SelectionChanged,
        /// then returns the page the frame shows once posted work is done; it is the same page if
        /// nothing navigated.
        /// </summary>
        private static PhoneApplicationPage Tap(PhoneApplicationPage page, int list, int item)
        {
            ListBox box = (ListBox)((PivotItem)((Pivot)page.Content).Items[list]).Content;
            box.SelectedItem = box.ItemsSource.Cast<object>().ElementAt(item);
            PhoneDevice.RunUntilIdle();
            return (PhoneApplicationPage)((App)Application.Current).RootFrame.Content;
        }

        private static string[] Names(string key)
        {
            return ((ComicList)Application.Current.Resources[key]).Select(c => c.Name).ToArray();
        }

        private static void AssertListsFromCatalog()
        {
            Assert.Equal(new[] { "火影忍者", "海贼王", "忍者乱太郎" }, Names("HotList"));
            Assert.Equal(new[] { "忍者乱太郎", "海贼王", "火影忍者" }, Names("NewList"));
            Assert.Equal(new[] { "海贼王", "忍者乱太郎" }, Names("RecommendList"));
        }

        [Fact]
        public void Start_FillsTheListsFromTheServer()
        {
            Start(true);
            AssertListsFromCatalog();
        }

        [Fact]
        public void Refresh_FillsEachListAgainOnce()
        {
            // Finding the same lists after a refresh shows each was refilled rather than appended
            // to.
            Start(true).ApplicationBar.Buttons[0].Tap();
            PhoneDevice.RunUntilIdle();
            AssertListsFromCatalog();
        }

        [Fact]
        public void Search_ListsTheComicsWhoseNameHoldsTheText()
        {
            PhoneApplicationPage page = Start(true);
            ((TextBox)page.FindName("tbSearchName")).Text = "忍者";
            ((Button)page.FindName("button1")).Tap();
            PhoneDevice.RunUntilIdle();
            Assert.Equal(new[] { "火影忍者", "忍者乱太郎" }, Names("SearchList"));
        }

        [Fact]
        public void OpenComic_ShowsItsCoverDescriptionTitleAndChapters()
        {
            // Entry 1 of the first list is the second hot comic, 海贼王, by the hot order checked
            // above.
            PhoneApplicationPage page = Tap(Start(true), 0, 1);
            Assert.Equal("海贼王", ((Pivot)page.FindName("pContent")).Title);
            Assert.Equal(100, ((TextBlock)page.FindName("tbDescription")).Text.Length);
            Assert.Equal(new Uri("http://img.example/c1.jpg"), ((Image)page.FindName("imgPic")).Source.UriSource);
            Assert.Equal(new[] { "第1话", "第2话" }, ((ChapterList)Application.Current.Resources["ChapterList"]).Select(c => c.Name));
        }

        [Fact]
        public void ReadChapter_ShowsItsPagesInOrder()
        {
            Assert.IsType<View.Page>(Tap(Tap(Start(true), 0, 1), 1, 1));
            Assert.Equal(new[] { "http://img.example/c1-2-1.jpg", "http://img.example/c1-2-2.jpg" }, ((PageList)Application.Current.Resources["PageList"]).Select(p => p.URL));
        }

        [Fact]
        public void OpenComic_ServerGone_ShowsTimeout()
        {
            PhoneApplicationPage page = Start(true);
            // The lists were filled at start; only the later comic request goes to port 1.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1/");
            Tap(page, 0, 0);
            Assert.Contains("连接超时", screen.ToString());
        }

        [Fact]
        public void ServerUnreachable_EachListHoldsTimeout_AndTappingItOpensNothing()
        {
            PhoneApplicationPage page = Start(false);
            Assert.All(new[] { "HotList", "NewList", "RecommendList" }, key => Assert.Equal(new[] { "连接超时" }, Names(key)));
            // Tapping the placeholder entry leaves the frame on the same page.
            Assert.Same(page, Tap(page, 0, 0));
        }

        [Fact]
        public void About_ShowsTheAboutText()
        {
            Start(false).ApplicationBar.MenuItems[0].Tap();
            Assert.Contains("SyroNia Ver3.0", screen.ToString());
        }

        [Fact]
        public void Feedback_ComposesTheFeedbackMail()
        {
            Start(false).ApplicationBar.MenuItems[1].Tap();
            Assert.Contains("To: feedback@mail.example\nSubject: SyroNia 反馈", screen.ToString());
        }
    }
}
