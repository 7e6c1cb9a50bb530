/*
 * Connects an SCI file object to a C# compilation unit of a project and to the IDE virtual file of
 * the same name. Text is read through the reader of the project's OpenFile. Edits go through a
 * CodeUpdater that is created on first use, collects Add and Delete calls, and applies them only
 * when CommitChanges runs. Offsets passed in are relative to the start of the file. BaseLoc, taken
 * from Sources.FileOffset, is added to them before edits and subtracted from node locations before
 * reads. Lookups of classes and positions walk the project's root namespace and keep only the
 * classes whose containing file is this one.
 */
using System;
using Node=Elrevia.CSharp.Node;

namespace Elrevia.CSharp.SCI
{
	using Elrevia.Studio;
	using System.IO;
	using System.Text;
	using System.Collections;
	using Elrevia.SCI;
	using Tpr = Elrevia.SCI.SciTextPositions;

	using Elrevia.Studio.ToolsAPI;

	internal partial class SourceFile : SciFile, SciScope, SciContainer, SciObject {		
		/// <summary>
		/// Loaded from the project on the first read of Node and then cached. The setter can
		/// replace or clear it, and a cleared node is fetched again on the next access.
		/// </summary>
		private CompilationUnitNode node;
		private string name;
		private Elrevia.Studio.CodeUpdater updater;
		private SourceProject project;
		private bool deleted;

		internal SourceFile(SourceProject project, string name) {
			this.project = project;
			this.name = name;
		}
		
		internal void MarkRemoved() {
		}
		
		static CompilationUnitNode GetCompilationUnitNode(SourceProject project, string name) {
			
			CompilationUnitNode node = project.LangProject.GetUnit(name);
			return node;
		}

		/// <summary>
		/// The text is queued on the updater, not written at once, and the call is ignored when the
		/// offset is negative or the text is null. Example: startOffset 10 with BaseLoc 1000 queues
		/// the insertion at 1010.
		/// </summary>
		internal void PasteText(int startOffset/*offset from the begining of the file*/, string text) {
			if (startOffset < 0 || text == null)
				return;
			// The edit runs inside the project's Changing scope, which the using block disposes
			// even if Add throws.
			using (project.Changing()) {
				int srcLoc = startOffset + BaseLoc;
				Elrevia.Studio.CodeUpdater updater = Updater;
				if (updater != null)
					updater.Add(srcLoc, text);
			}
		}

		/// <summary>
		/// A zero length is a pure insertion and goes to PasteText. Otherwise the old span is
		/// deleted and the new text is added at the same location, both queued on one updater.
		/// Example: startOffset 10, length 4 and BaseLoc 1000 delete 1010..1014 and insert at 1010.
		/// </summary>
		internal void ReplaceText(int startOffset/*offset from the begining of the file*/, int length, string newText) {
			if (startOffset < 0 || length < 0)
				return;
			if (length == 0) {
				PasteText(startOffset, newText);
				return;
			}
			using (project.Changing()) {
				int srcLoc = startOffset + BaseLoc;
				Elrevia.Studio.CodeUpdater updater = Updater;
				if (updater != null) {
					updater.Delete(srcLoc, length);
					updater.Add(srcLoc, newText);
				}
			}
		}
		
		internal CompilationUnitNode Node {
			get {
				if (node == null) {
					node = GetCompilationUnitNode(project, name);
				}
				return node;
			}
			set {
				node = value;
			}
		}

		/// <summary>
		/// The file accepts edits only when it is writable on disk, not marked deleted by Delete,
		/// and its project is not out of date; ReadOnly reports the opposite.
		/// </summary>
		bool Modifiable {
			get {
				return !IsReadOnly() 
					&& !deleted 
					&& !project.OutOfDate;
			}
		}

		private bool IsReadOnly() {
			// File.GetAttributes throws if the path does not exist, so a file with no name or
			// not yet on disk is treated as not read-only.
			if (name == null || name == "" || !File.Exists(name))
				return false;
			FileAttributes attributes = File.GetAttributes(name);
			return (attributes & FileAttributes.ReadOnly) != 0;
		}
		
		/// <summary>
		/// Applies all queued edits and drops the updater, so the next Updater access builds a
		/// fresh one with the BaseLoc current at that time.
		/// </summary>
		internal void CommitChanges() {
			if (updater != null) {
				updater.Commit();
				updater = null;
			}
		}

