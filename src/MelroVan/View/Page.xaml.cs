/*
 * Shows a chapter's pages: each navigation here empties the shared PageList resource, then has a
 * ComicController load the pages for the chapter id kept in app state under ChapterGuid.
 */
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using MelroVan.ViewModels;
using Microsoft.Phone.Shell;

namespace MelroVan.View
{
    public partial class Page : PhoneApplicationPage
    {
        public Page()
        {
            InitializeComponent();
        }
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            PageList list = App.Current.Resources["PageList"] as PageList;
            // A resource of another type gives null from the as-cast, so the clearing is skipped
            // rather than throwing.
            if (list != null)
            {
                list.Clear();
            }
            Controller.ComicController c = new Controller.ComicController();
            c.GetPageList(PhoneApplicationService.Current.State["ChapterGuid"] as string);
        }
    }
}
