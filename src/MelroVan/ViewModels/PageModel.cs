using System.Collections.ObjectModel;

namespace MelroVan.ViewModels
{
    public class PageModel
    {
        public string CreateTime { get; set; }
        public string GuidID { get; set; }
        public string OID { get; set; }
        public string URL { get; set; }
    }

    public class PageList : ObservableCollection<PageModel>
    {
    }
}
