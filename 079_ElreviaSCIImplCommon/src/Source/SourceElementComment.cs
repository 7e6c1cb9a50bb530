/*
 * Presents an element's tag list as a line comment. Reads return the tag list's text. Writes go
 * through SetTextExternal while the file's updater is held, so edits flow into the source file.
 * The comment has no span of its own.
 */
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.Common.Source
{
	public class SourceElementComment: SourceLightObject, SciComment, com.elrevia.tg.sci.SciComment
	{
		private SourceElement element;
		public SourceElementComment(SourceElement element): base(element.file,element)
		{
			this.element=element;
		}

		public override SciTextPositions GetPositions()
		{
			// Returns default positions; the text location belongs to the owning element's tag
			// list, not to this object.
			return new SciTextPositions();
		}

		#region SciComment Members

		SciCommentKind SciComment.Kind
		{
			get
			{
				return SciCommentKind.Line;
			}
		}

		bool SciComment.CanSetContents(string value)
		{
			return true;
		}

		string SciComment.Contents
		{
			get
			{
				// Owner is cast back to SourceElement; the constructor passes the element as
				// owner, so this holds for instances built here.
				return ((SourceElement)Owner).tagList.GetText();
			}
			set
			{
				// The updater is held for the whole SetTextExternal call and disposed afterwards.
				using(Owner.file.GetUpdater())
				{
					((SourceElement)Owner).tagList.SetTextExternal(value);
				}
			}
		}
		#endregion
		#region JSCI implementation
		private Elrevia.SCI.SciComment AsSciComment
		{
			get{return this;}
		}
		string com.elrevia.tg.sci.SciComment.getContent()
		{
			return AsSciComment.Contents;
		}

		void com.elrevia.tg.sci.SciComment.setContent(string content)
		{
			AsSciComment.Contents=content;
		}

		bool com.elrevia.tg.sci.SciComment.canSetContent(string content)
		{
			return AsSciComment.CanSetContents(content);
		}

		int com.elrevia.tg.sci.SciComment.getKind()
		{
			return (int)AsSciComment.Kind;
		}
		#endregion
	}
}
