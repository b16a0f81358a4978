// Stand-in for Unity's UnityEngine.WWW: reads a local file (plain path or file://) at once; any other request is done at once with a network error and empty text.
namespace UnityEngine
{
    public class WWW
    {
        public string url;
        readonly string local;
        public bool isDone { get { return true; } }
        public string text { get { return local ?? ""; } }
        public string error { get { return local != null ? null : "Cannot connect to destination host"; } }

        public WWW(string url)
        {
            this.url = url;
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (System.IO.Path.IsPathRooted(path) && System.IO.File.Exists(path)) local = System.IO.File.ReadAllText(path);
        }

        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
    }
}
