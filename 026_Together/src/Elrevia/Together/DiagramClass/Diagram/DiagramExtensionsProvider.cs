using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.DiagramClass.Diagram.Shapes;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram
{
	/// <summary>
	/// The class diagram module's viewmaps, loaded at load (DiagramModule.OnLoad). Written from its
	/// caller: the class and package diagrams (the registration classes 026's
	/// ClassDiagramRegPropertyPerformer gives) show as 086's diagram viewmap, as the use case module's
	/// diagram does; the members by their registration classes as the viewmaps of Diagram/Shapes that
	/// build (the interface viewmap waits: 026_Together.csproj).
	/// </summary>
	public class DiagramExtensionsProvider : DiagramExtensionProvider
	{
		public DiagramExtensionsProvider(string group) : base(group)
		{
			addViewmap("rc:Design Class Diagram", new DiagramViewmap());
			addViewmap("rc:Design Package Diagram", new DiagramViewmap());
			addViewmap("rc:Namespace", new PackageViewmap());
			addViewmap("rc:Class", new SCClassViewmap());
			addViewmap("rc:AssociationClass", new SCClassViewmap());
			addViewmap("rc:Operation", new OperationViewmap());
			addViewmap("rc:Operator", new OperatorViewmap());
			addViewmap("rc:Event", new EventViewmap());
			addViewmap("rc:Indexer", new IndexerViewmap());
			addViewmap("rc:EnumValue", new EnumValueViewmap());
			addViewmap("rc:Attribute", new AttributeViewmap());
			addViewmap("rc:Property", new PropertyViewmap());
			addViewmap("rc:Constructor", new ConstructorViewmap());
			addViewmap("rc:Destructor", new DestructorViewmap());
			addViewmap("rc:Enum", new EnumerationViewmap());
			addViewmap("rc:Delegate", new DelegateViewmap());
			addViewmap("rc:Struct", new StructViewmap());
		}
	}
}
