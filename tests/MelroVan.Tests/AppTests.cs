using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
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
            Console.SetOut(screen);
        }

        private static PhoneApplicationPage Start(string proxy)
        {
            WebRequest.DefaultWebProxy = new WebProxy(proxy);
            return (PhoneApplicationPage)PhoneDevice.Start().Content;
        }

        private static ListBox List(PhoneApplicationPage page, int item)
        {
            return (ListBox)((PivotItem)((Pivot)page.Content).Items[item]).Content;
        }

        private static string[] Names(string key)
        {
            return ((ComicList)Application.Current.Resources[key]).Select(c => c.Name).ToArray();
        }

        [Fact]
        public void ServerUnreachable_EachListHoldsTimeout_AndTappingItOpensNothing()
        {
            PhoneApplicationPage page = Start("http://127.0.0.1:1/");
            Assert.All(new[] { "HotList", "NewList", "RecommentList" }, key => Assert.Equal(new[] { "连接超时" }, Names(key)));
            ListBox hot = List(page, 0);
            hot.SelectedItem = ((ComicList)hot.ItemsSource)[0];
            PhoneDevice.RunUntilIdle();
            Assert.Same(page, ((App)Application.Current).RootFrame.Content);
        }

        [Fact]
        public void About_ShowsTheAboutText()
        {
            Start("http://127.0.0.1:1/").ApplicationBar.MenuItems[0].Tap();
            Assert.Contains("SyroNia Ver3.0", screen.ToString());
        }

        [Fact]
        public void Feedback_ComposesTheFeedbackMail()
        {
            Start("http://127.0.0.1:1/").ApplicationBar.MenuItems[1].Tap();
            Assert.Contains("To: feedback@mail.example\nSubject: SyroNia 反馈", screen.ToString());
        }
    }
}
