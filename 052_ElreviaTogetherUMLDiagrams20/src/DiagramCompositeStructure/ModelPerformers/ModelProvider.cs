using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using Elrevia.Together.UMLDiagrams20.DiagramCompositeStructure.ModelPerformers.Properties.Inplace;

namespace Elrevia.Together.UMLDiagrams20.DiagramCompositeStructure.ModelPerformers
{
	/// <summary>
	/// The composite structure's performers (in no file before; written as the other 2.0 modules'
	/// model providers): the names its property provider lists ($property.common.name) kept from
	/// being set empty; the part and port labels ("$inplace_string") by their inplace performers,
	/// as DiagramCommon's model provider names the port's.
	/// </summary>
	internal class ModelProvider : ModelExtensionProvider
	{
		public ModelProvider(string group) : base(group)
		{
			NotEmptyElementNamePropertyPerformer nameChangePerformer = new NotEmptyElementNamePropertyPerformer();
			foreach (string metaclass in new string[] { "Collaboration20", "CollaborationOccurrence20", "Part20", "Port20", "rc:connector20" })
				addPerformer("CProperty", "$name", metaclass, nameChangePerformer);
			addPerformer("ReferenceProperty", "$inplace_string", "Part20", new PartInplacePropertyPerformer());
			addPerformer("ReferenceProperty", "$inplace_string", "Port20", new PortInplacePropertyPerformer());
			foreach (string metaclass in new string[] { "Part20", "Port20" })
				addPerformer("ChildReferences", metaclass, new ChildPropertyReferencesPerformer("$inplace_string"));
		}
	}
}
