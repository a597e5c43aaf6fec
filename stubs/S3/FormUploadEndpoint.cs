// Small working replacement of Amazon S3's browser form upload (a POST of a multipart form to a
// bucket's address). It stores the posted file under the form's key in a folder on this machine and
// answers with the status that success_action_status asks for (200 or 201, else 204), with the
// object's ETag (the MD5 of the file) and Location. The host starts it in-process and maps the
// bucket's address to it (WWW_ADDRESS_MAP of the engine stand-in). The policy and signature are
// not checked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace S3
{
    public sealed class FormUploadEndpoint : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string folder;

        /// <summary>Starts listening on a free port of 127.0.0.1; the objects go into folder.</summary>
        public FormUploadEndpoint(string folder)
        {
            this.folder = folder;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(address);
            listener.Start();
            Task.Run(Serve);
        }

        /// <summary>The base address that the bucket's address is mapped to.</summary>
        public string address { get; }

        public void Dispose()
        {
            listener.Close();
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                Answer(context);
            }
        }

        /// <summary>Stores the posted file; a form without a key or a file is answered 400, as S3 does.</summary>
        void Answer(HttpListenerContext context)
        {
            try
            {
                var fields = ReadForm(context.Request);
                string key = Encoding.UTF8.GetString(fields["key"]);
                byte[] file = fields["file"];
                string path = Path.Combine(folder, key);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, file);

                string status = fields.TryGetValue("success_action_status", out var asked) ? Encoding.UTF8.GetString(asked) : "";
                context.Response.StatusCode = status == "200" || status == "201" ? int.Parse(status) : 204;
                context.Response.Headers["ETag"] = "\"" + Convert.ToHexStringLower(MD5.HashData(file)) + "\"";
                context.Response.Headers["Location"] = address + Uri.EscapeDataString(key);
            }
            catch (KeyNotFoundException)
            {
                context.Response.StatusCode = 400;
            }
            context.Response.Headers["Server"] = "AmazonS3";
            context.Response.ContentLength64 = 0;
            context.Response.Close();
        }

        /// <summary>The parts of a multipart/form-data body by their field names.</summary>
        static Dictionary<string, byte[]> ReadForm(HttpListenerRequest request)
        {
            string boundary = MediaTypeHeaderValue.Parse(request.ContentType).Parameters.First(p => p.Name == "boundary").Value.Trim('"');
            var body = new MemoryStream();
            body.Write(Encoding.ASCII.GetBytes("\r\n"));
            request.InputStream.CopyTo(body);
            byte[] delimiter = Encoding.ASCII.GetBytes("\r\n--" + boundary);
            byte[] headerEnd = Encoding.ASCII.GetBytes("\r\n\r\n");

            var fields = new Dictionary<string, byte[]>();
            var rest = new ReadOnlySpan<byte>(body.ToArray());
            rest = rest.Slice(rest.IndexOf(delimiter) + delimiter.Length);
            // Each part is "\r\n", its headers, an empty line and its content; "--" closes the body.
            while (!rest.StartsWith("--"u8))
            {
                int end = rest.IndexOf(delimiter);
                var part = rest.Slice(0, end);
                int split = part.IndexOf(headerEnd);
                string disposition = Encoding.ASCII.GetString(part.Slice(2, split - 2)).Split("\r\n")
                    .First(h => h.StartsWith("Content-Disposition:", StringComparison.OrdinalIgnoreCase));
                string name = ContentDispositionHeaderValue.Parse(disposition.Substring(disposition.IndexOf(':') + 1)).Name.Trim('"');
                fields[name] = part.Slice(split + headerEnd.Length).ToArray();
                rest = rest.Slice(end + delimiter.Length);
            }
            return fields;
        }
    }
}
