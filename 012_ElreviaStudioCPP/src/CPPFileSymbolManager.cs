using System;
using System.Collections;
using System.IO;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.CPP
{
	/// <summary>
	/// A C/C++ module's refactorings (find references) and the symbol under its editor's cursor.
	/// </summary>
	internal class CPPFileSymbolManager : IRefactorable
	{
		internal IOTAModule module;
		private ArrayList refactorings;

		public CPPFileSymbolManager (IOTAModule module)
		{
			this.module = module;
		}

		public string FileName
		{
			get { return module.FileName; }
		}

		/// <summary>
		/// The project that owns the module; the active project for a module no project owns.
		/// </summary>
		public IOTAProject Project
		{
			get { return CPPReferenceFinder.FindProject (module) ?? ElreviaIDE.ModuleServices.ActiveProject; }
		}

		private IOTASourceEditor SourceEditor
		{
			get { return module.CurrentEditor as IOTASourceEditor; }
		}

		/// <summary>
		/// A buffer can be refactored when it is a C/C++ file shown in a source editor.
		/// </summary>
		public bool CanRefactorCurrentBuffer ()
		{
			return SourceEditor != null && SourceEditor.EditViewCount > 0 && CPPLanguage.IsCPPFile (module.CurrentEditor.FileName);
		}

		/// <summary>
		/// The identifier under the cursor of the first edit view, with the position of its first
		/// character (1-based line, 0-based index); null when the cursor is on no identifier.
		/// </summary>
		public CPPSymbolInfo SymbolNameAtCursor ()
		{
			if (!CanRefactorCurrentBuffer ())
				return null;
			OTAEditPos cursor = SourceEditor.GetEditView (0).CursorPos;
			string[] lines = File.ReadAllLines (module.CurrentEditor.FileName);
			if (cursor.Line < 1 || cursor.Line > lines.Length)
				return null;
			string line = lines [cursor.Line - 1];
			int start = Math.Min (cursor.Col - 1, line.Length), end = start;
			while (start > 0 && IsIdentChar (line [start - 1]))
				start--;
			while (end < line.Length && IsIdentChar (line [end]))
				end++;
			if (start == end)
				return null;
			CPPSymbolInfo info = new CPPSymbolInfo ();
			info.Symbol = line.Substring (start, end - start);
			info.CharPos = new OTACharPos ((short)start, cursor.Line);
			return info;
		}

		private static bool IsIdentChar (char c)
		{
			return char.IsLetterOrDigit (c) || c == '_';
		}

		private void EnsureRefactorings ()
		{
			if (refactorings == null)
			{
				refactorings = new ArrayList ();
				refactorings.Add (new FindReferencesRefactoringItem (this));
			}
		}

		IRefactoringItem IRefactorable.GetRefactoring (string refactoringKind)
		{
			EnsureRefactorings ();
			foreach (IRefactoringItem item in refactorings)
				if (item.Kind == refactoringKind)
					return item;
			return null;
		}

		IRefactoringItem IRefactorable.GetRefactoringByIndex (int index)
		{
			EnsureRefactorings ();
			return (IRefactoringItem)refactorings [index];
		}

		int IRefactorable.GetRefactoringCount ()
		{
			EnsureRefactorings ();
			return refactorings.Count;
		}
	}
}
