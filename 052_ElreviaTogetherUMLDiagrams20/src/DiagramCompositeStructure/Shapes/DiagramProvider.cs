using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.UMLDiagrams20.DiagramClass.Shapes;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramCompositeStructure.Shapes
{
	/// <summary>
	/// The composite structure diagram's viewmaps (in no file before): the 2.0 class viewmap for
	/// collaborations, occurrences and parts (ClassShape20 draws their ports), 052's common port and
	/// connector viewmaps.
	/// </summary>
	internal class DiagramProvider : DiagramExtensionProvider
	{
		public DiagramProvider(string group) : base(group)
		{
			addViewmap("CompositeStructureDiagram20", new DiagramViewmap());
			addViewmap("Collaboration20", new ClassViewmap20());
			addViewmap("CollaborationOccurrence20", new ClassViewmap20());
			addViewmap("Part20", new ClassViewmap20());
			addViewmap("Port20", new PortViewmap());
			addViewmap("rc:connector20", new ConnectorLinkViewmap());
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, "rc:connector20", ConnectorLinkViewmap.getSatelliteViewmapDescriptors());
		}
	}
}
