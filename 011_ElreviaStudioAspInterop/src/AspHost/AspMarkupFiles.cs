// The web markup files (Elrevia.Studio.AspHost, missing from the parts): a page, control, master,
// service, handler or application file read through its editor buffer, with its directives.
// Written from their callers in this part.
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Elrevia.Globalization;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.AspHost
{
    /// <summary>
    /// A markup file: the text of its editor buffer and the directives in it. The document
    /// directive is the one that says what the file is; a directive with no name is the file's
    /// own kind.
    /// </summary>
    public abstract class AspMarkupFile
    {
        private static readonly Regex directivePattern = new Regex("<%@.*?%>", RegexOptions.Singleline | RegexOptions.Compiled);

        private IOTAVirtualFile editorFile;
        private bool modified;
        private string text;
        private ArrayList directives;
        private DocumentDirective documentDirective;
        private int directivesEnd;

        protected AspMarkupFile(IOTAVirtualFile editorFile)
        {
            this.editorFile = editorFile;
        }

        /// <summary>The name of the file's own directive (Page, Control ...).</summary>
        protected abstract string DocumentDirectiveName { get; }

        public IOTAVirtualFile EditorFile
        {
            get { return editorFile; }
            set { editorFile = value; text = null; }
        }

        public bool Modified
        {
            get { return modified; }
            set { modified = value; }
        }

        /// <summary>
        /// The buffer's text, read when first asked for. Setting it replaces the buffer's text.
        /// </summary>
        public string Text
        {
            get
            {
                if (text == null)
                    Parse(ReadText());
                return text;
            }
            set
            {
                IOTAFileWriter writer = editorFile.GetWriter();
                try
                {
                    writer.DeleteTo(Int32.MaxValue);
                    writer.Insert(value);
                }
                finally
                {
                    writer.Close();
                }
                Parse(value);
                modified = true;
            }
        }

        /// <summary>Every directive of the file, in the order they stand.</summary>
        public IList Directives
        {
            get { string unused = Text; return directives; }
        }

        public DocumentDirective DocumentDirective
        {
            get { string unused = Text; return documentDirective; }
        }

        /// <summary>Where the last directive ends; the markup follows.</summary>
        public int DirectivesEnd
        {
            get { string unused = Text; return directivesEnd; }
        }

        public string DirectivesText
        {
            get { return Text.Substring(0, DirectivesEnd); }
        }

        private string ReadText()
        {
            return Elrevia.Studio.AspInterop.ProjectFileUtils.ReadAll(editorFile.GetReader(0));
        }

        private void Parse(string value)
        {
            text = value;
            directives = new ArrayList();
            documentDirective = null;
            directivesEnd = 0;
            foreach (Match match in directivePattern.Matches(value))
            {
                Directive directive = new Directive(value, match.Index, match.Length);
                if (documentDirective == null && IsDocumentDirective(directive.DirectiveName))
                {
                    directive = documentDirective = CreateDocumentDirective(
                        directive.DirectiveName.Length == 0 ? DocumentDirectiveName : directive.DirectiveName, value, match.Index, match.Length);
                }
                directives.Add(directive);
                directivesEnd = match.Index + match.Length;
            }
        }

        private static bool IsDocumentDirective(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "": case "page": case "control": case "master": case "webservice": case "application": case "webhandler":
                    return true;
            }
            return false;
        }

        private static DocumentDirective CreateDocumentDirective(string name, string text, int offset, int length)
        {
            switch (name.ToLowerInvariant())
            {
                case "page": return new PageDirective(text, offset, length);
                case "control": return new ControlDirective(text, offset, length);
                case "master": return new MasterDirective(text, offset, length);
                case "webservice": return new WebServiceDirective(text, offset, length);
                case "application": return new ApplicationDirective(text, offset, length);
                default: return new WebHandlerDirective(text, offset, length);
            }
        }
    }

    /// <summary>A markup file with HTML after its directives.</summary>
    public abstract class AspHtmlFile : AspMarkupFile
    {
        protected AspHtmlFile(IOTAVirtualFile editorFile) : base(editorFile) { }

        public string Html
        {
            get { return Text.Substring(DirectivesEnd); }
            set { Text = DirectivesText + value; }
        }
    }

    public class AspPageFile : AspHtmlFile
    {
        public AspPageFile(IOTAVirtualFile editorFile) : base(editorFile) { }
        protected override string DocumentDirectiveName { get { return "Page"; } }
        public PageDirective PageDirective { get { return DocumentDirective as PageDirective; } }
    }

    public class AspControlFile : AspHtmlFile
    {
        public AspControlFile(IOTAVirtualFile editorFile) : base(editorFile) { }
        protected override string DocumentDirectiveName { get { return "Control"; } }
    }

    public class AspMasterFile : AspHtmlFile
    {
        public AspMasterFile(IOTAVirtualFile editorFile) : base(editorFile) { }
        protected override string DocumentDirectiveName { get { return "Master"; } }
        public MasterDirective MasterDirective { get { return DocumentDirective as MasterDirective; } }
    }

    public class AspServiceFile : AspMarkupFile
    {
        public AspServiceFile(IOTAVirtualFile editorFile) : base(editorFile) { }
        protected override string DocumentDirectiveName { get { return "WebService"; } }
    }

    public class AspApplicationFile : AspMarkupFile
    {
        public AspApplicationFile(IOTAVirtualFile editorFile) : base(editorFile) { }
        protected override string DocumentDirectiveName { get { return "Application"; } }
    }

    public class AspWebHandlerFile : AspMarkupFile
    {
        public AspWebHandlerFile(IOTAVirtualFile editorFile) : base(editorFile) { }
        protected override string DocumentDirectiveName { get { return "WebHandler"; } }
    }

    /// <summary>
    /// The web designer host's strings. Its resources are not among the parts; a string that
    /// cannot be had is its name.
    /// </summary>
    public static class AspGlobalResources
    {
        private static ResourceStringManager resources;

        public static string GetString(string name)
        {
            try
            {
                if (resources == null)
                    resources = new ResourceStringManager("Elrevia.Studio.AspHost.ResourceStrings", typeof(AspGlobalResources).Assembly);
                return resources.GetString(name) ?? name;
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                return name;
            }
        }
    }
}
