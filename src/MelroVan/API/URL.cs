/*
 * Builds the absolute request addresses for the comic service once, when the class is first used.
 * Each address is the server root plus an endpoint path plus a shared query string that carries
 * device details and the app version, so callers add more parameters with a leading &.
 */
using System;
using Microsoft.Phone.Info;

namespace MelroVan.API
{
    public class URL
    {
        /// <summary>
        /// APIRoot and every URL_ field below are computed from this value during static
        /// initialization, so assigning it later does not change them.
        /// </summary>
        public static string ServerURL = "http://www.mangahub.example/";
        public static string Version = "20111007";

        /// <summary>
        /// Static initializers run in text order, so the three device fields below are already
        /// empty strings when the first URL field calls this getter. Each value is looked up only
        /// while its field is empty, and the later URL fields reuse it once found; a lookup that
        /// throws is swallowed and tried again on the next call.
        /// </summary>
        private static string ExternInfo
        {
            get
            {
                if (string.IsNullOrEmpty(DeviceUniqueId))
                {
                    try
                    {
                        byte[] uniqueId = DeviceExtendedProperties.GetValue("DeviceUniqueId") as byte[];
                        // Each byte becomes two uppercase hex digits, so bytes 0x0A, 0xFF append
                        // "0AFF"; a null result throws inside the try and leaves the id empty.
                        foreach (byte b in uniqueId)
                        {
                            DeviceUniqueId += b.ToString("X2");
                        }
                    }
                    catch { }
                }
                if (string.IsNullOrEmpty(DeviceFirmwareVersion))
                {
                    try
                    {
                        DeviceFirmwareVersion = DeviceExtendedProperties.GetValue("DeviceFirmwareVersion").ToString();
                    }
                    catch { }
                }
                if (string.IsNullOrEmpty(DeviceName))
                {
                    try
                    {
                        DeviceName = DeviceExtendedProperties.GetValue("DeviceName").ToString();
                    }
                    catch { }
                }
                return "?device=WP7&userid=" + DeviceUniqueId + "&DeviceFirmwareVersion="+DeviceFirmwareVersion+"&DeviceName="+DeviceName+"&version="+Version;

            }
        }
        private static string DeviceUniqueId = "";
        private static string DeviceFirmwareVersion = "";
        private static string DeviceName = "";

        public static string APIRoot = ServerURL + "API/";


        public static string URL_NEWLIST = APIRoot + "API_NewList/" + ExternInfo;
        public static string URL_HOTLIST = APIRoot + "API_HotList/" + ExternInfo;
        public static string URL_RECOMMENDLIST = APIRoot + "API_RecommendList/" + ExternInfo;
        public static string URL_GETBOOKMARKLIST = APIRoot + "API_GetMyBookMarkedList/" + ExternInfo;
        public static string URL_GETCHAPTERLIST = APIRoot + "API_ChapterList/" + ExternInfo;
        public static string URL_GETPAGELIST = APIRoot + "API_PageList/" + ExternInfo;
        public static string URL_SEARCHCOMIC = APIRoot + "API_SearchComic/" + ExternInfo;
        public static string URL_ADDRECOMMEND = APIRoot + "API_AddRecommend/" + ExternInfo;
        public static string URL_LOGIN = APIRoot + "API_Login/" + ExternInfo;
        public static string URL_GETCOMIC = APIRoot + "API_GetComic/" + ExternInfo;
        public static string URL_GETCHAPTER = APIRoot + "API_GetChapter/" + ExternInfo;
        public static string URL_ADDBOOKMARK = APIRoot + "API_AddBookMark/" + ExternInfo;
        public static string URL_PAGE_PRE = ServerURL + "Comic/MobileDevicePage/" + ExternInfo;


    }
}
