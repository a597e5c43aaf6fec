// Stand-in for the Unity engine: WWW and WWWForm. The request is sent for real with HttpClient. The
// environment variable WWW_ADDRESS_MAP ("scheme://host=http://127.0.0.1:port;...") maps an address's
// scheme and host to a base address on this machine, so that no run leaves it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient();
        volatile bool done;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, MapAddress(url));
            if (form != null)
                request.Content = form.BuildContent();
            Task.Run(() => Send(request));
        }

        public string error { get; private set; }
        public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();

        public bool isDone
        {
            get { return done; }
        }

        public override bool keepWaiting
        {
            get { return !done; }
        }

        async Task Send(HttpRequestMessage request)
        {
            try
            {
                using (var response = await client.SendAsync(request))
                {
                    responseHeaders = response.Headers.Concat(response.Content.Headers)
                        .ToDictionary(h => h.Key, h => string.Join(", ", h.Value));
                    if (!response.IsSuccessStatusCode)
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            finally
            {
                done = true;
            }
        }

        static string MapAddress(string url)
        {
            var map = Environment.GetEnvironmentVariable("WWW_ADDRESS_MAP") ?? "";
            foreach (var pair in map.Split(';').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2))
            {
                var from = new Uri(pair[0]);
                var target = new Uri(url);
                if (target.Scheme == from.Scheme && target.Host == from.Host)
                    return pair[1].TrimEnd('/') + target.PathAndQuery;
            }
            return url;
        }
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, HttpContent>> fields = new List<KeyValuePair<string, HttpContent>>();
        readonly List<string> fileNames = new List<string>();

        public void AddField(string fieldName, string value)
        {
            Add(fieldName, new StringContent(value), null);
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            var content = new ByteArrayContent(contents);
            // A null mimeType makes this constructor throw; Unity's AddBinaryData uses
            // application/octet-stream instead.
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(mimeType);
            Add(fieldName, content, fileName ?? fieldName);
        }

        void Add(string fieldName, HttpContent content, string fileName)
        {
            fields.Add(new KeyValuePair<string, HttpContent>(fieldName, content));
            fileNames.Add(fileName);
        }

        /// <summary>A multipart form, with the fields in the order they were added.</summary>
        internal HttpContent BuildContent()
        {
            // The body is always multipart; Unity's WWWForm sends
            // application/x-www-form-urlencoded unless binary data was added.
            var form = new MultipartFormDataContent();
            for (int i = 0; i < fields.Count; i++)
            {
                if (fileNames[i] == null)
                    form.Add(fields[i].Value, fields[i].Key);
                else
                    form.Add(fields[i].Value, fields[i].Key, fileNames[i]);
            }
            return form;
        }
    }
}
