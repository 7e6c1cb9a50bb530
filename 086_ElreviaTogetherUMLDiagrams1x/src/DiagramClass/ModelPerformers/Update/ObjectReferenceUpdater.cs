/*
 * Supplies the child entities for an object reference by walking the referenced container's
 * children and keeping only those that LinkHelper.IsLink accepts, in the container's enumeration
 * order.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.ModelBasics.BasicUpdaters;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Update
{
    /// <summary>
    /// An updater for the corresponding object reference.
    /// </summary>
    public class ObjectReferenceUpdater : NodeReferenceUpdater
	{
		public override EntityEnumeration getChildReferenceEntities(Reference reference, ReferenceCollection refColl)
		{
			Entity t = reference.getEntity();
			ArrayList rc = new ArrayList();
			EntityEnumeration entities = ((Container)t).childEntities();
			while (entities.hasMoreElements())
			{
				Entity _entity = entities.next();
				// A child that is not a link is skipped, so a container with no links yields an
				// empty enumeration.
				if (LinkHelper.IsLink(_entity))
				{
					rc.Add(_entity);
				}
			}
			return EnumerationConverter.CreateEntityEnumeration(rc);
		}
	}
}
