/*
 * Fetches comic, chapter and page listings from the service and puts them into shared collections
 * kept in the application resources. Each public method makes its own WebClient, attaches a
 * completion handler and then starts the download, so it returns at once and the collection
 * changes only when the response arrives. On success the handler clears the resource collection
 * and copies in the items parsed by Binder, keeping the same collection instance. On failure the
 * comic lists are replaced by one placeholder item, while the chapter and page requests show a
 * message box and leave their lists as they were.
 */
using System;
using System.Net;
using MelroVan.API;
using MelroVan.ViewModels;
using System.Windows;

namespace MelroVan.Controller
{
    public class ComicController
    {
        public void SearchComic(string author,string name)
        {
            WebClient c = new WebClient();
            c.DownloadStringCompleted += (sender, e) =>
            {
                if (e.Error == null)
                {
                    // The resource is cast with as, so a missing key or a different type gives
                    // null and Clear throws. Clearing happens before parsing, so a response that
                    // is not valid XML leaves the list empty and the exception escapes the
                    // handler.
                    ComicList searchList = App.Current.Resources["SearchList"] as ComicList;
                    searchList.Clear();
                    Helper.Binder b = new Helper.Binder();
                    ComicModel[] c_list = b.BindComic(e.Result);
                    foreach (ComicModel com in c_list)
                    {
                        searchList.Add(com);
                    }
                }
                else {
                    ComicList searchList = App.Current.Resources["SearchList"] as ComicList;
                    searchList.Clear();
                    // The placeholder carries an empty GuidID, which the selection handlers check
                    // so that tapping it does not navigate.
                    ComicModel m = new ComicModel();
                    m.Name = "连接超时";
                    m.GuidID = "";
                    searchList.Add(m);
                }
            };
            // The query value joins name and author with a fixed {|} separator, so name "abc" and
            // an empty author send k=abc{|}.
            c.DownloadStringAsync(new Uri(URL.URL_SEARCHCOMIC + "&k=" + name+"{|}"+author));
        }
        public void GetPageList(string chapterGuid)
        {
            WebClient c = new WebClient();
            c.DownloadStringCompleted += (sender, e) =>
            {
                if (e.Error == null)
                {
                    PageList pl = App.Current.Resources["PageList"] as PageList;
                    pl.Clear();
                    Helper.Binder b = new Helper.Binder();
                    PageList t_pl = b.BindPageList(e.Result);
                    foreach (PageModel pm in t_pl)
                    {
                        pl.Add(pm);
                    }
                }
                else
                {
                    // Unlike the comic lists, this gets no placeholder, so the page list keeps
                    // whatever it held before.
                    MessageBox.Show("连接超时");
                }
            };
            // URL_GETPAGELIST already ends in a query string, which is why the id is appended with
            // & rather than ?.
            c.DownloadStringAsync(new Uri(URL.URL_GETPAGELIST + "&id=" + chapterGuid));
        }
        public void GetChapterList(string comicGuid)
        {
            WebClient c = new WebClient();
            c.DownloadStringCompleted += (sender, e) =>
            {

                if (e.Error == null)
                {
                    // Items are copied one by one into the existing instance instead of replacing
                    // the resource, so anything already holding this collection sees the new
                    // chapters.
                    ChapterList cl = App.Current.Resources["ChapterList"] as ChapterList;
                    cl.Clear();
                    Helper.Binder b = new Helper.Binder();
                    ChapterList t_cl = b.BindChapterList(e.Result);
                    foreach (ChapterModel cm in t_cl)
                    {
                        cl.Add(cm);
                    }
                }
                else
                {
                    MessageBox.Show("连接超时");
                }

            };
            c.DownloadStringAsync(new Uri(URL.URL_GETCHAPTERLIST + "&id=" + comicGuid));
        }
        public void GetHotList()
        {
            WebClient c = new WebClient();
            c.DownloadStringCompleted += (sender, e) =>
            {
                if (e.Error == null)
                {
                    ComicList hotList = App.Current.Resources["HotList"] as ComicList;
                    hotList.Clear();
                    Helper.Binder b = new Helper.Binder();
                    ComicModel[] c_list = b.BindComic(e.Result);
                    foreach (ComicModel com in c_list)
                    {
                        hotList.Add(com);
                    }
                }
                else {
                    ComicList hotList = App.Current.Resources["HotList"] as ComicList;
                    hotList.Clear();
                    ComicModel m = new ComicModel();
                    m.Name = "连接超时";
                    m.GuidID = "";
                    hotList.Add(m);
                }
            };
            // MainPage starts this together with the new and recommend requests. Each has its own
            // WebClient and resource key, so they may finish in any order without touching each
            // other's lists.
            c.DownloadStringAsync(new Uri(URL.URL_HOTLIST));
        }
        public void GetNewList()
        {
            WebClient c = new WebClient();
            c.DownloadStringCompleted += (sender, e) =>
            {
                if (e.Error == null)
                {
                    ComicList newList = App.Current.Resources["NewList"] as ComicList;
                    newList.Clear();
                    Helper.Binder b = new Helper.Binder();
                    ComicModel[] c_list = b.BindComic(e.Result);
                    foreach (ComicModel com in c_list)
                    {
                        newList.Add(com);
                    }
                }
                else {
                    ComicList newList = App.Current.Resources["NewList"] as ComicList;
                    newList.Clear();
                    ComicModel m = new ComicModel();
                    m.Name = "连接超时";
                    m.GuidID = "";
                    newList.Add(m);
                }

            };
            c.DownloadStringAsync(new Uri(URL.URL_NEWLIST));
        }
        public void GetRecommendList()
        {

            WebClient c = new WebClient();
            c.DownloadStringCompleted += (sender, e) =>
            {
                if (e.Error == null)
                {
                    ComicList list = App.Current.Resources["RecommendList"] as ComicList;
                    list.Clear();
                    Helper.Binder b = new Helper.Binder();
                    ComicModel[] c_list = b.BindComic(e.Result);
                    foreach (ComicModel com in c_list)
                    {
                        list.Add(com);
                    }
                }
                else {
                    ComicList list = App.Current.Resources["RecommendList"] as ComicList;
                    list.Clear();
                    ComicModel m = new ComicModel();
                    m.Name = "连接超时";
                    m.GuidID = "";
                    list.Add(m);
                }


            };
            c.DownloadStringAsync(new Uri(URL.URL_RECOMMENDLIST));
        }
    }
}