		/// <summary>
		/// Created on first use for any name other than the empty string. The virtual file's writer
		/// is used, and IdeUtil supplies one when the file gives none. For an empty name the
		/// updater stays null, and PasteText and ReplaceText then change nothing.
		/// </summary>
		internal Elrevia.Studio.CodeUpdater Updater {
			get {
				if (updater == null && name != "") {
					IOTAVirtualFile file = project.LangProject.OpenFile(name);
					IOTAFileWriter writer = file.GetWriter();
					if (writer == null) {
						writer = IdeUtil.getVirtualFileWriter(name);
					}
					updater = new Elrevia.Studio.CodeUpdater(writer, BaseLoc);
				}
				return updater;
			}
		}

		internal int BaseLoc {
			get { 
				if (name != "") {
					// After certain failed builds and in multi-language solutions, the current
					// module of the IDE can be incorrect. This causes the VPidx generation to
					// fail and all reference operations (e.g. "Find References" and "Rename")
					// will not work. We therefore always make the project's module
					// the current one when we do a virtual file operation.
					project.LangProject.MakeCurrent();
					return Sources.FileOffset(name);
				}
				else
					return 0;
			}
		}

		/// <summary>
		/// Node locations include the file's base, so BaseLoc is subtracted first. A node at
		/// 1050..1060 with BaseLoc 1000 reads file offsets 50..60.
		/// </summary>
		internal string TextFor(Node node) {
			if (node == null)
				return INVALID_TEXT;
			int baseLoc = BaseLoc;
			return TextFor(node.startLoc - baseLoc, node.endLoc - baseLoc);
		}
		
		internal string TextFor(Tpr p) {
			if (p.StartOffset == p.EndOffset || p.StartOffset < 0 || p.EndOffset < 0)
				return "";
			int start = p.StartOffset, end = p.EndOffset;
			
			return TextFor(start, end);
		}

