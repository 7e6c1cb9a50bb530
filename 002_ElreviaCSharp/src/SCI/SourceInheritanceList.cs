/*
 * Holds one of a type's two inheritance lists, the implements list or the extends list chosen by
 * the flag at construction, and pastes base types into the inheriting type's source text. Where a
 * paste goes depends on the list and the type's kind. Implements lists of classes and structs, and
 * extends lists of interfaces, grow at the end. In the other cases the text goes to the front,
 * next to the first entry or in its place. Text is inserted through the inheritor's SourceFile, so
 * it is queued on that file's updater at offsets relative to the start of the file.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using Node=Elrevia.CSharp.Node;

namespace Elrevia.CSharp.SCI
{
	using Elrevia.Studio.ToolsAPI;

	internal partial class SourceInheritanceList : SciInheritanceList, SciContainer {
		/// <summary>
		/// Values for the constructor's isImplementation argument.
		/// </summary>
		internal const bool IMPLEMENTS_LIST = true;
		internal const bool EXTENDS_LIST = false;

		SourceClass inheritor;
		bool isImplementation;
		ArrayList list = new ArrayList();

		internal SourceInheritanceList(SourceClass inheritor, bool isImplementation) {
			this.inheritor = inheritor;
			this.isImplementation = isImplementation;
		}

		/// <summary>
		/// Assigning null empties the current list in place instead of storing null, so this setter
		/// never leaves list null.
		/// </summary>
		internal ArrayList List {
			set {
				if (value != null)
					this.list = value;
				else
					list.Clear();
			}
			get {
				return list;
			}
		}
		
		private bool Empty {
			get {
				return (list == null) || list.Count == 0; 
			}
		}
		
		
		internal bool IsImplementation {
			get {
				return isImplementation;
			}
		}
		internal SourceClass Inheritor {
			get {
				return inheritor;
			}
		}
		
		/// <summary>
		/// With no anchor, returns the last entry of the list of the same kind as this one; with an
		/// anchor, returns null.
		/// </summary>
		private SciInheritance GetPastedImplementationInheritance(SciObject anchor, bool before) {
			SourceInheritanceList implementsList = this.IsImplementation ? Inheritor.GetImplements() : Inheritor.GetExtends();
			if (anchor != null)
				return null;
			return implementsList.GetLastInheritance();
		}
		private bool IsPasteToTheEndOfList() {
			return ((this.IsImplementation && Inheritor.Kind != SciElementKind.Interface) 
				|| (!this.IsImplementation && Inheritor.Kind == SciElementKind.Interface));
		}
		
		/************** INTERFACE IMPLEMENTATION **************/
		System.Collections.IEnumerable SciContainer.Objects {
			get {
				return list;
			}
		}
		/// <summary>
		/// At the end of the list the text follows the last entry as ", T". An empty implements
		/// list of a class follows the last extends entry instead, so "class C : B" becomes "class
		/// C : B, T". When neither list has entries, ": T" goes after the type name. At the front,
		/// a non-empty list has its first entry's text replaced; otherwise "T, " goes before the
		/// first implements entry, or ": T" after the name. The project is then synchronized before
		/// the base inheritance is returned.
		/// </summary>
		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) {
			SciInheritance theFirstImplementation = null;
			TextInheritance source = obj as TextInheritance;
			if (source == null)
				return null;
			string txt =  source.GetText();
			if (IsPasteToTheEndOfList()) {
				if (!Empty) {
					SciInheritance lastInheritance = GetLastInheritance();
					AddText(lastInheritance.Positions.EndOffset, ", " + txt);
				} else if (this.IsImplementation && !Inheritor.GetExtends().Empty) {
					SciInheritance lastInheritance = Inheritor.GetExtends().GetLastInheritance();
					AddText(lastInheritance.Positions.EndOffset, ", " + txt);
				} else {
					AddNewInheritance(txt);
				}
				theFirstImplementation = GetPastedImplementationInheritance(anchor, before);
			} else {
				SourceInheritanceList implementsList = Inheritor.GetImplements();
				if (!Empty) {
					SciInheritance firstInheritance = list[0] as SciInheritance;
					firstInheritance.ReferenceText = txt;
				} else if (!implementsList.Empty) {
					SciInheritance lastInheritance = implementsList.GetFirstInheritance();
					AddText(lastInheritance.Positions.StartOffset, txt + ", ");
				} else {
					AddNewInheritance(txt);
				}
				inheritor.project.Synchronize();
				theFirstImplementation = this.Inheritor.GetBaseInheritance();
			}
			return theFirstImplementation;
		}
		/// <summary>
		/// The offset is relative to the start of the file, as PasteText expects.
		/// </summary>
		void AddText(int offset, string text) {
			Inheritor.File.PasteText(offset, text);
		}
		void AddNewInheritance(string inheritanceText) {
			// Inserts directly after the type's name, where a base list begins.
			int inheritanceStart = Inheritor.GetNameEndPosition();
			AddText(inheritanceStart, ": " + inheritanceText);
		}
		SourceInheritance GetLastInheritance() {
			if (Empty) return null;
			return list[list.Count - 1] as SourceInheritance;
		}
		SourceInheritance GetFirstInheritance() {
			if (Empty) return null;
			return list[0] as SourceInheritance;
		}
		
		/// <summary>
		/// Rejects a read-only inheritor, any object other than a TextInheritance, one whose
		/// referenced element is unresolved, and a non-interface added to an interface. An anchor
		/// must be an entry of this list, and a paste before an entry of an extends list is
		/// refused.
		/// </summary>
		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) {
			if (Inheritor.ReadOnly)
				return false;
			TextInheritance source = obj as TextInheritance;
			if (source == null)
				return false;
			if (source.ReferencedElement == null)
				return false;
			if (Inheritor.Kind == SciElementKind.Interface 
				&& source.ReferencedElement.Kind != SciElementKind.Interface)
				return false;
			if (anchor != null) {
				if (!list.Contains(anchor))
					return false;
				SciInheritance inheritance = anchor as SciInheritance;
				if (!inheritance.Implementation 
					&& (before) 
					&& (before))
					return false;
			}
			return true;
		}
		
		#region SciInheritanceList Members
		public IEnumerable Inheritences{
			get {
				return list;
			}
		}
		
		/// <summary>
		/// Joins the entries' type names with ", ", so entries A and B give "A, B". An empty list
		/// gives an empty string, and the setter ignores its value.
		/// </summary>
		string SciInheritanceList.Text { 
			get { 
				System.Text.StringBuilder result = new System.Text.StringBuilder();
				bool first = true;
				foreach(SourceInheritance inh in list) {
					if (!first)
						result.Append(", ");
					first = false;
					result.Append(Node.NameOf(inh.Node));
				}
				return result.ToString(); 
			} 
			set { } 
		}
		bool SciInheritanceList.CanSetText(string text) { return false; }
		#endregion
	}
}
