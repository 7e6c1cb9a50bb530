// The web designer's register directive service (Elrevia.Studio.AspDesigner, missing from the
// parts): the tag prefixes a page registers (<%@ Register TagPrefix=... Namespace=... Assembly=...
// %> for controls of an assembly, TagName=... Src=... for user controls), those of its master
// page, and those added since the page was loaded, which the page must be given. Written from its
// subclass and callers in this part.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI;
using Elrevia.mshtml;
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspDesigner
{
    /// <summary>The tag prefixes a page and its master register.</summary>
    public interface IRegisterDirectiveService
    {
        void AddRegisterDirectives(AspMarkupFile markupFile);
        void AddMasterRegisterDirectives(AspMarkupFile masterFile);
        /// <summary>The Register directives added since the page was loaded; forgotten when clear.</summary>
        string GetNewDirectives(bool clear);
        /// <summary>Whether the control a tag names keeps its children as controls.</summary>
        bool GetPersistChildren(string tagPrefix, string tagName);
        /// <summary>The Register directives of the prefixes the selected elements use.</summary>
        string CopySelectedControlMappings(IHTMLControlRange htmlControlRange);
        /// <summary>Registers the prefixes of copied Register directives the page lacks.</summary>
        void PasteControlMappings(string directives);
    }

    public abstract class BaseRegisterDirectiveService : IRegisterDirectiveService, IDisposable
    {
        private static readonly Regex directivePattern = new Regex("<%@.*?%>", RegexOptions.Singleline);

        private IDesignerHost host;
        private ArrayList registrations = new ArrayList();
        private ArrayList newRegistrations = new ArrayList();
        private Hashtable prefixes = new Hashtable(StringComparer.OrdinalIgnoreCase);

        protected BaseRegisterDirectiveService(IDesignerHost host)
        {
            this.host = host;
            prefixes["asp"] = true;
        }

        /// <summary>Tells the HTML designer of a tag prefix it has not met.</summary>
        protected abstract void AddNameSpaceToHtmlDesigner(string lowerTagPrefix);

        /// <summary>True while the page loads: what is registered then is the page's own.</summary>
        protected abstract bool Loading { get; }

        public void AddRegisterDirectives(AspMarkupFile markupFile)
        {
            foreach (Directive directive in markupFile.Directives)
                Add(directive, !Loading);
        }

        public void AddMasterRegisterDirectives(AspMarkupFile masterFile)
        {
            foreach (Directive directive in masterFile.Directives)
                Add(directive, false);
        }

        public string GetNewDirectives(bool clear)
        {
            StringBuilder text = new StringBuilder();
            foreach (Directive directive in newRegistrations)
                text.Append(ToText(directive)).Append("\r\n");
            if (clear)
                newRegistrations.Clear();
            return text.ToString();
        }

        public bool GetPersistChildren(string tagPrefix, string tagName)
        {
            Type type = GetControlType(tagPrefix, tagName);
            if (type == null)
                return false;
            PersistChildrenAttribute persistChildren = (PersistChildrenAttribute)TypeDescriptor.GetAttributes(type)[typeof(PersistChildrenAttribute)];
            return persistChildren != null && persistChildren.Persist;
        }

        public string CopySelectedControlMappings(IHTMLControlRange htmlControlRange)
        {
            Hashtable used = new Hashtable(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < htmlControlRange.length; i++)
                used[htmlControlRange.item(i).scopeName] = true;
            StringBuilder text = new StringBuilder();
            foreach (Directive directive in registrations)
                if (used.ContainsKey(directive.GetAttribute("TagPrefix")))
                    text.Append(ToText(directive)).Append("\r\n");
            return text.ToString();
        }

        public void PasteControlMappings(string directives)
        {
            if (directives == null)
                return;
            foreach (Match match in directivePattern.Matches(directives))
            {
                Directive directive = new Directive(directives, match.Index, match.Length);
                if (Find(directive) == null)
                    Add(directive, true);
            }
        }

        void IDisposable.Dispose()
        {
            registrations.Clear();
            newRegistrations.Clear();
            host = null;
        }

        private void Add(Directive directive, bool isNew)
        {
            string tagPrefix = directive.GetAttribute("TagPrefix");
            if (string.Compare(directive.DirectiveName, "Register", true, CultureInfo.InvariantCulture) != 0 || tagPrefix == null)
                return;
            registrations.Add(directive);
            if (isNew)
                newRegistrations.Add(directive);
            if (!prefixes.ContainsKey(tagPrefix))
            {
                prefixes[tagPrefix] = true;
                AddNameSpaceToHtmlDesigner(tagPrefix.ToLowerInvariant());
            }
        }

        private Directive Find(Directive directive)
        {
            foreach (Directive registered in registrations)
                if (ToText(registered) == ToText(directive))
                    return registered;
            return null;
        }

        /// <summary>
        /// The control a tag names: asp is System.Web's controls, a prefix registered with a
        /// namespace is that namespace's, one registered with a tag name and source a user control.
        /// </summary>
        private Type GetControlType(string tagPrefix, string tagName)
        {
            if (string.Compare(tagPrefix, "asp", true, CultureInfo.InvariantCulture) == 0)
                return typeof(System.Web.UI.WebControls.WebControl).Assembly.GetType("System.Web.UI.WebControls." + tagName, false, true);
            foreach (Directive directive in registrations)
            {
                if (string.Compare(directive.GetAttribute("TagPrefix"), tagPrefix, true, CultureInfo.InvariantCulture) != 0)
                    continue;
                if (directive.GetAttribute("Src") != null)
                {
                    if (string.Compare(directive.GetAttribute("TagName"), tagName, true, CultureInfo.InvariantCulture) == 0)
                        return typeof(UserControl);
                    continue;
                }
                string typeName = directive.GetAttribute("Namespace") + "." + tagName;
                string assembly = directive.GetAttribute("Assembly");
                ITypeResolutionService resolver = host == null ? null : (ITypeResolutionService)host.GetService(typeof(ITypeResolutionService));
                Type type = resolver != null ? resolver.GetType(assembly != null ? typeName + ", " + assembly : typeName, false, true)
                    : Type.GetType(assembly != null ? typeName + ", " + assembly : typeName, false, true);
                if (type != null)
                    return type;
            }
            return null;
        }

        private static string ToText(Directive directive)
        {
            StringBuilder text = new StringBuilder("<%@ Register");
            foreach (DictionaryEntry entry in directive.Dictionary)
                text.Append(' ').Append(((DirectiveAttribute)entry.Value).Name).Append("=\"").Append(((DirectiveAttribute)entry.Value).Value).Append('"');
            return text.Append(" %>").ToString();
        }
    }
}
