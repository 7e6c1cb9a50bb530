// The directives of a web markup file (Elrevia.Studio.AspHost, missing from the parts): each
// <%@ Name attribute="value" ... %> at the head of a page, control, master, service, handler or
// application file, read from the file's text with the place of each attribute, so that a changed
// attribute is written back in its place. Written from their callers in this part.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Elrevia.Studio.AspHost
{
    /// <summary>
    /// An attribute of a directive: its text runs Length characters from Offset in the file.
    /// Setting its value marks it modified; a new attribute has no text yet (Length 0, Offset where
    /// it goes) and its text starts with a blank.
    /// </summary>
    public class DirectiveAttribute
    {
        private string name;
        private string value;
        private int offset;
        private int length;
        private bool modified;

        public DirectiveAttribute(string name, string value, int offset, int length)
        {
            this.name = name;
            this.value = value;
            this.offset = offset;
            this.length = length;
        }

        public string Name { get { return name; } }
        public int Offset { get { return offset; } }
        public int Length { get { return length; } }
        public bool Modified { get { return modified; } }

        public string Value
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    modified = true;
                }
            }
        }

        public override string ToString()
        {
            return (length == 0 ? " " : "") + name + "=\"" + value + "\"";
        }
    }

    /// <summary>
    /// A directive: its name and its attributes in the order they stand, found by name whatever
    /// its case.
    /// </summary>
    public class Directive
    {
        private static readonly Regex attributePattern = new Regex(
            "([\\w:.-]+)\\s*=\\s*(?:\"([^\"]*)\"|'([^']*)'|([^\\s\"'%>]+))", RegexOptions.Compiled);

        private string directiveName;
        private int offset;
        private int length;
        private int attributesEnd;
        private OrderedDictionary dictionary = new OrderedDictionary(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Reads the directive that stands at offset in text and runs length characters, up to and
        /// with its "%&gt;".
        /// </summary>
        public Directive(string text, int offset, int length)
        {
            this.offset = offset;
            this.length = length;
            string body = text.Substring(offset + 3, length - 5);
            Match name = Regex.Match(body, "^\\s*([\\w.]+)\\b(?!\\s*=)");
            directiveName = name.Success ? name.Groups[1].Value : string.Empty;
            int start = name.Success ? name.Index + name.Length : 0;
            attributesEnd = offset + 3 + start;
            foreach (Match match in attributePattern.Matches(body, start))
            {
                Group value = match.Groups[2].Success ? match.Groups[2] : match.Groups[3].Success ? match.Groups[3] : match.Groups[4];
                if (!dictionary.Contains(match.Groups[1].Value))
                    dictionary.Add(match.Groups[1].Value, new DirectiveAttribute(match.Groups[1].Value, value.Value, offset + 3 + match.Index, match.Length));
                attributesEnd = offset + 3 + match.Index + match.Length;
            }
        }

        public string DirectiveName { get { return directiveName; } }
        public int Offset { get { return offset; } }
        public int Length { get { return length; } }

        /// <summary>The attributes by name: each entry's value is its DirectiveAttribute.</summary>
        public IDictionary Dictionary { get { return dictionary; } }

        /// <summary>The value of an attribute, or null when the directive has none.</summary>
        public string GetAttribute(string name)
        {
            DirectiveAttribute attribute = (DirectiveAttribute)dictionary[name];
            return attribute != null ? attribute.Value : null;
        }

        /// <summary>
        /// Sets an attribute's value; one the directive lacks is added after its last attribute.
        /// </summary>
        public void SetAttribute(string name, string value)
        {
            DirectiveAttribute attribute = (DirectiveAttribute)dictionary[name];
            if (attribute == null)
            {
                attribute = new DirectiveAttribute(name, null, attributesEnd, 0);
                dictionary.Add(name, attribute);
            }
            attribute.Value = value;
        }
    }

    /// <summary>
    /// The directive that says what a markup file is (Page, Control, Master ...), with the
    /// attributes every kind shares.
    /// </summary>
    public class DocumentDirective : Directive
    {
        public DocumentDirective(string text, int offset, int length) : base(text, offset, length) { }

        /// <summary>ASP.NET wires the page's events by name unless the directive says false.</summary>
        public bool AutoEventWireup
        {
            get { string value = GetAttribute("AutoEventWireup"); return value == null || string.Compare(value, "false", true, CultureInfo.InvariantCulture) != 0; }
            set { SetAttribute("AutoEventWireup", value ? "true" : "false"); }
        }

        public string ClassName { get { return GetAttribute("ClassName"); } set { SetAttribute("ClassName", value); } }
        public string CodeBehind { get { return GetAttribute("CodeBehind"); } set { SetAttribute("CodeBehind", value); } }

        /// <summary>The code-behind class is the class the markup inherits.</summary>
        public string CodeBehindClassName { get { return GetAttribute("Inherits"); } set { SetAttribute("Inherits", value); } }

        public string Inherits { get { return GetAttribute("Inherits"); } set { SetAttribute("Inherits", value); } }
        public string Language { get { return GetAttribute("Language"); } set { SetAttribute("Language", value); } }
        public string Src { get { return GetAttribute("Src"); } set { SetAttribute("Src", value); } }
        public string Theme { get { return GetAttribute("Theme"); } set { SetAttribute("Theme", value); } }
        public string StyleSheetTheme { get { return GetAttribute("StyleSheetTheme"); } set { SetAttribute("StyleSheetTheme", value); } }
    }

    public class PageDirective : DocumentDirective
    {
        public PageDirective(string text, int offset, int length) : base(text, offset, length) { }

        public string MasterPageFile { get { return GetAttribute("MasterPageFile"); } set { SetAttribute("MasterPageFile", value); } }
    }

    public class MasterDirective : DocumentDirective
    {
        public MasterDirective(string text, int offset, int length) : base(text, offset, length) { }
    }

    public class ControlDirective : DocumentDirective
    {
        public ControlDirective(string text, int offset, int length) : base(text, offset, length) { }
    }

    public class WebServiceDirective : DocumentDirective
    {
        public WebServiceDirective(string text, int offset, int length) : base(text, offset, length) { }
    }

    public class ApplicationDirective : DocumentDirective
    {
        public ApplicationDirective(string text, int offset, int length) : base(text, offset, length) { }
    }

    public class WebHandlerDirective : DocumentDirective
    {
        public WebHandlerDirective(string text, int offset, int length) : base(text, offset, length) { }
    }
}
