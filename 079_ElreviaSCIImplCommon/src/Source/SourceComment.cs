/*
 * Represents a comment found in a file's text, captured as its text span and a copy of its
 * characters. Instances come only from the static factories. Each factory opens the file's
 * updater, uses the helper's characteristics to turn comment nodes into offsets, and slices the
 * updater's file text. Besides building one from a known comment node, the factories can find the
 * comment attached to an object: just before it, just after it, or after it on the same line.
 */
using System;
using Elrevia.SCI;
using com.elrevia.tg.sci.enums;

namespace Elrevia.SCI.Impl.Common.Source
{
	public class SourceComment: SourceLightObject, SciComment, com.elrevia.tg.sci.SciComment
	{
		private string content;
		private SciTextPositions pos;
		/// <summary>
		/// obj is not stored, and the base receives the file with a null owner.
		/// </summary>
		internal SourceComment(SciObject obj, SourceFile file): base(file, null)
		{
		}
		
		public static SourceComment CreateSourceComment(INode coment, SourceFile file)
		{
			SourceComment sc=new SourceComment(null,file);
			// The updater is disposed when the block ends, after offsets and text have been read.
			using(IFileUpdater upd=file.GetUpdater())
			{
				sc.pos=file.Helper.Characteristics.GetPositions(coment);
				// Content is the half-open span [StartOffset, EndOffset), so a comment at 10..25
				// copies 15 characters.
				sc.content=upd.FileText.Substring(sc.pos.StartOffset,sc.pos.EndOffset-sc.pos.StartOffset);
			}
			return sc;
		}

		public static SourceComment CreateSourceComment(SciObject obj, bool before)
		{
			SourceFile source=(SourceFile)obj.ContainingFile;
			if(source==null)
				return null;

			SciTextPositions src=obj.Positions;
			using(IFileUpdater upd=source.GetUpdater())
			{
				System.Collections.IList coments=upd.Coments;

				int i;
				// Walking the list from the end, the first comment found is the last one in list
				// order that ends before obj starts.
				if(before)
				{
					int ci=-1;
					for(i=coments.Count-1;i>=0;i--)
					{
						if(source.Helper.Characteristics.GetPositions((INode)coments[i]).EndOffset<src.StartOffset)
						{
							ci=i;
							break;
						}
					}
				
					if(ci==-1)
						return null;

					string updText=upd.FileText;
					int currOt=source.Helper.Characteristics.GetPositions((INode)coments[ci]).EndOffset;

					// The gap between that comment's end and obj's start must be whitespace only.
					// For example, a comment ending at 40 and obj starting at 44 with "\n   "
					// between gives an empty trim, so the comment is attached; any code in the gap
					// returns null.
					if(updText.Substring(currOt,src.StartOffset-currOt).Trim().Length!=0)
						return null;

					int sstt=source.Helper.Characteristics.GetPositions((INode)coments[ci]).StartOffset;
					SourceComment rt=new SourceComment(obj,source);
					rt.content=updText.Substring(sstt,currOt-sstt);
					rt.pos.StartOffset=sstt;
					rt.pos.EndOffset=currOt;
					return rt;
				}

				// This path runs only when before is false, because the before branch always
				// returns.
				// A negative start offset means obj has no place in the text.
				if(src.StartOffset<0)
					return null;

				int ccj=-1;
				// Takes the first comment in list order that starts after obj's end, then requires
				// a whitespace-only gap, as the before branch does.
				for(i=0;i<coments.Count;i++)
				{
					if(source.Helper.Characteristics.GetPositions((INode)coments[i]).StartOffset>src.EndOffset)
					{
						ccj=i;
						break;
					}
				}
				
				if(ccj==-1)
					return null;

				string updText1=upd.FileText;
				int currOt1=source.Helper.Characteristics.GetPositions((INode)coments[ccj]).StartOffset;

				if(updText1.Substring(src.EndOffset,currOt1-src.EndOffset).Trim().Length!=0)
					return null;

				int sstt1=source.Helper.Characteristics.GetPositions((INode)coments[ccj]).EndOffset;
				SourceComment rt1=new SourceComment(obj,source);
				rt1.content=updText1.Substring(currOt1,sstt1-currOt1);
				rt1.pos.StartOffset=currOt1;
				rt1.pos.EndOffset=sstt1;
				return rt1;
			}
		}

		/// <summary>
		/// Like the after case, but the gap may hold any characters except '\n'. In "x=1; // note",
		/// the gap " " has no newline, so the comment is returned; a comment on the next line
		/// yields null.
		/// </summary>
		public static SourceComment CreateSourceCommentAtLineEnd(SciObject obj)
		{
			SourceFile source=(SourceFile)obj.ContainingFile;
			if(source==null)
				return null;

			SciTextPositions src=obj.Positions;
			if(src.StartOffset<0)
				return null;

			using(IFileUpdater upd=source.GetUpdater())
			{
				System.Collections.IList coments=upd.Coments;

				int ccj=-1;
				for(int i=0;i<coments.Count;i++)
				{
					if(source.Helper.Characteristics.GetPositions((INode)coments[i]).StartOffset>src.EndOffset)
					{
						ccj=i;
						break;
					}
				}
				
				if(ccj==-1)
					return null;

				string updText1=upd.FileText;
				int currOt1=source.Helper.Characteristics.GetPositions((INode)coments[ccj]).StartOffset;

				// IndexOf searches the currOt1-src.EndOffset characters starting at src.EndOffset,
				// which is exactly the gap before the comment.
				if(updText1.IndexOf('\n',src.EndOffset,currOt1-src.EndOffset)>=0)
					return null;

				int sstt1=source.Helper.Characteristics.GetPositions((INode)coments[ccj]).EndOffset;
				SourceComment rt1=new SourceComment(obj,source);
				rt1.content=updText1.Substring(currOt1,sstt1-currOt1);
				rt1.pos.StartOffset=currOt1;
				rt1.pos.EndOffset=sstt1;
				return rt1;
			}
		}

		#region SciObject Members

		public override Elrevia.SCI.SciTextPositions GetPositions()
		{
			return pos;
		}

		#endregion

		#region SciComment Members

		Elrevia.SCI.SciCommentKind Elrevia.SCI.SciComment.Kind
		{
			get
			{
				// Every instance reports Block, whatever the comment text looks like.
				return Elrevia.SCI.SciCommentKind.Block;
			}
		}

		/// <summary>
		/// Reports false, and the Contents setter below discards its value, so content keeps the
		/// text captured at creation.
		/// </summary>
		bool Elrevia.SCI.SciComment.CanSetContents(string value)
		{
			return false;
		}

		string Elrevia.SCI.SciComment.Contents
		{
			get
			{
				return content;
			}
			set
			{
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
			return (int) AsSciComment.Kind;
		}
		#endregion
	}
}
