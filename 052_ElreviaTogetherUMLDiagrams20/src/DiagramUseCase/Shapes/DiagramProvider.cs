namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase.Shapes
{
	using Elrevia.Together.Diagram.Basics.Diagram.Util;
	using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
	using Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes;
	using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;

	/// <summary>
	/// Maps each UML 2.0 use case element kind to the viewmap that draws it: the 1.x use case
	/// diagram's viewmaps (086's DiagramModule) under the 2.0 metaclasses. Written from its caller.
	/// </summary>
	internal class DiagramProvider : DiagramExtensionProvider
	{
		public DiagramProvider(string group)
			: base(group)
		{
			addViewmap(RegistrationClasses.DIAGRAM_USECASE_20, new DiagramViewmap());
			addViewmap(RegistrationClasses.ACTOR_20, new ActorViewmap());
			addViewmap(RegistrationClasses.USECASE_20, new UseCaseViewmap());
			addViewmap(RegistrationClasses.EXT_POINT_20, new SimpleInnerNodeViewmap());
			addViewmap(RegistrationClasses.SUBJECT_CLASSIFIER_20, new SystemBoundaryViewmap());
			addViewmap(RegistrationClasses.EXTENDS_20, new ExtendsLinkViewmap());
			addViewmap(RegistrationClasses.INCLUDES_20, new IncludesLinkViewmap());
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, RegistrationClasses.EXTENDS_20, ExtendsLinkViewmap.getSatelliteViewmapDescriptors());
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, RegistrationClasses.INCLUDES_20, IncludesLinkViewmap.getSatelliteViewmapDescriptors());
		}
	}
}
