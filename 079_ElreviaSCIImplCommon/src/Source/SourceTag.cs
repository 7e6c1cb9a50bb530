/*
 * Wraps one child element of a tag list's XML document as an editable tag. The name and text are
 * cached from the element when the tag is built. Every edit reloads the document from the parent
 * list, finds this tag's element by its position, changes it, and writes the whole document back
 * through the parent's synhronize. The element is found by index alone, so the parent's tag order
 * must match the order of element children under the document root.
 */
using System;
using System.Xml;

using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common.Source
{
	[Serializable]
	internal class SourceTag : SourceLightObject, SciTag, com.elrevia.tg.sci.SciTag
	{
		SourceTagList parent;
		string tagName;
		string tagValue;
		/// <summary>
		/// Cleared by invalidate when the parent rebuilds its tags; from then on check throws in
		/// every guarded member.
		/// </summary>
		bool isValid = true;

		public SourceTag (SourceTagList _parent, XmlNode node)
			: base (_parent.element.file, _parent.element)
		{
			parent = _parent;
			tagName = node.Name;
			tagValue = node.InnerText;
		}

		void check()
		{
			if (!isValid)
				throw new Exception ("operation performed on deleted SciTag");
		}

		internal void invalidate ()
		{
			isValid = false;
		}

		internal XmlNode GetNode (XmlDocument d)
		{
			// Only element children are counted, so comments or text between tags don't shift the
			// match. For index 2 the third element child is returned. An index of -1 (tag not in
			// the list) never reaches zero and yields null.
			int index = parent.Find (this);
			foreach (XmlNode n in d.DocumentElement.ChildNodes)
				if (n.NodeType == XmlNodeType.Element)
					if (index-- == 0)
						return n;

			return null;
		}

		protected internal override void Delete ()
		{
			check ();
			XmlDocument d = parent.GetXmlDocument ();
			XmlNode n = GetNode (d);
			XmlNode f = n.ParentNode;
			f.RemoveChild (n);
			parent.RemoveTag (this);
			parent.synhronize (d);
		}

		#region SciObject implementation

		public override SciTextPositions GetPositions ()
		{
			return new SciTextPositions ();
		}

		/// <summary>
		/// A name must be non-empty and start with a letter, '_' or ':'. Later characters must be
		/// letters, digits, '_', '.' or '-', except that a name starting with ':' accepts any later
		/// character. So "my-tag.1" and ":a b" pass, while "my tag" fails. Always false when the
		/// list is read-only.
		/// </summary>
		bool CanSetName  (string name)
		{
			if (parent.ReadOnly)
				return false;
			if (name.Length == 0)
				return false;
			if (!Char.IsLetter (name, 0) && name[0] != '_' && name[0] != ':')
				return false;
			for (int i=1; i<name.Length; i++)
				if (!Char.IsLetterOrDigit (name, i))
					if (!name[i].Equals('_'))
						if (!name[i].Equals('.'))
							if (!name[i].Equals('-')&&(name[0] != ':'))
								return false;
			return true;
		}

		string SciTag.Name
		{
			get {
				check ();
				return tagName;
			}
			// An invalid name is ignored without an error; the element is rebuilt under the new
			// name with the old attributes and inner text.
			set {
				if (!CanSetName(value))
					return;

				check ();
				XmlDocument d = parent.GetXmlDocument ();
				XmlNode n = GetNode (d);
				String c = n.InnerText;
				XmlNode p = n.ParentNode;
				XmlNode nn = d.CreateElement (value);
				foreach (XmlAttribute attr in n.Attributes)
					nn.Attributes.Append ((XmlAttribute)attr.Clone ());
				p.ReplaceChild (nn, n);
				nn.InnerText = c;
				this.tagName = nn.Name;
				parent.synhronize (d);
			}
		}

		bool SciTag.CanSetName (string name)
		{
			return CanSetName (name);
		}

		string SciTag.Value
		{
			get {
				check ();
				return tagValue;
			}
			// The cached value is read back from the element after the write, so it holds what the
			// XML stores rather than the raw argument.
			set {
				check ();
				XmlDocument d = parent.GetXmlDocument ();
				XmlNode n = GetNode (d);
				n.InnerText = value;
				this.tagValue = n.InnerText;
				parent.synhronize (d);
			}
		}

		/// <summary>
		/// Only letters and digits pass, so an empty string is allowed and "a b" is not.
		/// </summary>
		bool SciTag.CanSetValue (string value_)
		{
			if (parent.ReadOnly)
				return false;
			for (int i=0; i<value_.Length; i++)
				if (!Char.IsLetterOrDigit (value_, i))
					return false;
			
			return true;
		}

		SciReference SciTag.ValueAsReference 
		{
			get {
				return null;
			}
		}

		bool SciTag.CanSetFullText (string value)
		{
			return true;
		}

		string SciTag.FullText 
		{
			get {
				check ();
				XmlDocument d = parent.GetXmlDocument ();
				XmlNode n = GetNode (d);
				return n.OuterXml; 
			}
			// The markup is parsed as a fragment and put in place of the element. The element now
			// at this tag's index is then read again to refresh the cached name and value. Markup
			// that doesn't parse throws from InnerXml before the document is changed.
			set {
				check ();
				XmlDocument d = parent.GetXmlDocument ();
				XmlNode n = GetNode (d);
				XmlDocumentFragment df = d.CreateDocumentFragment();
				df.InnerXml = value;
				n.ParentNode.ReplaceChild (df, n);
				n = GetNode (d);
				tagName = n.Name;
				tagValue = n.InnerText;
				parent.synhronize (d);
			}
		}

		#endregion

		#region JSci implementation

		SciTag AsSciTag
		{
			get {
				return this;
			}
		}

		string com.elrevia.tg.sci.SciTag.getName ()
		{
			return AsSciTag.Name;
		}

		void com.elrevia.tg.sci.SciTag.setName (string name)
		{
			AsSciTag.Name = name;
		}

		bool com.elrevia.tg.sci.SciTag.canSetName (string name)
		{
			return AsSciTag.CanSetName (name);
		}

		string com.elrevia.tg.sci.SciTag.getValue ()
		{
			return AsSciTag.Value;
		}

		void com.elrevia.tg.sci.SciTag.setValue (string value)
		{
			AsSciTag.Value = value;
		}

		bool com.elrevia.tg.sci.SciTag.canSetValue (string value)
		{
			return AsSciTag.CanSetValue (value);
		}

		com.elrevia.tg.sci.SciReference com.elrevia.tg.sci.SciTag.getValueAsReference ()
		{
			return (com.elrevia.tg.sci.SciReference) AsSciTag.ValueAsReference;
		}

		#endregion
	}
}
