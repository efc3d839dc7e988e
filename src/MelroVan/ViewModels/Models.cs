/*
 * Data shapes for the comic catalogue, with every field kept as a string: a comic, a chapter and a
 * chapter page, each paired with an ObservableCollection subclass so views bound to a list update
 * when items are added or the list is cleared.
 */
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

    public class PageModel
    {
        public string CreateTime { get; set; }
        public string GuidID { get; set; }
        public string OID { get; set; }
        public string URL { get; set; }
    }

    /// <summary>
    /// Page.OnNavigatedTo clears the PageList resource only when it is this type or a subclass of
    /// it.
    /// </summary>
    public class PageList : ObservableCollection<PageModel>
    {
    }
}
