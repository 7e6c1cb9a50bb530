/*
 * Writes model changes back into source text. The paste methods, SetName and SetNDNeme edit
 * through an IFileUpdater, while the type and reference rename methods take an IUpdaterProvider
 * instead.
 */
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;

namespace Elrevia.SCI.Impl.Common
{
	/// <summary>
	/// write changes back into text
	/// </summary>
	public interface Write
	{
		int GetDefaultPositionToPasteTo(INode ncontainer);

		void PasteInheritance(INode inheritor, string referenceTtext, bool isImplement, IFileUpdater fu);

		int PasteDirective(INode file, string text, SciObject anchor, bool before, IFileUpdater fu);
		
		void SetName(INode obj, string newName, IFileUpdater fu);
		
		/// <summary>
		/// The before flag picks which side of the anchor node receives the parameter text.
		/// </summary>
		void PasteParameter(INode owner, string text, INode anchor, bool before, IFileUpdater fu);
		
		/// <summary>
		/// Returns the declaration only as text and takes no updater.
		/// </summary>
		string GenerateNamespaseDeclaration(string namespaceName);
		
		void SetNDNeme(INode obj, string newName, int pos, IFileUpdater fu);
		//for type
		void SetTypeName(SciElement typedElement, string newName, IUpdaterProvider up);
		//for reference
		void SetReferenceName(SciElement typedElement, INode obj, string newName, IUpdaterProvider up);

		void EnsureUses(SciElement value, SourceObject owner);
		
		System.Collections.Generic.IEnumerable<SciReference> GetReferenceLinkedTo(SciElement sciElement, SourceAbstractType sourceAbstractType);
	}
}
