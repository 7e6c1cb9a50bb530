/*
 * Holds the tags of a source element's documentation comment as an XML document; each child of its
 * root is a SourceTag. GetFileText reads the comment span, converts it with CommentHelper and
 * wraps it in a doc root. ReloadXml reparses only when that text differs from prevFileText: it
 * strips TgData wrappers, falls back to an empty doc on invalid XML, retires the old tags and
 * builds new ones. UploadXml serialises the document indented, unwraps and strips it back into
 * comment text, replaces the comment span and records the new text.
 */
using Elrevia.SCI;
using System;
using System.Xml;
using System.Collections;
using System.IO;

namespace Elrevia.Delphi.SCI
{
	/// <summary>
	/// Summary description for SourceTagList.
	/// </summary>
	internal class SourceTagList: SciTagList, SciContainer
	{
		XmlDocument xmlDoc;
		ArrayList list = new ArrayList();
		/// <summary>
		/// Starts empty and, with xmlDoc still null, forces the first reload to build the document.
		/// </summary>
		string prevFileText = "";
		internal readonly SourceElement owner;

		public SourceTagList( SourceElement _element )
		{
			owner = _element;
		}

		string SciTagList.Text
		{
			get{ return GetFileText(); }
		}

		IEnumerable SciTagList.Tags()
		{
			ReloadXml();
			return list;
		}

		IEnumerable SciTagList.Tags(string name)
		{
			ArrayList result = new ArrayList();
			// Matching is case-sensitive, and each tag's Name read reloads the comment through
			// CheckIfAlive.
			foreach (SciTag tag in (this as SciTagList).Tags())
			{
				if (tag.Name.Equals(name))
				{
					result.Add(tag);
				}
			}
			return result;
		}

		SciTag SciTagList.GetTag(string name)
		{
			foreach (SciTag tag in (this as SciTagList).Tags())
			{
				if (tag.Name.Equals(name))
				{
					return tag;
				}
			}
			return null;
		}

		string SciTagList.GetTagValue(string name)
		{
			SciTag tag = (this as SciTagList).GetTag(name);
			if (tag != null)
			{
				return tag.Value;
			}
			else
			{
				return null;
			}
		}

		void SciTagList.SetTagValue(string name, string value)
		{
			SciTag tag = (this as SciTagList).GetTag(name);
			// A missing tag is first created through Paste, then given the value, which uploads
			// the comment again.
			if (tag == null)
			{
				SciTag pasteTag = GetSourceTagStub();			
				tag = (this as SciContainer).Paste(pasteTag, null, false) as SciTag;
			}
			tag.Value = value;
		}

		bool SciTagList.CanSetTagValue(string name, string value)
		{
			return true;
		}

		static SourceTag GetSourceTagStub()
		{
			return null;
		}

