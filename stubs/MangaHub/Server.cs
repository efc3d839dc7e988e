// Replaces the app's API server (URL.ServerURL): answers its lists, search, chapters and pages from catalog.xml.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace MangaHub
{
    public static class Server
    {
        private static readonly XElement catalog = XElement.Load(typeof(Server).Assembly.GetManifestResourceStream("catalog.xml"));

        public static Task Main(string[] args)
        {
            return Serve(args.Length > 0 ? int.Parse(args[0]) : 8088);
        }

        public static async Task Serve(int port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            while (true)
            {
                HttpListenerContext context = await listener.GetContextAsync();
                IEnumerable<XElement> answer = Answer(context.Request);
                context.Response.StatusCode = answer == null ? 404 : 200;
                using (StreamWriter writer = new StreamWriter(context.Response.OutputStream))
                {
                    writer.Write(new XElement("MangaHub", answer));
                }
            }
        }

        private static IEnumerable<XElement> Answer(HttpListenerRequest request)
        {
            string id = request.QueryString["id"];
            IEnumerable<XElement> comics = catalog.Elements("Comic");
            switch (request.Url.Segments.Last().Trim('/'))
            {
                case "API_HotList":
                    return comics.OrderByDescending(c => (int)c.Attribute("Hits"));
                case "API_NewList":
                    return comics.OrderByDescending(c => (string)c.Attribute("UpdateTime"));
                case "API_RecommendList":
                    return comics.Where(c => (bool)c.Attribute("Recommended"));
                case "API_SearchComic":
                    string[] k = request.QueryString["k"].Split("{|}");
                    return comics.Where(c => c.Attribute("Name").Value.Contains(k[0]) && c.Attribute("Author").Value.Contains(k[1]));
                case "API_ChapterList":
                    return comics.Where(c => (string)c.Attribute("GuidID") == id).Elements("Chapter").Select(c => new XElement(c.Name, c.Attributes(), new XAttribute("ComicGuid", id)));
                case "API_PageList":
                    return comics.Elements("Chapter").Where(c => (string)c.Attribute("GuidID") == id).Elements("Page");
            }
            return null;
        }
    }
}
