// Stand-in for Unity's WWW: http(s) through HttpClient in the background (isDone turns true when the answer
// arrives); file:// URLs and plain paths are read from disk at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseProxy = false });

        private readonly string m_Url;
        private readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
        private volatile bool m_Done;
        private byte[] m_Bytes;
        private string m_Error;

        public WWW(string url) : this(url, null, null)
        {
        }

        /// <summary>POSTs postData as a form (application/x-www-form-urlencoded).</summary>
        public WWW(string url, byte[] postData) : this(url, postData, null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                Task.Run(() => Fetch(postData, headers));
            }
            else
            {
                ReadFile(url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url);
            }
        }

        private void ReadFile(string path)
        {
            try
            {
                m_Bytes = File.ReadAllBytes(path);
            }
            catch (Exception)
            {
                m_Error = "Couldn't open file " + path;
            }
            m_Done = true;
        }

        private async Task Fetch(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, m_Url);
                if (postData != null)
                {
                    req.Content = new ByteArrayContent(postData);
                    req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> h in headers)
                    {
                        if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                        {
                            req.Content.Headers.Remove(h.Key);
                            req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    }
                }
                using (HttpResponseMessage resp = await s_Client.SendAsync(req, m_Cancel.Token))
                {
                    m_Bytes = await resp.Content.ReadAsByteArrayAsync();
                    if (!resp.IsSuccessStatusCode)
                    {
                        m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                m_Error = e is OperationCanceledException ? "Aborted" : e.Message;
            }
            m_Done = true;
        }

        public string url
        {
            get { return m_Url; }
        }

        public bool isDone
        {
            get { return m_Done; }
        }

        public float progress
        {
            // Only 0 before the answer and 1 after, unlike Unity's WWW, whose progress climbs
            // through the fractions of the download.
            get { return m_Done ? 1f : 0f; }
        }

        public string error
        {
            get { return m_Done ? m_Error : null; }
        }

        public byte[] bytes
        {
            get { return m_Done && m_Bytes != null ? m_Bytes : new byte[0]; }
        }

        public string text
        {
            get
            {
                if (!m_Done || m_Bytes == null)
                {
                    return "";
                }
                string s = Encoding.UTF8.GetString(m_Bytes);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }

        public void Dispose()
        {
            if (!m_Done)
            {
                m_Cancel.Cancel();
            }
        }

        public static string EscapeURL(string s)
        {
            return System.Web.HttpUtility.UrlEncode(s, Encoding.UTF8);
        }
    }
}
