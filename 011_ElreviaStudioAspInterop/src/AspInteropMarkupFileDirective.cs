/*
 * Wraps a DocumentDirective and passes the attributes shared by every document directive straight
 * through in both directions; the per-type directive wrappers derive from it. It keeps its own
 * typed reference because the base class holds only a private Directive.
 */
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropMarkupFileDirective exposes the attributes shared by all document directives.
	/// </summary>
	internal class AspInteropMarkupFileDirective : AspInteropDirective
	{
		private DocumentDirective documentDirective;

		public AspInteropMarkupFileDirective(DocumentDirective documentDirective) : base(documentDirective)
		{
			this.documentDirective = documentDirective;
		}

		/// <summary>
		/// Setters change only the in-memory directive; the owning file's UpdateDocumentDirective
		/// writes back attributes whose Modified flag is set.
		/// </summary>
		public bool AutoEventWireup
		{
			get { return documentDirective.AutoEventWireup; }
			set { documentDirective.AutoEventWireup = value; }
		}

		public string ClassName
		{
			get { return documentDirective.ClassName; }
			set { documentDirective.ClassName = value; }
		}

		public string CodeBehind
		{
			get { return documentDirective.CodeBehind; }
			set { documentDirective.CodeBehind = value; }
		}

		public string Inherits
		{
			get { return documentDirective.Inherits; }
			set { documentDirective.Inherits = value; }
		}

		public string Language
		{
			get { return documentDirective.Language; }
			set { documentDirective.Language = value; }
		}

		public string Src
		{
			get { return documentDirective.Src; }
			set { documentDirective.Src = value; }
		}
	}
}
