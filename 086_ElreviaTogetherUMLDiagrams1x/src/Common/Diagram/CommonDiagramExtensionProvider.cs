using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram
{
	/// <summary>
	/// The common module's diagram provider: the viewmaps of the elements every UML 1.x diagram
	/// shows (notes and their links, as the common metadata names them, and the objects its
	/// create object action makes) and of the design
	/// generalization and implementation links with their labels and view options. Written from
	/// its caller, the common DiagramModule, as 052's common DiagramProvider registers its own.
	/// </summary>
	internal class CommonDiagramExtensionProvider : DiagramExtensionProvider
	{
		public CommonDiagramExtensionProvider(string group) : base(group)
		{
			addViewmap(new object[] {"Note", new NoteViewmap()});
			addViewmap(new object[] {"Note Link", new NoteLinkViewmap()});
			addViewmap(new object[] {"Object", new ObjectViewmap()});
			addViewmap(new object[] {"rc:design:GeneralizationLink", new GeneralizationLinkViewmap()});
			addViewmap(new object[] {"rc:design:ImplementationLink", new ImplementationLinkViewmap()});
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, "rc:design:GeneralizationLink", GeneralizationLinkViewmap.getSatelliteViewmapDescriptors());
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, "rc:design:ImplementationLink", ImplementationLinkViewmap.getSatelliteViewmapDescriptors());

			addConfigOptionSetter(new object[] {"ViewManag.ShowGeneralisationLinks", ViewOptionSetter.Instance});
			addFilter(new object[] {"rc:design:GeneralizationLink", new TrueFilter("ViewManag.ShowGeneralisationLinks")});
			addConfigOptionHandler(new object[] {"ViewManag.ShowGeneralisationLinks", VisibilityHandler.Instance});
			addConfigOptionSetter(new object[] {"ViewManag.ShowImplementationLinks", ViewOptionSetter.Instance});
			addFilter(new object[] {"rc:design:ImplementationLink", new TrueFilter("ViewManag.ShowImplementationLinks")});
			addConfigOptionHandler(new object[] {"ViewManag.ShowImplementationLinks", VisibilityHandler.Instance});
		}
	}
}
