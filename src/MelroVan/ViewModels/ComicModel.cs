using System.Collections.ObjectModel;

namespace MelroVan.ViewModels
{
    public class ComicModel
    {
        public string Author { get; set; }
        public string CreateTime { get; set; }
        public string Description { get; set; }
        public string Face { get; set; }
        public string GuidID { get; set; }
        public string Name { get; set; }
        public string UpdateTime { get; set; }
        public string ComicCategoryName { get; set; }
    }

    public class ComicList : ObservableCollection<ComicModel>
    {
    }
}
