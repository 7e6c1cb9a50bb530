/*
 * Default updater that reports a collection's children exactly as childEntities() returns them;
 * subclasses override getChildReferenceEntities to add more.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Update;

namespace Elrevia.Together.ModelBasics.BasicUpdaters
{
	public class ReferenceCollectionUpdater : IReferenceCollectionUpdater
	{
		#region IReferenceCollectionUpdater Members
		public virtual EntityEnumeration getChildReferenceEntities(ReferenceCollection refColl)
		{
			return refColl.childEntities();
		}
		#endregion
	}
}
