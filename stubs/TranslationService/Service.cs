// Stands in for the online services that 021's translation add-in calls, on this machine only
// (it listens on 127.0.0.1, on a free port): the vendor's provider list, the Google Translate v2
// REST API and the older Google AJAX language API, each answering in that service's own format.
// It is no machine translation: a "translation" is the source text with the target language in
// front ("[de] Open file"). It answers plain HTTP, addressed by path (as a server) or by full URL
// (as the proxy the tool's proxy setting names).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TranslationService
{
    public sealed class Service : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly Thread _thread;
        private volatile bool _stopped;

        /// <summary>The provider list: each provider named with 1 (permitted) or 0.</summary>
        public static readonly string ProviderList =
            "[Providers]\r\nGoogle Translate v2=1\r\nGoogle Translate=1\r\nMicrosoft Translator=0\r\n";

        /// <summary>The requests answered, as "METHOD path?query".</summary>
        public readonly List<string> Requests = new List<string>();

        public Service()
        {
            _listener = new TcpListener(IPAddress.Loopback, 0);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        /// <summary>The service's address, "http://127.0.0.1:port/".</summary>
        public string Url
        {
            get { return "http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port + "/"; }
        }

        /// <summary>Whether a request for that path comes within the time given.</summary>
        public bool Answered(string path, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            do
            {
                lock (Requests)
                    if (Requests.Exists(r => r.Contains(path)))
                        return true;
                Thread.Sleep(20);
            } while (DateTime.Now < end);
            return false;
        }

        public void Dispose()
        {
            _stopped = true;
            _listener.Stop();
            _thread.Join(5000);
        }

        private void Serve()
        {
            while (!_stopped)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                using (client)
                {
                    try
                    {
                        Answer(client.GetStream());
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        private void Answer(NetworkStream stream)
        {
            string requestLine = ReadLine(stream);
            if (string.IsNullOrEmpty(requestLine))
                return;
            int length = 0;
            string header;
            while (!string.IsNullOrEmpty(header = ReadLine(stream)))
                if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    length = int.Parse(header.Substring(15).Trim());
            var body = new byte[length];
            for (int read = 0; read < length; )
                read += stream.Read(body, read, length - read);

            string[] parts = requestLine.Split(' ');
            string target = parts[1];
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                target = target.Substring(target.IndexOf('/', 7));
            int q = target.IndexOf('?');
            string path = q < 0 ? target : target.Substring(0, q);
            var query = new List<KeyValuePair<string, string>>();
            Parse(q < 0 ? "" : target.Substring(q + 1), query);
            Parse(Encoding.UTF8.GetString(body), query);
            lock (Requests)
                Requests.Add(parts[0] + " " + target);

            int status;
            string contentType = "application/json; charset=UTF-8";
            string content = Respond(path, query, out status, ref contentType);
            byte[] bytes = Encoding.UTF8.GetBytes(content);
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : status == 404 ? " Not Found" : " Bad Request") +
                "\r\nContent-Type: " + contentType + "\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string Respond(string path, List<KeyValuePair<string, string>> query, out int status, ref string contentType)
        {
            status = 200;
            if (path.EndsWith("/data/autotranslation.txt"))
            {
                contentType = "text/plain";
                return ProviderList;
            }
            if (path.EndsWith("/ajax/services/language/translate"))
            {
                // The AJAX language API: q, langpair "from|to"; errors come back with status 200.
                string text = Get(query, "q"), pair = Get(query, "langpair");
                if (text == null || pair == null || pair.IndexOf('|') < 0)
                    return "{\"responseData\": null, \"responseDetails\": \"invalid translation language pair\", \"responseStatus\": 400}";
                return "{\"responseData\": {\"translatedText\":" + Json(Mark(pair.Substring(pair.IndexOf('|') + 1), text)) +
                    "}, \"responseDetails\": null, \"responseStatus\": 200}";
            }
            if (path.EndsWith("/language/translate/v2/languages"))
            {
                // Google's v2 API rejects keys it does not know, but this stub takes any key
                // parameter, even an empty one. Whatever the request asks for, it returns the same
                // ten codes as bare "language" entries, with no "name" fields.
                if (Get(query, "key") == null)
                    return Error(out status, 403, "The request is missing a valid API key.");
                var languages = new StringBuilder();
                foreach (string code in new[] { "de", "en", "es", "fr", "it", "ja", "nl", "pt", "ru", "zh" })
                    languages.Append(languages.Length > 0 ? "," : "").Append("{\"language\":\"").Append(code).Append("\"}");
                return "{\"data\":{\"languages\":[" + languages + "]}}";
            }
            if (path.EndsWith("/language/translate/v2"))
            {
                string target = Get(query, "target");
                // As on the languages path, any key value passes. Unlike Google's v2 API, the
                // source parameter is never read, and no "detectedSourceLanguage" is returned when
                // it is missing.
                if (Get(query, "key") == null)
                    return Error(out status, 403, "The request is missing a valid API key.");
                if (target == null)
                    return Error(out status, 400, "Required Target language");
                var translations = new StringBuilder();
                // Every q pair gives one translation, in request order. Query-string and form-body
                // values were merged into this list before the lookup, so q values from both
                // places count.
                foreach (KeyValuePair<string, string> pair in query)
                    if (pair.Key == "q")
                        translations.Append(translations.Length > 0 ? "," : "").Append("{\"translatedText\":").Append(Json(Mark(target, pair.Value))).Append("}");
                if (translations.Length == 0)
                    return Error(out status, 400, "Required Text");
                return "{\"data\":{\"translations\":[" + translations + "]}}";
            }
            status = 404;
            contentType = "text/plain";
            return "Not Found";
        }

        private static string Mark(string language, string text)
        {
            return "[" + language + "] " + text;
        }

        private static string Error(out int status, int code, string message)
        {
            status = code;
            return "{\"error\":{\"code\":" + code + ",\"message\":" + Json(message) + ",\"errors\":[{\"message\":" + Json(message) + ",\"domain\":\"global\",\"reason\":\"invalid\"}]}}";
        }

        private static string Get(List<KeyValuePair<string, string>> query, string name)
        {
            foreach (KeyValuePair<string, string> pair in query)
                if (pair.Key == name)
                    return pair.Value;
            return null;
        }

        private static void Parse(string form, List<KeyValuePair<string, string>> into)
        {
            foreach (string item in form.Split('&'))
            {
                if (item.Length == 0)
                    continue;
                int eq = item.IndexOf('=');
                string name = Uri.UnescapeDataString((eq < 0 ? item : item.Substring(0, eq)).Replace('+', ' '));
                string value = eq < 0 ? "" : Uri.UnescapeDataString(item.Substring(eq + 1).Replace('+', ' '));
                into.Add(new KeyValuePair<string, string>(name, value));
            }
        }

        private static string Json(string text)
        {
            var s = new StringBuilder("\"");
            foreach (char c in text)
            {
                if (c == '"' || c == '\\')
                    s.Append('\\').Append(c);
                else if (c < ' ')
                    s.AppendFormat("\\u{0:x4}", (int)c);
                else
                    s.Append(c);
            }
            return s.Append('"').ToString();
        }

        private static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
                if (b != '\r')
                    line.Append((char)b);
            return b < 0 && line.Length == 0 ? null : line.ToString();
        }
    }
}
