/*
 * Represents one source file by name and collects edits to it in a CodeUpdater that is created
 * when first needed. Insert and Replace check their arguments, hold the project's commit suspender
 * and queue the change on that updater. GetASTUpdater wraps the same updater. Commit detaches both
 * updaters and writes the queued edits through the IDE's virtual file writer, so the next edit
 * starts a fresh updater. Source text is read through ASTUpdater.TextFor by file name.
 */
using System;
using System.IO;

using Elrevia.SCI;

namespace Elrevia.Delphi.SCI
{
    internal class SourceFile
        : SourceObject, SciFile, SciScope, SciContainer
	{
		/// <summary>
		/// The name is kept as given. SciFile.Name reports only its file-name part, while
		/// UniqueName and SciFile.QualifiedName return it whole.
		/// </summary>
		private String name;
		private Elrevia.Studio.CodeUpdater updater;
		private Elrevia.Studio.Delphi.ASTUpdater astUpdater;

        internal SourceFile(SourceProject project, String name)
            :base(project, null, null)
		{
			this.name = name;
		}

		/// <summary>
		/// A negative position or null text is ignored without error. When the file name is empty,
		/// GetUpdater returns null and nothing is queued.
		/// </summary>
		internal void Insert(int position, String text)
		{
			if (position < 0 || text == null)
				return;

			using (Project.GetCommitSuspender())
			{
				int pos = position;

				Elrevia.Studio.CodeUpdater updater = GetUpdater();
				if (updater != null) updater.Add(pos, text);
			}
		}

		internal String GetFileNameWithoutExtension()
		{
			if (null == name)
				return String.Empty;

			return Path.GetFileNameWithoutExtension(name);
		}


		/// <summary>
		/// A zero length becomes a plain insert. Otherwise the range is deleted and the text added
		/// at the same offset: Replace(100, 5, "abc") queues Delete(100, 5) and then Add(100,
		/// "abc").
		/// </summary>
		internal void Replace(int position, int length, String text)
		{
			if (position < 0 || length < 0)
				return;

			if (length == 0)
			{
				Insert(position, text);
				return;
			}

			using (Project.GetCommitSuspender())
			{
				int pos = position;

				Elrevia.Studio.CodeUpdater updater = GetUpdater();
				if (updater != null)
				{
					updater.Delete(pos, length);
					updater.Add(pos, text);
				}
			}
		}

		internal UnitNode Unit { get { return Node as UnitNode; } }

		internal override String UniqueName { get { return name; } }
		internal void Commit()
		{
			if (updater != null)
			{
				// updater is a shared object between several source objects in the
				// current scope.  I'm setting this updater to null to allow for multiple
				// calls to Commit without any wierd behavior.
				Elrevia.Studio.CodeUpdater lUpdater = updater;
				updater = null;
				astUpdater = null;
				// The writer is closed in finally even if the commit throws. Both updaters were
				// cleared beforehand, so the edits of a failed commit are not kept for a later
				// call.
				Elrevia.Studio.ToolsAPI.IOTAFileWriter disp = Elrevia.Studio.ToolsAPI.ElreviaIDE.VirtualFileService.GetWriter(name);
				try
				{
					lUpdater.Commit(disp);
				}
				finally
				{
					disp.Close();
				}
			}
		}

		/// <summary>
		/// Only a file with a non-empty name gets an updater; it is created with the argument 0.
		/// </summary>
		internal Elrevia.Studio.CodeUpdater GetUpdater()
		{
			if (updater == null && name != "")
			{
				updater = new Elrevia.Studio.CodeUpdater(0);
			}	
			return updater;
		}

		/// <summary>
		/// The updater is fetched first so that the ASTUpdater wraps the same queue that Insert and
		/// Replace use. Only the node from the first call after creation or a commit is used; later
		/// calls return the cached ASTUpdater.
		/// </summary>
		internal Elrevia.Studio.Delphi.ASTUpdater GetASTUpdater(CompiledNode node)
		{
			Elrevia.Studio.CodeUpdater u = GetUpdater();
			if (astUpdater == null && name != "")
			{
                astUpdater = new Elrevia.Studio.Delphi.ASTUpdater(u, node, Project.Version, new DelphiCodeGeneratorOptions());
			}
			return astUpdater;
		}

		/// <summary>
		/// A null node, or one whose end is not after its start, yields an empty string instead of
		/// a read.
		/// </summary>
		internal override String TextFor(Node node)
		{
			if (node != null && node.endLoc > node.startLoc)
				return Text(node.startLoc, node.endLoc);

			return "";
		}

		internal String Text(int startLoc, int endLoc)
		{
            return Elrevia.Studio.Delphi.ASTUpdater.TextFor(name, startLoc, endLoc);
		}

		SciObject SciFile.ObjectAtPosition(SciObjectAtPositionLevel level, int offset)
		{
			return null;
		}

		string SciFile.Name
		{
			get
			{
				return Path.GetFileName(name);
			}
            set
            {
            }
		}

		string SciFile.QualifiedName
		{
			get
			{
				return name;
			}
		}

		#region Interface implementation

		System.Collections.IEnumerable SciFile.Classes { get { return null; } }

		long SciFile.TimeStamp
		{
			get { return 0; }
		}

		SciObject SciFile.ObjectAtPosition(int offset)
		{
			return null;
		}

		bool SciFile.ContainsString(string sample)
		{
			return false;
		}

		bool SciFile.CanSetName(string value) {
			return false;
		}

		#endregion // interface implementation

		#region SciScope Members

		System.Collections.IEnumerable SciScope.DeclaredElements
		{
			get { return Stubs.EmptyEnum; }
		}

		bool SciScope.IsDeleted
		{
			get
			{
				// The deleted flag comes from the SourceObject base.
				return deleted;
			}
		}

        void SciScope.VisitReferences(SciReferenceVisitor visitor)
        { }

        void SciScope.VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement)
        { }

        void SciScope.VisitExpressions(SciExpressionVisitor visitor)
        { }

        void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind)
        { }

        void SciScope.VisitStatements(SciStatementVisitor visitor)
        { }

        void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind)
        { }
		#endregion
        #region SciContainer Members

        System.Collections.IEnumerable SciContainer.Objects
        {
            get { return Stubs.EmptyEnum; }
        }

        SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
        {
            return null;
        }

        bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
        {
            return false;
        }

        #endregion
    }
}
