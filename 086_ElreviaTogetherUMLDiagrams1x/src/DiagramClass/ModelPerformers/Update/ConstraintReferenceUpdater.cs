using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.ModelBasics.BasicUpdaters;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Update
{
    /// <summary>
    /// An updater for the corresponding constraint reference.
    /// </summary>
    public class ConstraintReferenceUpdater : NodeReferenceUpdater
	{
		/// <summary> 
		/// Resolves a parent reference of the given origin, such that
		/// it will result in a valid parent reference, relative to
		/// the given reference collection.
		/// </summary>
		/// <param name="origin">the origin of the reference to resolve</param>
		/// <param name="refColl">the reference collection</param>
		/// <param name="parentRef">the proposed parent reference to resolve</param>
		/// <param name="template">a template</param>
		public override void resolveParentReference(Entity origin, ReferenceCollection refColl,
			ref Reference parentRef, Reference template)
		{
			// Only a reference collection is accepted as parent; any other proposed parent is
			// cleared to null, so the constraint is left without a parent reference rather than
			// attached to a single element.
			if (!(parentRef is ReferenceCollection))
			{
				parentRef = null;
			}
		}
		
		/// <summary> 
		/// Indicates if the given parent reference of the given reference
		/// is a valid parent reference, relative to the given reference
		/// collection.
		/// </summary>
		/// <param name="origin">the origin of the reference to resolve</param>
		/// <param name="refColl">the reference collection</param>
		/// <param name="parentRef">the proposed parent reference to resolve</param>
		public override bool isValidParentReference(Entity origin, ReferenceCollection refColl,
			Reference parentRef, Reference template)
		{
			bool _result = false;
			// A parent that is not a reference collection is rejected outright; only collections
			// are passed on to the base check, which may still reject them.
			if (parentRef is ReferenceCollection)
			{
				_result = base.isValidParentReference(origin, refColl, parentRef, template);
			}
			return _result;
		}
	}
}