		IEnumerable SciContainer.Objects
		{
			get
			{
				return (this as SciTagList).Tags();
			}
		}

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			SciTag objtag = obj as SciTag;
			SourceTag anchortag = anchor as SourceTag;
			XmlDocument doc = ReloadXml();
			XmlNode parent = doc.DocumentElement;
			// The new element takes the pasted tag's name, and after placement its value as inner
			// XML. The tag list and the XML tree are kept in the same order.
			XmlNode newnode = doc.CreateElement(objtag.Name);
			SciTag result = null;
			if (anchortag == null)
			{
				parent.AppendChild(newnode);
				result = new SourceTag(this,newnode);
				list.Add(result);
			}
			else
			{
				// The anchor must be one of this list's current tags. Inserting before it uses its
				// index; inserting after it uses the index plus one. For example, an anchor at
				// index 2 with before false puts the new tag at index 3.
				if (!list.Contains(anchortag)) throw new NotSupportedException("Anchor do not belong taglist");
				result = new SourceTag(this,newnode);
				if (before)
				{
					parent.InsertBefore(newnode,anchortag.Node);
					list.Insert(list.IndexOf(anchortag),result);
				}
				else
				{
					parent.InsertAfter(newnode,anchortag.Node);
					list.Insert(list.IndexOf(anchortag)+1,result);
				}
			}
			newnode.InnerXml = objtag.Value;
			UploadXml();
			return result;		
		}

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			// Only a SourceTagStub can be pasted, and only when the owner element is writable.
			if (obj is SourceTagStub && !owner.ReadOnly)
			{
				return true;
			}
			return false;
		}

		internal bool HasTags
		{
			get
			{
				return owner.HasTags;
			}
		}

		SciTagList TagList
		{
			get
			{
				return (this as SciTagList);
			}
		}

		internal XmlDocument ReloadXml()	//build XmlDocument from comment in attached file
		{
			string commenttext = GetFileText();
			if (commenttext == null)
			{
				commenttext = string.Empty;
			}
			// Unchanged text reuses the current document and tags.
			if (commenttext.Equals(prevFileText))
			{
				if (!(xmlDoc == null))
				{
					return xmlDoc;
				}
			}
			if (commenttext.Equals(string.Empty))
			{
				xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml("<doc/>");
			}
			else
			{
				// TgData wrappers are removed and the text compared again, because prevFileText
				// holds the stripped form after a parse.
				commenttext = commenttext.Replace("<TgData>",string.Empty);
				commenttext = commenttext.Replace("</TgData>",string.Empty);
			    if (commenttext.Equals(prevFileText))
			    {
					if (!(xmlDoc == null))
					{
						return xmlDoc;
					}
			    }
				xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				try
				{
					xmlDoc.LoadXml(commenttext);
				}
				catch(XmlException)
				{
					// Text that is not well-formed XML gives an empty doc root, so the tag list
					// becomes empty instead of the reload failing.
					xmlDoc.LoadXml("<doc/>");
				}
			}
			// Old tags are marked deleted before new ones are built, so tags held elsewhere throw
			// on their next checked access.
			DeprecateTags();
			BuildTagList();
			prevFileText = commenttext;
			return xmlDoc;
		}

		void DeprecateTags()
		{
			foreach (SourceTag tag in list)
			{
				tag.MarkDeleted();
			}
		}

		void BuildTagList()
		{
			XmlNodeList nodelist = xmlDoc.DocumentElement.ChildNodes;
			// Each child node of the root becomes a tag, in document order.
			list = new ArrayList();
			foreach (XmlNode node in nodelist)
			{
				SourceTag tagnew = new SourceTag(this, node);
				list.Add(tagnew);
			}
		}

		internal void RemoveTag(SourceTag tag)
		{
			list.Remove(tag);
		}

		internal void UploadXml()	//attach XmlDocument back in file text
		{
			StringWriter textWriter = new StringWriter();
			XmlTextWriter xmlWriter = new XmlTextWriter(textWriter);
			xmlWriter.Formatting = Formatting.Indented;
			xmlDoc.WriteTo(xmlWriter);
			// The text is written first, then prevFileText is refreshed from the file, so it
			// records what GetFileText now returns for the comment.
			SetFileText(textWriter.ToString());
			prevFileText = GetFileText();
		}

		string GetFileText()
		{
			SciTextPositions owpos = CommentHelper.GetDocPositions(owner);
			string str = owner.File.GetText(owpos.StartOffset, owpos.EndOffset);

			// Wrapping in a doc root lets several top-level tags parse as one XML document.
			return "<doc>" + CommentHelper.MakeTagsReady(str) + "</doc>";
		}

		void SetFileText(string text)
		{
			string commenttext = "";
			SciTextPositions owpos = CommentHelper.GetDocPositions(owner);
			// Text exactly equal to <doc/> clears the comment. Otherwise the text between the
			// outer doc tags is cut out and converted by CommentHelper.StripTags.
			if (text.Equals("<doc/>"))
			{
				text = "";
			}
			else
			{
				int startpos = text.IndexOf("<doc>") + "<doc>".Length;
				int endpos = text.LastIndexOf("</doc>");
				text = text.Substring(startpos, endpos - startpos);
				commenttext = CommentHelper.StripTags(text);
			}
			// Carriage returns become spaces before the comment span is replaced.
			commenttext = commenttext.Replace('\r', ' ');
			owner.File.ReplaceText(owpos.StartOffset, owpos.EndOffset-owpos.StartOffset, commenttext);
		}

		SciContainer Container
		{
			get
			{
				return (this as SciContainer);
			}
		}
	}
}
