using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Model extension provider for the Class Diagram module.
	/// </summary>
	internal class MDModelProvider : ModelExtensionProvider
	{
		/// <summary>
		/// Constructor for the MDModelProvider class.
		/// </summary>
		/// <param name="group">The string repesentation of the meta data group to
		/// which the meta data added through this provider will be added</param>
		public MDModelProvider( string group ): base( group )
		{
			// add meta data.
			addMetaData( new AssociationLinkData() );
			// Every kind named in the children and outgoing lists above needs registered meta data
			// here, or those rules refer to nothing.
			addMetaData( new GeneralizationLinkData() );
			addMetaData( new ImplementationLinkData() );
			addMetaData( new DependencyLinkData() );
			addMetaData( new ClassData() );
			addMetaData( new InterfaceData() );
			addMetaData( new AttributeData() );
			addMetaData( new OperationData() );
			addMetaData( new ConstructorData() );
			addMetaData( new ParameterData() );
			addMetaData( new AssociationClassData() );
			addMetaData( new AssociationClassLinkAspectData() );
			addMetaData( new AssociationClassConnectorLinkData() );
			addMetaData( new AssociationEndLinkData() );
			addMetaData( new ConstraintData() );
			addMetaData( new ConstraintLinkData() );
			// ParameterData is already registered above. This is a second instance of the same
			// meta data.
			addMetaData( new ParameterData() );
			addMetaData( new ValueSpecificationData() );
			addMetaData( new RaisedExceptionLinkData() );

			// Diagram meta data is added after the element meta data it names as children.
			addMetaData( new DesignDiagramClassData() );
			addMetaData( new DefaultDesignDiagramClassData() );
			addMetaData( new ProjectData() );
			addMetaData( new PackageData() );
			addMetaData( new ObjectData() );
		}
	}
}
