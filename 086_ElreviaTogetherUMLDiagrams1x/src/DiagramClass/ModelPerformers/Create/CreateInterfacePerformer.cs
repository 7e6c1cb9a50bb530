using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create
{
	/// <summary>
	/// Creates a design interface: a design node (its meta data's metaclass is "Class") named
	/// "Interface1", "Interface2" ... and flagged with mod__interface, the flag the interface's
	/// property performer and 057's property translator read. Written from its callers (the class
	/// model provider, "Create" of rc:design:Interface) and 052's ClassRegPropertyPerformer.
	/// </summary>
	public class CreateInterfacePerformer : DMCreateNodePerformer
	{
		protected override string generateNewElementName(IDSElement dsElement, string sShapetype, Entity template)
		{
			return base.generateNewElementName(dsElement, INTERFACE_NAME, template);
		}

		protected override void BeforeCommit(Entity newEntity, Entity template)
		{
			base.BeforeCommit(newEntity, template);
			IDSElement dsElement = DMPerformerUtil.FindDSElement(newEntity);
			if (dsElement != null)
				dsElement.setProperty("mod__interface", bool.TrueString);
		}

		private const string INTERFACE_NAME = "Interface";
	}
}
