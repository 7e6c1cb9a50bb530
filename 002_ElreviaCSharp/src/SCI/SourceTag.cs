using System;
using System.Xml;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	/**
	 * This class represents a single tag of a tag list in the SCI user model.
	 * <P>Each tag is an XML element stored with a source element. For example,
	 * a tag list may contain the following tags:
	 * <br>
	 * &lt;MyProperties&gt;
	 *     &lt;login&gt;user&lt;/login&gt;
	 *     &lt;password&gt;secret&lt;/password&gt;
	 * &lt;/MyProperties&gt;
	 */
	internal class SourceTag : SciTag
	{

		private XmlNode node;
		private SourceTagList parent = null;
		private SourceFile file;
		private SciObject owner;
		private bool isValid = true;
		private SourceUserData userData = null;

		/**
		 * This constructor is used only by the <CODE>SourceTagList</CODE>
		 * class to create tags.
		 * @param   parent  The tag list that holds this tag.
		 * @param   node    The underlying XML node.
		 * @see       SourceTagList
		 */
		public SourceTag(SourceTagList parent, XmlNode node)
		{
			this.parent = parent;
			this.node = node;
			// The containing file is taken from the owning element once, so a tag keeps reporting
			// this file even if the element is moved later.
			this.file = (SourceFile)((SourceElement)parent.element).File;
			this.owner = parent.element;
		}

		private void check()
		{
			// The tag list's document is fetched before the deleted-tag test, so every checked
			// operation works on a loaded XML document.
			parent.SafeXmlDocument();
			if ( !isValid ) {
				throw new Exception("operation performed on deleted SciTag");
			}
		}

		internal void invalidate()
		{
			isValid = false;
		}

		internal XmlNode Node
		{
			get
			{
				return node;
			}
			set
			{
				node = value;
			}
		}

		// SciObject

		/**
		 * Tags cannot be copied; always returns <CODE>null</CODE>.
		 * @return  <CODE>null</CODE>.
		 */
		SciObject SciObject.Copy()
		{
			return null;
		}

		/**
		 * Tags cannot be cut.
		 */
		bool SciObject.CanCut()
		{
			return false;
		}

		SciObject SciObject.Cut()
		{
			return null;
		}

		/**
		 * Tags can always be deleted.
		 */
		bool SciObject.CanDelete()
		{
			return true;
		}

		void SciObject.Delete()
		{
			check();
			
			// The XML node is detached from its parent before the tag leaves the list, and only
			// then is the list synchronized back to the source.
			XmlNode p = this.Node.ParentNode;
			p.RemoveChild(this.Node);
			parent.RemoveTag(this);
			parent.synhronize();
		}

		/**
		 * Tags cannot be replaced; always returns false.
		 * @see <u>SciObject.CanReplace(SciObject)</u>
		 */
		bool SciObject.CanReplace(SciObject newObj)
		{
			return false;
		}

		SciObject SciObject.Replace(SciObject newObj)
		{
			return null;
		}

		SciFile SciObject.ContainingFile
		{
			get
			{
				return file;
			}
		}

		string SciObject.Language
		{
			get
			{
				return file.Language;
			}
		}

		SciScope SciObject.ContainingScope
		{
			get
			{
				// An owner that is itself a scope is returned directly; otherwise the owner's own
				// containing scope is used.
				return (owner is SciScope) ? (SciScope) owner : owner.ContainingScope;
			}
		}

		string SciObject.GetText()
		{
			// Positions are always newly built here, so the substring range comes straight from
			// those default offsets.
			SciTextPositions sci = GetPositions();
			return this.file.Text.Substring(sci.StartOffset, sci.EndOffset - sci.StartOffset);
		}

		internal string Text
		{
			get
			{
				return ((SciObject) this).GetText();
			}
		}

		SciTextPositions SciObject.Positions { get{ return GetPositions(); } }

		internal SciTextPositions GetPositions()
		{
			return new SciTextPositions();
		}
		
		SciProject SciObject.Project { get { return this.file.Project; } }
		
		internal SciProject SciProject { get { return this.file.Project; } }

		bool SciObject.ReadOnly { get { return false; } }

		SciUserData SciObject.UserData
		{
			get
			{
				if ( userData == null ) {
					userData = new SourceUserData();
				}
				return userData;
			}
		}
		
		////////////////////////////////////////////////////
		////// SciTag implementation
		
		/// <summary>A tag's whole text; it changes through its name and value.</summary>
		string SciTag.FullText
		{
			get { return ((SciObject) this).GetText(); }
			set { throw new NotSupportedException("set the tag's name and value"); }
		}

		bool SciTag.CanSetFullText(string value) { return false; }

		string SciTag.Name
		{
			get
			{
				check();
				return this.Node.Name;
			}
			set
			{
				check();
				// XML element names cannot be changed in place, so a new element is created, the
				// old one is swapped out, and the saved inner XML is copied in.
				string body = this.Node.InnerXml;
				XmlNode p = this.Node.ParentNode;
				XmlNode newNode = this.parent.SafeXmlDocument().CreateElement(value);
				if ( this.Node.Attributes != null ) {
					foreach ( XmlAttribute attr in this.Node.Attributes ) {
						newNode.Attributes.Append((XmlAttribute)attr.Clone());
					}
				}
				p.ReplaceChild(newNode, this.Node);
				// Node must point at the new element before InnerXml is written, because the old
				// element is no longer in the document.
				this.Node = newNode;
				this.Node.InnerXml = body;
				parent.synhronize();
			}
		}

		bool SciTag.CanSetName(string name)
		{
			// Only letters and digits pass, and the name must be non-empty and start with a letter.
			if ( name.Length == 0 || !Char.IsLetter(name, 0) ) {
				return false;
			}
			for ( int i = 0; i < name.Length; i++ ) {
				if ( !Char.IsLetterOrDigit(name, i) ) {
					return false;
				}
			}
			return true;
		}
		
		string SciTag.Value
		{
			get
			{
				check();
				return this.Node.InnerXml;
			}
			set
			{
				check();
				this.Node.InnerXml = value;
				parent.synhronize();
			}
		}
		
		bool SciTag.CanSetValue(string name)
		{
			// Any character that is not a letter or digit is rejected, and the empty string is
			// accepted.
			for ( int i = 0; i < name.Length; i++ ) {
				if ( !Char.IsLetterOrDigit(name, i) ) {
					return false;
				}
			}
			return true;
		}
		
		SciReference SciTag.ValueAsReference
		{
			get
			{
				return null;
			}
		}
		
		private SciTag AsSciTag
		{
			get
			{
				return this;
			}
		}
		
	} // of SourceTag
	
} // of namespace Elrevia.CSharp.SCI
