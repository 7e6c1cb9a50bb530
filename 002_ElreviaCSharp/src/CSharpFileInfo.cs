/*
 * Answers the editor's questions about a project's files (comments, #region blocks and errors)
 * from the shared scanner and parser state held in Sources and Messages. Each query takes the
 * CSharpLanguage.barrier lock and asks the project to bring the file or its symbols up to date. It
 * then filters the project-wide lists down to one file by offset and turns offsets into editor
 * positions or file-relative offsets. Comment edits skip that state and go straight to the file's
 * buffer.
 */
using System.Collections;
using Elrevia.Studio.Languages;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.CSharp
{
	/// <summary>Positions of the project's offset space as the editor counts them (line and column from 1).</summary>
	internal class CSharpFileInfo
	{
		/// <summary>
		/// Turns a project-wide offset into the editor's line and column by copying the two fields
		/// of the scanner's Location into a CodePos struct.
		/// </summary>
		internal static CodePos PosOf(int offset)
		{
			Location loc = Sources.OffsetToLocation(offset);
			CodePos pos;
			pos.Line = loc.line;
			pos.Column = loc.column;
			return pos;
		}

		/// <summary>
		/// True only when the offset falls in a known source whose name equals filename under
		/// ordinal, case-sensitive string equality; an offset outside every source gives false.
		/// </summary>
		internal static bool InFile(int offset, string filename)
		{
			Sources.Source s = Sources.SourceFromOffset(offset);
			return s != null && s.name == filename;
		}
	}

	/// <summary>The comments of a project's files as the scanner found them; adding, deleting or changing one edits the file (ends inclusive).</summary>
	internal class CSharpComments : IComments
	{
		CSharpProject project;

		internal CSharpComments(CSharpProject project)
		{
			this.project = project;
		}

		Elrevia.Studio.Languages.Comment[] IComments.GetCommentInfo(string filename)
		{
			ArrayList list = new ArrayList();
			// Sources is shared, so the refresh and the walk over its comments happen under one
			// lock; without it another thread could rescan between the two.
			lock (CSharpLanguage.barrier)
			{
				project.EnsureValidFile(filename);
				// Subtracting the file's own start makes offsets relative to the file: a comment
				// at 1042 in a file that starts at 1000 gets Offset 42.
				int start = Sources.FileOffset(filename);
				foreach (Comment c in Sources.Comments)
				{
					if (!CSharpFileInfo.InFile(c.startOffset, filename))
						continue;
					Elrevia.Studio.Languages.Comment info;
					info.Offset = c.startOffset - start;
					info.CommentText = c.text;
					list.Add(info);
				}
			}
			return (Elrevia.Studio.Languages.Comment[])list.ToArray(typeof(Elrevia.Studio.Languages.Comment));
		}

		void IComments.AddComment(int start, int end, string filename, string commentText)
		{
			BufferPositions buffer = new BufferPositions(filename, "");
			// Inserts commentText at start and commits it as one edit.
			buffer.AddText(start, commentText);
			buffer.CommitChanges();
		}

		void IComments.DeleteComment(int start, int end, string filename)
		{
			BufferPositions buffer = new BufferPositions(filename, "");
			// Ends are inclusive, so the length is end - start + 1: start 10 and end 14 remove
			// five characters.
			buffer.DeleteText(start, end - start + 1);
			buffer.CommitChanges();
		}

		void IComments.ChangeComment(int start, int end, string filename, string commentText)
		{
			BufferPositions buffer = new BufferPositions(filename, "");
			// Deleting before inserting at the same start puts the new text in the old one's
			// place, whatever its length.
			buffer.DeleteText(start, end - start + 1);
			buffer.AddText(start, commentText);
			buffer.CommitChanges();
		}
	}

	/// <summary>A module's #region blocks, from the directives the scanner found.</summary>
	internal class CSharpRegions : IRegions
	{
		CSharpProject project;
		IOTAModule module;

		internal CSharpRegions(CSharpProject project, IOTAModule module)
		{
			this.project = project;
			this.module = module;
		}

		Region[] IRegions.GetRegionInfo(string filename)
		{
			ArrayList list = new ArrayList();
			lock (CSharpLanguage.barrier)
			{
				project.EnsureValidFile(filename);
				foreach (Directive d in Sources.Directives)
				{
					// Keeps only region directives of this file; all other directives in the
					// project-wide list are skipped.
					if (d.kind != Directive.Kind.Region || !CSharpFileInfo.InFile(d.startOffset, filename))
						continue;
					Region r;
					r.Kind = RegionKind.Region;
					r.Start = CSharpFileInfo.PosOf(d.startOffset);
					r.Stop = CSharpFileInfo.PosOf(d.endOffset);
					// Drops the first six characters of the directive text and trims the rest to
					// get the name; a text of six characters or fewer gives an empty name rather
					// than letting Substring throw.
					r.Name = d.text.Length > 6 ? d.text.Substring(6).Trim() : "";
					r.Active = true;
					list.Add(r);
				}
			}
			return (Region[])list.ToArray(typeof(Region));
		}
	}

	/// <summary>A module's errors, as the parser and resolver reported them.</summary>
	internal class CSharpErrors : IErrors
	{
		CSharpProject project;
		IOTAModule module;

		internal CSharpErrors(CSharpProject project, IOTAModule module)
		{
			this.project = project;
			this.module = module;
		}

		Error[] IErrors.GetErrorInfo(string filename)
		{
			ArrayList list = new ArrayList();
			lock (CSharpLanguage.barrier)
			{
				// Errors come from the resolver as well as the parser, so the symbols, and not
				// just the file, must be current before Messages is read.
				project.EnsureValidSymbols();
				foreach (Messages.Message m in Messages.messages)
				{
					if (m.kind != Messages.Kind.Error || !CSharpFileInfo.InFile(m.location, filename))
						continue;
					Error e;
					e.Start = CSharpFileInfo.PosOf(m.location);
					// A message whose end is not past its start gets a zero-width span at its
					// start, so Stop is never before Start.
					e.Stop = CSharpFileInfo.PosOf(m.end > m.location ? m.end : m.location);
					e.Text = m.msg;
					list.Add(e);
				}
			}
			return (Error[])list.ToArray(typeof(Error));
		}
	}
}