		/// <summary>
		/// Reads endLoc - startLoc bytes from startLoc and decodes them as UTF-8, closing the
		/// reader and the virtual file even when reading throws. An empty or negative range, or a
		/// file that cannot be opened, yields an empty string.
		/// </summary>
		internal string TextFor(int startLoc, int endLoc) {
			if (startLoc == endLoc || startLoc < 0 || endLoc < 0)
				return string.Empty;

			Elrevia.Studio.ToolsAPI.IOTAVirtualFile vf = project.LangProject.OpenFile(name);
			if (vf != null) {
				try {
					Elrevia.Studio.ToolsAPI.IOTAFileReader reader = vf.GetReader(startLoc);
					try {
						byte[] bytes = reader.Read(endLoc - startLoc, 0);
						return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
					} finally {
						reader.Close();
					}
				}
				finally {
					vf.Close();
				}
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Returned for a null node, and by GetText when the file cannot be opened; its value is
		/// the empty string.
		/// </summary>
		static internal string INVALID_TEXT = "";
		
		/************** INTERFACE IMPLEMENTATION **************/
		string SciFile.Name {
			get {
				return Path.GetFileName(name);
			}
			set {
			}
		}

		string SciFile.QualifiedName {
			get {
				return name;
			}
		}

		/// <summary>
		/// Only classes listed directly under the project's root namespace are checked, so classes
		/// declared inside a namespace are not returned. A new list is built on each read.
		/// </summary>
		System.Collections.IEnumerable SciFile.Classes {
			get {
				System.Collections.ArrayList res = new System.Collections.ArrayList();
				foreach (SciClass c in ((SciProject)project).RootNamespace.Classes) {
					if (c.ContainingFile==this)
						res.Add(c);
				}
				return res;
			}
		}

		long SciFile.TimeStamp {
			get {
				return 0;	
			}
		}

		/// <summary>
		/// The single-offset form resolves down to the member level.
		/// </summary>
		SciObject SciFile.ObjectAtPosition(int offset) {
			return ((SciFile)this).ObjectAtPosition(SciObjectAtPositionLevel.Member, offset);
		}
		
		/// <summary>
		/// The innermost class of this file whose text holds the offset, or at the member level
		/// the member of it that does.
		/// </summary>
		SciObject SciFile.ObjectAtPosition(SciObjectAtPositionLevel level, int offset) {
			return ObjectAt(((SciProject)project).RootNamespace.Namespaces, ((SciProject)project).RootNamespace.Classes, level, offset);
		}

		/// <summary>
		/// A range includes its start offset and excludes its end. A matching class is searched
		/// first for a nested class, with no namespaces passed along. Unless the level is Class, it
		/// is then searched for a member holding the offset, and the class itself comes last.
		/// Namespaces are searched only when no class of the current set matches. Example: offset
		/// 120 in a class spanning 100..300 whose member spans 110..150 gives the member at Member
		/// level and the class at Class level.
		/// </summary>
		SciObject ObjectAt(IEnumerable namespaces, IEnumerable classes, SciObjectAtPositionLevel level, int offset) {
			foreach (SciClass c in classes) {
				SciTextPositions p = c.Positions;
				if (c.ContainingFile != this || offset < p.StartOffset || offset >= p.EndOffset)
					continue;
				SciObject inner = ObjectAt(new object[0], c.Classes, level, offset);
				if (inner != null)
					return inner;
				if (level != SciObjectAtPositionLevel.Class)
					foreach (SciMember m in c.Members)
						if (offset >= m.Positions.StartOffset && offset < m.Positions.EndOffset)
							return m;
				return c;
			}
			foreach (SciNamespace n in namespaces) {
				SciObject inner = ObjectAt(n.Namespaces, n.Classes, level, offset);
				if (inner != null)
					return inner;
			}
			return null;
		}
		
		bool SciFile.ContainsString(string sample) {
			// Text always returns null here, so the file text is read through GetText.
			return this.GetText().IndexOf(sample) >= 0;
		}
		
		bool SciFile.CanSetName(string value) {
			// cannot change a Name of a file
			return false;
		} 
		
		/************** SciSCope implementation **************/
		System.Collections.IEnumerable SciScope.DeclaredElements {
			get {
				return null;
			}
		}
		/// <summary>
		/// Becomes true only through Delete.
		/// </summary>
		bool SciScope.IsDeleted {
			get {
				return deleted;
			}
		}
		void SciScope.VisitReferences(SciReferenceVisitor visitor) {
			return;
		}
		void SciScope.VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement) {
			return;
		}
		void SciScope.VisitExpressions(SciExpressionVisitor visitor) {
			return;
		}
		void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind) {
			return;
		}
		void SciScope.VisitStatements(SciStatementVisitor visitor) {
			return;
		}
		void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind) {
			return;
		}
		/************** SciContainer implementation **************/
		System.Collections.IEnumerable SciContainer.Objects {
			get {
				return null;
			}
		}
		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) {
			return null;
		}
		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) {
			return false;
		}
		
		/************** SciProjectItem implementation **************/
		public bool ReadOnly { get { return !Modifiable; } }
		public SciTextPositions Positions { get { return default(SciTextPositions); } }
		public SciObject Copy() { return null; }
		public SciScope ContainingScope { get { return null;  } }
		public SciFile ContainingFile { get { return null;  } }
		public bool CanReplace(SciObject newObj) { return false; } 
		public bool CanDelete() { return false; } 
		public SciProject SciProject { get { return null; } } 
		public SciObject Replace(SciObject newObj) { return null; }
		public SciObject Cut() { return null; } 
		/// <summary>
		/// Only sets the flag and leaves the file's text untouched; Modifiable turns false, so the
		/// file reports ReadOnly afterwards.
		/// </summary>
		public void Delete() { deleted = true; }
		public bool CanCut() { return false; } 
		public SciUserData UserData { get { return null; } }
		public SciProject Project { get { return project; } }
		
		/// <summary>
		/// Reads the whole file from offset 0 in chunks and decodes once at the end, so a
		/// multi-byte UTF-8 character split across two chunks is still decoded correctly. A null or
		/// empty chunk ends the loop, and a file that cannot be opened gives INVALID_TEXT.
		/// </summary>
		public string GetText() {
			Elrevia.Studio.ToolsAPI.IOTAVirtualFile vf = project.LangProject.OpenFile(name);
			if (vf != null) {
				try {
					Elrevia.Studio.ToolsAPI.IOTAFileReader reader = vf.GetReader(0);
					try {
						ArrayList parts = new ArrayList();
						int totalLength = 0;
						byte[] bytes; 
						// read 100 bytes at a time
						while ((bytes = reader.Read(100, 0)) != null) {
							if (bytes.Length == 0)
								break; // EOF
							parts.Add(bytes);
							totalLength += bytes.Length;
						}
						// copy the sections into a single buffer
						byte[] full = new byte[totalLength];
						int pos = 0;
						foreach(byte[] part in parts) {
							part.CopyTo(full, pos);
							pos += part.Length;
						}
						return Encoding.UTF8.GetString(full, 0, full.Length);
					} finally {
						reader.Close();
					}
				}
				finally {
					vf.Close();
				}
			}
			return INVALID_TEXT;
		}

		/// <summary>
		/// Returns null; the file contents come from GetText.
		/// </summary>
		public string Text { get { return null; } }

		public string Language { get { return "csharp"; } }
	}
}
