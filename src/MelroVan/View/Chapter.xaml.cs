/*
 * Shows one comic's cover, description and chapter list, taking the comic from application state
 * and passing the chosen chapter's GuidID on to the page view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using MelroVan.ViewModels;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Shell;

namespace MelroVan.View
{
    public partial class Chapter : PhoneApplicationPage
    {
        private ComicModel comicModel;
        public Chapter()
        {
            InitializeComponent();

        }
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            ChapterList list = App.Current.Resources["ChapterList"] as ChapterList;
            if (list != null)
            {
                // Emptied first so the previous comic's chapters do not show while the new request
                // is pending.
                list.Clear();
            }
            // MainPage sets this just before navigating here.
            this.comicModel = PhoneApplicationService.Current.State["SelectedComic"] as ComicModel;
            // Face must be an absolute URI, because the Uri constructor is given no UriKind.
            imgPic.Source = new BitmapImage(new Uri(this.comicModel.Face));
            tbDescription.Text = this.comicModel.Description;
            this.pContent.Title = this.comicModel.Name;
            Controller.ComicController c = new Controller.ComicController();
            c.GetChapterList(this.comicModel.GuidID);

        }
        private void ListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ListBox list = sender as ListBox;
            ChapterModel chapter = list.SelectedItem as ChapterModel;
            if (chapter != null)
            {
                if (chapter.GuidID != "")
                {
                    // Only the GuidID is stored, under a key separate from SelectedComic, before
                    // moving to the page view.
                    PhoneApplicationService.Current.State["ChapterGuid"] = chapter.GuidID;
                    NavigationService.Navigate(new Uri("/View/Page.xaml", UriKind.Relative));
                }
            }
        }


    }
}
