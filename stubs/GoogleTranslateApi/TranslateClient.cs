// Stands in for the older Google language API client library (Google.API, Google.API.Translate)
// that 021's first provider calls, which no registry serves: a client of the AJAX language API
// ("translate" over HTTP GET, answered in JSON), with the languages that provider names. The
// service's address is the library's own; the tool's proxy setting, which 021 applies to every web
// request, points it at this machine (stubs/TranslationService).
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web.Script.Serialization;

namespace Google.API
{
    /// <summary>The service refused a request, or could not be reached.</summary>
    public class GoogleAPIException : Exception
    {
        public GoogleAPIException(string message) : base(message)
        {
        }

        public GoogleAPIException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}

namespace Google.API.Translate
{
    [AttributeUsage(AttributeTargets.Field)]
    internal sealed class CodeAttribute : Attribute
    {
        public CodeAttribute(string code)
        {
            Code = code;
        }

        public string Code { get; private set; }
    }

    /// <summary>The service's languages; each carries its language code.</summary>
    public enum Language
    {
        [Code("")] Unknown,
        [Code("af")] Afrikaans,
        [Code("sq")] Albanian,
        [Code("am")] Amharic,
        [Code("ar")] Arabic,
        [Code("hy")] Armenian,
        [Code("eu")] Basque,
        [Code("be")] Belarusian,
        [Code("bn")] Bengali,
        [Code("bg")] Bulgarian,
        [Code("ca")] Catalan,
        [Code("zh")] Chinese,
        [Code("zh-CN")] ChineseSimplified,
        [Code("zh-TW")] ChineseTraditional,
        [Code("hr")] Croatian,
        [Code("cs")] Czech,
        [Code("da")] Danish,
        [Code("dv")] Dhivehi,
        [Code("nl")] Dutch,
        [Code("en")] English,
        [Code("et")] Estonian,
        [Code("tl")] Filipino,
        [Code("fi")] Finnish,
        [Code("fr")] French,
        [Code("gl")] Galician,
        [Code("ka")] Georgian,
        [Code("de")] German,
        [Code("el")] Greek,
        [Code("gu")] Gujarati,
        [Code("iw")] Hebrew,
        [Code("hi")] Hindi,
        [Code("hu")] Hungarian,
        [Code("is")] Icelandic,
        [Code("id")] Indonesian,
        [Code("iu")] Inuktitut,
        [Code("it")] Italian,
        [Code("ja")] Japanese,
        [Code("kn")] Kannada,
        [Code("kk")] Kazakh,
        [Code("km")] Khmer,
        [Code("ko")] Korean,
        [Code("ky")] Kyrgyz,
        [Code("lo")] Laothian,
        [Code("lv")] Latvian,
        [Code("lt")] Lithuanian,
        [Code("mk")] Macedonian,
        [Code("ms")] Malay,
        [Code("ml")] Malayalam,
        [Code("mt")] Maltese,
        [Code("mr")] Marathi,
        [Code("mn")] Mongolian,
        [Code("ne")] Nepali,
        [Code("no")] Norwegian,
        [Code("or")] Oriya,
        [Code("ps")] Pashto,
        [Code("fa")] Persian,
        [Code("pl")] Polish,
        [Code("pt-PT")] Portuguese,
        [Code("pa")] Punjabi,
        [Code("ro")] Romanian,
        [Code("ru")] Russian,
        [Code("sa")] Sanskrit,
        [Code("sd")] Sindhi,
        [Code("si")] Sinhalese,
        [Code("sk")] Slovak,
        [Code("sl")] Slovenian,
        [Code("es")] Spanish,
        [Code("sw")] Swahili,
        [Code("sv")] Swedish,
        [Code("tg")] Tajik,
        [Code("ta")] Tamil,
        [Code("te")] Telugu,
        [Code("th")] Thai,
        [Code("bo")] Tibetan,
        [Code("tr")] Turkish,
        [Code("ug")] Uighur,
        [Code("uk")] Ukrainian,
        [Code("ur")] Urdu,
        [Code("uz")] Uzbek,
        [Code("vi")] Vietnamese,
    }

    public class TranslateClient
    {
        private const string ServiceUrl = "http://ajax.googleapis.com/ajax/services/language/translate";
        private readonly string _referrer;

        /// <param name="referrer">The web site of the application, sent as the referrer.</param>
        public TranslateClient(string referrer)
        {
            _referrer = referrer;
        }

        /// <summary>The text translated from one language into the other.</summary>
        public string Translate(string text, Language from, Language to)
        {
            string url = ServiceUrl + "?v=1.0&q=" + Uri.EscapeDataString(text) + "&langpair=" +
                         Uri.EscapeDataString(Code(from) + "|" + Code(to));
            string json;
            try
            {
                using (var client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers[HttpRequestHeader.Referer] = _referrer;
                    json = client.DownloadString(url);
                }
            }
            catch (WebException e)
            {
                throw new GoogleAPIException(e.Message, e);
            }
            var response = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
            object status, details, data;
            response.TryGetValue("responseStatus", out status);
            if (!(status is int) || (int)status != 200 || !response.TryGetValue("responseData", out data) || data == null)
            {
                response.TryGetValue("responseDetails", out details);
                throw new GoogleAPIException(Convert.ToString(details));
            }
            return Convert.ToString(((Dictionary<string, object>)data)["translatedText"]);
        }

        private static string Code(Language language)
        {
            FieldInfo field = typeof(Language).GetField(language.ToString());
            return ((CodeAttribute)field.GetCustomAttributes(typeof(CodeAttribute), false)[0]).Code;
        }
    }
}
