// Engine stand-in: WWW, the engine's downloader. There is no network here: it reads file:// URLs (and
// plain paths) from the disk, a relative one from the content root (the folder holding Assets), drops a
// "?query", and answers every other URL with an error. The read is
// done when the object is made; a coroutine that yields it goes on at its next step (IEngineAsync).
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class WWW : IEngineAsync, IDisposable
    {
        readonly string m_Url;
        byte[] m_Bytes;
        string m_Error;

        public WWW(string url)
        {
            m_Url = url;
            string path = url;
            int query = path.IndexOf('?');
            if (query >= 0)
            {
                path = path.Substring(0, query);
            }
            if (path.StartsWith("file://"))
            {
                path = Uri.UnescapeDataString(path.Substring("file://".Length));
                if (!Path.IsPathRooted(path))
                {
                    path = Path.Combine(Path.GetDirectoryName(Application.dataPath), path);
                }
            }
            else if (path.Contains("://"))
            {
                m_Error = "Cannot connect to destination host " + url;
                return;
            }
            if (File.Exists(path))
            {
                m_Bytes = File.ReadAllBytes(path);
            }
            else
            {
                m_Error = "Couldn't open file " + path;
            }
        }

        public string url
        {
            get { return m_Url; }
        }

        public bool isDone
        {
            get { return true; }
        }

        public float progress
        {
            get { return 1f; }
        }

        // Null while the load has not failed.
        public string error
        {
            get { return m_Error; }
        }

        public byte[] bytes
        {
            get { return m_Bytes ?? new byte[0]; }
        }

        public int size
        {
            get { return bytes.Length; }
        }

        public int bytesDownloaded
        {
            get { return bytes.Length; }
        }

        // The text without a leading byte-order mark.
        public string text
        {
            get
            {
                string s = Encoding.UTF8.GetString(bytes);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }

        public AssetBundle assetBundle
        {
            get { return m_Bytes == null ? null : AssetBundle.CreateFromMemoryImmediate(m_Bytes); }
        }

        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(1, 1);
                tex.LoadImage(bytes);
                return tex;
            }
        }

        public void Dispose()
        {
            m_Bytes = null;
        }
    }
}
