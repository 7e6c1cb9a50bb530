/*
 * Registers diagram pieces with the extension framework, all from inside the constructor. These
 * are viewmaps for ten keys, satellite viewmaps for ports and seven link kinds, a drag tool for
 * ports, and four show/hide view options. registerComponents is private and called only here, so
 * nothing is added after construction. The link keys match those used in ResourceProvider.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes {
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Tools;
	using Elrevia.Together.Diagram.Basics.Diagram.Util;
	using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

	internal class DiagramProvider : DiagramExtensionProvider {
		
		public DiagramProvider(string group) : base(group) {
			this.registerComponents();
		}
		
		private void registerComponents() {
			// Each array pairs a key with a fresh viewmap instance. The satellite, filter and tool
			// registrations below reuse these keys, so renaming a key means changing every call
			// that uses it.
			addViewmap(new object[] {"InstanceSpecification20", new InstanceSpecificationViewmap()});
			addViewmap(new object[] {"Port20", new PortViewmap()});
			addViewmap(new object[] {"Slot20", new SlotViewmap()});
			addViewmap(new object[] {"KernelAssociation20", new AssociationLinkViewmap20()});
			addViewmap(new object[] {"Dependency20", new DependencyLinkViewmap()});
			addViewmap(new object[] {"Implementation20", new ImplementationLinkViewmap()});
			addViewmap(new object[] {"rc:connector20", new ConnectorLinkViewmap()});
			addViewmap(new object[] {"Generalization20", new GeneralizationLinkViewmap()});
			addViewmap(new object[] {"RequiredInterface20", new RequiredInterfaceLinkViewmap()});
			addViewmap(new object[] {"ProvidedInterface20", new ProvidedInterfaceLinkViewmap()});
			
			addSatelliteViewmap(new object[] {"$inplace_string", "Port20", new PropertySatelliteViewmap("$inplace_string")});
			// Each call runs the viewmap's static getter and passes its list under the same key as
			// the matching addViewmap. For the association, dependency and connector viewmaps, the
			// getter builds that list on its first use.
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, "KernelAssociation20", AssociationLinkViewmap20.getSatelliteViewmapDescriptors());
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, "Dependency20", DependencyLinkViewmap.getSatelliteViewmapDescriptors());
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, "Implementation20", ImplementationLinkViewmap.getSatelliteViewmapDescriptors());
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, "rc:connector20", ConnectorLinkViewmap.getSatelliteViewmapDescriptors());
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, "Generalization20", GeneralizationLinkViewmap.getSatelliteViewmapDescriptors());
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, "RequiredInterface20",
																							RequiredInterfaceLinkViewmap.getSatelliteViewmapDescriptors());
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, "ProvidedInterface20", ProvidedInterfaceLinkViewmap.getSatelliteViewmapDescriptors());
			
			// Only Port20 gets a move tool, using the same key as its viewmap and its
			// "$inplace_string" satellite.
			addToolFactory(new object[] {"Move_Node", "Port20", new PerimeterDragToolFactory()});
			
			// Each view option is registered three times with one identical option string: a
			// setter, a TrueFilter on one link key, and the shared VisibilityHandler. The three
			// calls are tied together only by that string.
			addConfigOptionSetter(new object[]
				{"ViewManag.ShowDependencyLinks", ViewOptionSetter.Instance});
			addFilter(new object[]
				{"Dependency20", new TrueFilter("ViewManag.ShowDependencyLinks")});
			addConfigOptionHandler(new object[]
				{"ViewManag.ShowDependencyLinks", VisibilityHandler.Instance});
						
			addConfigOptionSetter(new object[]
				{"ViewManag.ShowAssociationLinks", ViewOptionSetter.Instance});
			addFilter(new object[]
				{"KernelAssociation20", new TrueFilter("ViewManag.ShowAssociationLinks")});
			addConfigOptionHandler(new object[]
				{"ViewManag.ShowAssociationLinks", VisibilityHandler.Instance});
						
			// The option key spells "Generalisation" with an s, while the link key is
			// "Generalization20". Both strings must stay exactly as written.
			addConfigOptionSetter(new object[]
				{"ViewManag.ShowGeneralisationLinks", ViewOptionSetter.Instance});
			addFilter(new object[]
				{"Generalization20", new TrueFilter("ViewManag.ShowGeneralisationLinks")});
			addConfigOptionHandler(new object[]
				{"ViewManag.ShowGeneralisationLinks", VisibilityHandler.Instance});
						
			addConfigOptionSetter(new object[]
				{"ViewManag.ShowImplementationLinks", ViewOptionSetter.Instance});
			addFilter(new object[]
				{"Implementation20", new TrueFilter("ViewManag.ShowImplementationLinks")});
			addConfigOptionHandler(new object[]
				{"ViewManag.ShowImplementationLinks", VisibilityHandler.Instance});
						
		}
	}
}
