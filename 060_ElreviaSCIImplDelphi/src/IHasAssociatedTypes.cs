// Written from its callers (DelphiType's and DelphiHelper's type changes and reference renames)
// and its implementers (DelphiMethod, DelphiProperty, DelphiParameter): no file held it.
using System.Collections.Generic;
using Elrevia.SCI.Impl.Common;

namespace Elrevia.SCI.Impl.Delphi
{
	/// <summary>
	/// An element whose type is tied to other types (a property's accessors, a method's
	/// overriders): the ties are taken before a type change and adjusted to the new text after it.
	/// </summary>
	internal interface IHasAssociatedTypes
	{
		object BeforeTypeChange();
		void AdjustTypeText(object link, string newText);
		/// <summary>True when the element renamed the reference itself.</summary>
		bool SetReferenceName(SciElement element, INode obj, string newName, IUpdaterProvider up);
		IEnumerable<SciReference> GetReferenceLinkedTo();
	}
}
