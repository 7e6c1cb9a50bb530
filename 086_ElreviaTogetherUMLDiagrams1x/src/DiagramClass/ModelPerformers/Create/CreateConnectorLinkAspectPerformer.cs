using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create
{
	/// <summary>
	/// Creates the connector of an association class (an AssociationClassConnectorAspect link from
	/// the class to its link aspect): a class has one connector and a link aspect is the target of
	/// one, so a second one is refused. Written from its callers (the class model provider) and
	/// ClassUtils.CollectAssociationClass, which finds each half through that one connector.
	/// </summary>
	public class CreateConnectorLinkAspectPerformer : DMCreateLinkPerformer
	{
		protected override bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
		{
			if (!base.CanCreate(parent, childMetaclass, template, source, destination))
				return false;
			return (source == null || ClassUtils.CollectAssociationClass(source).LinkAspect == null)
				&& (destination == null || ClassUtils.CollectAssociationClass(destination).Class == null);
		}
	}
}
