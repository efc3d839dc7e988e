/*
 * Turns the service's XML responses into view models, reading each record from the attributes of
 * the direct child elements of the document root. BindComic hands each Comic element to
 * BindComicSingle, while chapters and pages are mapped inline into their list types.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Linq;
using MelroVan.ViewModels;


namespace MelroVan.Helper
{
    public class Binder
    {
        public ComicModel[] BindComic(string xmlStr)
        {
            List<ComicModel> list = new List<ComicModel>();

            XDocument doc = XDocument.Parse(xmlStr);

            // Only direct children named exactly Comic are read; a root with none yields an empty
            // array.
            foreach (var item in doc.Root.Elements("Comic"))
            {
                list.Add(BindComicSingle(item));
            }
            return list.ToArray();
        }
        public ChapterList BindChapterList(string xml)
        {
            ChapterList list = new ChapterList();

            XDocument doc = XDocument.Parse(xml);

            foreach (var item in doc.Root.Elements("Chapter"))
            {
                ChapterModel c = new ChapterModel();
                // Every attribute is required: Attribute returns null when one is missing, .Value
                // then throws, and the whole list is lost. Values such as Number and CreateTime
                // stay as strings.
                c.ComicGuid = item.Attribute("ComicGuid").Value;
                c.CreateTime = item.Attribute("CreateTime").Value;
                c.GuidID = item.Attribute("GuidID").Value;
                c.Name = item.Attribute("Name").Value;
                c.Number = item.Attribute("Number").Value;
                c.OID = item.Attribute("OID").Value;
                list.Add(c);
            }
            return list;
        }
        public PageList BindPageList(string xml)
        {
            PageList list = new PageList();

            XDocument doc = XDocument.Parse(xml);

            foreach (var item in doc.Root.Elements("Page"))
            {
                PageModel c = new PageModel();
                c.CreateTime = item.Attribute("CreateTime").Value;
                c.GuidID = item.Attribute("GuidID").Value;
                c.OID = item.Attribute("OID").Value;
                c.URL = item.Attribute("URL").Value;
                list.Add(c);
            }
            return list;

        }

        public ComicModel BindComicSingle(XElement item)
        {
            ComicModel c = new ComicModel();
            c.Author = item.Attribute("Author").Value;
            c.CreateTime = item.Attribute("CreateTime").Value;
            // Descriptions longer than 100 characters are cut to their first 100, so a
            // 250-character text keeps 100; shorter ones pass through unchanged.
            c.Description = item.Attribute("Description").Value.Length > 100 ? item.Attribute("Description").Value.Substring(0, 100) : item.Attribute("Description").Value;
            c.Face = item.Attribute("Face").Value;
            c.GuidID = item.Attribute("GuidID").Value;
            c.Name = item.Attribute("Name").Value;
            c.UpdateTime = item.Attribute("UpdateTime").Value;
            c.ComicCategoryName = item.Attribute("ComicCategoryName").Value;
            return c;
        }
    }
}
