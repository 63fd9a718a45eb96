// Stand-in for Unity's WWWForm: url-encoded form fields for a POST through WWW.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        private readonly StringBuilder m_Body = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if (m_Body.Length > 0)
            {
                m_Body.Append('&');
            }
            m_Body.Append(WWW.EscapeURL(fieldName)).Append('=').Append(WWW.EscapeURL(value));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(m_Body.ToString()); }
        }

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }
    }
}
