/*
 * Drives the start page. It requests the hot, new and recommended comic lists when the page loads
 * or the refresh button is pressed, runs searches, and opens a comic's chapter page when an item
 * is tapped, passing the comic along through application state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;




using System.Xml.Serialization;
using System.Xml.Schema;
using MelroVan.ViewModels;
using Microsoft.Phone.Shell;


namespace MelroVan
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(MainPage_Loaded);


        }
        void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            Controller.ComicController c = new Controller.ComicController();
            c.GetHotList();
            c.GetNewList();
            c.GetRecommendList();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            Controller.ComicController c = new Controller.ComicController();
            // The author is always empty here, so the query sent is the typed text followed by
            // {|}.
            c.SearchComic("", tbSearchName.Text);
        }

        private void ListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ListBox list = sender as ListBox;
            if (list.SelectedItem != null)
            {
                ComicModel com = list.SelectedItem as ComicModel;
                // This is stored even for the placeholder item, and Chapter reads this key when it
                // is navigated to.
                PhoneApplicationService.Current.State["SelectedComic"] = com;
                // An empty GuidID marks the placeholder shown after a failed request, which leads
                // nowhere.
                if (com.GuidID != "")
                {
                    NavigationService.Navigate(new Uri("/View/Chapter.xaml", UriKind.Relative));
                }
            }
            // Clearing the selection lets the same comic be tapped again. It raises
            // SelectionChanged once more with no selected item, which the null check above skips.
            list.SelectedIndex = -1;
        }




        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            Controller.ComicController c = new Controller.ComicController();
            c.GetHotList();
            c.GetNewList();
            c.GetRecommendList();
        }

        private void ApplicationBarMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("SyroNia Ver3.0 \r\nPushlish 20111004\r\n本站所有内容来源于互联网，版权归属其版权拥有者所有，本站仅提供低品质漫画免费在线试看、研究、学习，请勿保存、转载发布、以及用于商业用途，请支持正版 。\r\n我们同时支持WEBQQ,人人客户端，请在相关商店搜索");
        }

        private void ApplicationBarMenuItem_Click_1(object sender, EventArgs e)
        {
            Microsoft.Phone.Tasks.EmailComposeTask task = new Microsoft.Phone.Tasks.EmailComposeTask();
            task.Subject = "SyroNia 反馈";
            task.To = "feedback@mail.example";
            task.Body = "我使用了XComic，我想说:";
            task.Show();

        }


    }
}
