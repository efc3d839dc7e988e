using System.Collections.ObjectModel;

namespace MelroVan.ViewModels
{
    public class ChapterModel
    {
        public string ComicGuid { get; set; }
        public string CreateTime { get; set; }
        public string GuidID { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public string OID { get; set; }
    }

    public class ChapterList : ObservableCollection<ChapterModel>
    {
    }
}
