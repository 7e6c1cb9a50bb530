// The web designer host's side of the designer behaviours (Elrevia.Studio.AspHost, missing from
// the parts): the core's behaviour object on an element, which it hands to this part's behaviour,
// and the host's markup helper. Written from their callers in this part.
using System.Text.RegularExpressions;
using Elrevia.mshtml;

namespace Elrevia.Studio.AspHost
{
    /// <summary>The core's behaviour object on an HTML element, as the behaviour it carries asks it.</summary>
    public interface IAspInteropBehaviorObject
    {
        IHTMLElement HtmlElement { get; }
        IHTMLElement ViewLinkHtmlElement { get; }
        string DesignTimeHtml { get; set; }
        bool Frozen { set; }
        bool IsHTMLControl { get; }
        bool IsTemplateModeChild { get; }
        bool FixAbsoluteUrlPaths(IHTMLElement htmlElement);
        bool IsControlIDInMarkup(string id, string markup);
        void OnControlReady();
        void OnTemplateModeChanged();
        void ShowAutoFormatDialog();
    }

    /// <summary>The control that stands for one whose markup failed to parse, and the host's markup helper.</summary>
    public class ErrorControl : System.Web.UI.Control
    {
        /// <summary>The host's own wrapper tags (borl:...) around rendered controls.</summary>
        private static readonly Regex BorlTags = new Regex(@"</?borl:[^>]*>", RegexOptions.IgnoreCase);

        /// <summary>The markup without the host's wrapper tags, as the page's source has it.</summary>
        public static string CleanBorlTags(string html)
        {
            return html == null ? null : BorlTags.Replace(html, string.Empty);
        }
    }
}
