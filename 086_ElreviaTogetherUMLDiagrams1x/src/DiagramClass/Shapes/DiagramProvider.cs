/*
 * Registers the class diagram's extensions when the provider is built. It adds viewmaps that
 * create shapes for each design element type, satellite viewmaps for names and association ends,
 * route tool factories for association-class connectors, and view options. Each visibility option
 * is wired as a ViewOptionSetter, one or more filters keyed by model element type, and
 * VisibilityHandler. The last option, which ClassShape reads when it fills its extends and
 * implements boxes, is a plain boolean with a diagram-refresh handler instead.
 */
using System;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Tool;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{

   internal class DiagramProvider: DiagramExtensionProvider
   {
      public DiagramProvider(string group)
         :base(group)
      {
         init();
      }

      private void init()
      {
         // Each registration passes an object array that pairs a key string with its handler
         // object. Viewmaps are keyed by "rc:" type names, filters by "mt:" names and tool
         // factories by "mf:" names, exactly as written.
         this.addViewmap(new object[] {"rc:Design Class Diagram", new DiagramViewmap()});

         this.addViewmap(new object[] {"rc:design:Attribute", new DesignAttributeViewmap()});
         // Classes and association classes both use ClassViewmap, so both get the full compartment
         // layout.
         this.addViewmap(new object[] {"rc:design:Class", new ClassViewmap()});
         this.addViewmap(new object[] {"rc:design:Interface", new InterfaceViewmap()});
         this.addViewmap(new object[] {"rc:design:Operation", new DesignOperationViewmap()});
         // Operations and constructors share the DesignOperationViewmap type, each with its own
         // instance.
         this.addViewmap(new object[] {"rc:design:Constructor", new DesignOperationViewmap()});
         this.addViewmap(new object[] {"rc:design:Namespace", new PackageViewmap()});
         this.addViewmap(new object[] {"rc:design:AssociationClassLinkAspect", new AssociationClassLinkAspectViewmap()});
         this.addViewmap(new object[] {"rc:design:AssociationClass", new ClassViewmap()});
         this.addViewmap(new object[] {"rc:design:association_end", new AssociationEndLinkViewmap()});
         // The connector between an association class and its link is drawn with the note-link
         // viewmap.
         this.addViewmap(new Object[] {"rc:design:AssociationClassConnectorAspect", new NoteLinkViewmap()});

         // Satellite entries put the property key "$name" before the element type, labelling
         // association-class links and interfaces by name. Association ends take their satellite
         // descriptors from AssociationEndLinkViewmap.
         this.addSatelliteViewmap(new object[] {"$name", "rc:design:AssociationClassLinkAspect", new AssociationClassNameSatelliteViewmap("$name")});
         ViewmapRegistrationUtil.addSatelliteViewmaps(this, "rc:design:association_end", AssociationEndLinkViewmap.getSatelliteViewmapDescriptors());
         this.addSatelliteViewmap(new object[] {"$name", "rc:design:Interface", new InterfaceNameSatelliteViewmap("$name")});

         // The source and destination route tools for the connector use the same factory type.
         this.addToolFactory(new object[] {"Route_Link_Source", "mf:AssociationClassConnectorAspect", new AssociationClassConnectorLinkRouteToolFactory()});
         this.addToolFactory(new object[] {"Route_Link_Dest", "mf:AssociationClassConnectorAspect", new AssociationClassConnectorLinkRouteToolFactory()});

         this.addConfigOptionSetter(new object[] {"ViewManag.ShowClasses", ViewOptionSetter.Instance});
         // ShowClasses applies to top-level classifiers only; nested classes and interfaces are
         // filtered by ShowMembers below.
         this.addFilter(new object[] {"mt:design:Class", new TopClassifierFilter("ViewManag.ShowClasses")});
         this.addFilter(new object[] {"mt:design:AssociationClass", new TopClassifierFilter("ViewManag.ShowClasses")});
         this.addFilter(new object[] {"mt:design:AssociationClassLinkAspect", new TopClassifierFilter("ViewManag.ShowClasses")});
         this.addConfigOptionHandler(new object[] {"ViewManag.ShowClasses", VisibilityHandler.Instance});

         // Mirrors ShowClasses for the same three element types, but registers non-public filters.
         this.addConfigOptionSetter(new object[] {"ViewManag.ShowNonPublicClasses", ViewOptionSetter.Instance});
         this.addFilter(new object[] {"mt:design:Class", new NonPublicTopClassifierFilter("ViewManag.ShowNonPublicClasses")});
         this.addFilter(new object[] {"mt:design:AssociationClass", new NonPublicTopClassifierFilter("ViewManag.ShowNonPublicClasses")});
         this.addFilter(new object[] {"mt:design:AssociationClassLinkAspect", new NonPublicTopClassifierFilter("ViewManag.ShowNonPublicClasses")});
         this.addConfigOptionHandler(new object[] {"ViewManag.ShowNonPublicClasses", VisibilityHandler.Instance});

         this.addConfigOptionSetter(new object[] {"ViewManag.ShowInterfaces", ViewOptionSetter.Instance});
         this.addFilter(new object[] {"mt:design:Interface", new TopClassifierFilter("ViewManag.ShowInterfaces")});
         this.addConfigOptionHandler(new object[] {"ViewManag.ShowInterfaces", VisibilityHandler.Instance});

         this.addConfigOptionSetter(new object[] {"ViewManag.ShowAttributes", ViewOptionSetter.Instance});
         // Attributes are filtered by both ShowAttributes and ShowMembers, just as operations are
         // filtered by ShowOperations and ShowMembers.
         this.addFilter(new object[] {"mt:design:Attribute", new TrueFilter("ViewManag.ShowAttributes")});
         this.addConfigOptionHandler(new object[] {"ViewManag.ShowAttributes", VisibilityHandler.Instance});

         this.addConfigOptionSetter(new object[] {"ViewManag.ShowOperations", ViewOptionSetter.Instance});
         this.addFilter(new object[] {"mt:design:Operation", new TrueFilter("ViewManag.ShowOperations")});
         this.addConfigOptionHandler(new object[] {"ViewManag.ShowOperations", VisibilityHandler.Instance});

         this.addConfigOptionSetter(new object[] {"ViewManag.ShowPackages", ViewOptionSetter.Instance});
         this.addFilter(new object[] {"mt:design:Namespace", new TrueFilter("ViewManag.ShowPackages")});
         this.addConfigOptionHandler(new object[] {"ViewManag.ShowPackages", VisibilityHandler.Instance});

         this.addConfigOptionSetter(new object[] {"ViewManag.ShowMembers", ViewOptionSetter.Instance});
         this.addFilter(new object[] {"mt:design:Attribute", new TrueFilter("ViewManag.ShowMembers")});
         this.addFilter(new object[] {"mt:design:Operation", new TrueFilter("ViewManag.ShowMembers")});
         // ShowMembers also covers nested classifiers through inner-classifier filters, alongside
         // attributes and operations.
         this.addFilter(new object[] {"mt:design:Class", new InnerClassifierFilter("ViewManag.ShowMembers")});
         this.addFilter(new object[] {"mt:design:AssociationClass", new InnerClassifierFilter("ViewManag.ShowMembers")});
         this.addFilter(new object[] {"mt:design:Interface", new InnerClassifierFilter("ViewManag.ShowMembers")});
         this.addConfigOptionHandler(new object[] {"ViewManag.ShowMembers", VisibilityHandler.Instance});

         this.addConfigOptionSetter(new object[] {"ViewManag.ShowNonPublicMembers", ViewOptionSetter.Instance});
         this.addFilter(new object[] {"mt:design:Attribute", new NonPublicFilter("ViewManag.ShowNonPublicMembers")});
         this.addFilter(new object[] {"mt:design:Operation", new NonPublicFilter("ViewManag.ShowNonPublicMembers")});
         this.addFilter(new object[] {"mt:design:Class", new NonPublicInnerClassifierFilter("ViewManag.ShowNonPublicMembers")});
         this.addFilter(new object[] {"mt:design:AssociationClass", new NonPublicInnerClassifierFilter("ViewManag.ShowNonPublicMembers")});
         this.addFilter(new object[] {"mt:design:Interface", new NonPublicInnerClassifierFilter("ViewManag.ShowNonPublicMembers")});
         this.addConfigOptionHandler(new object[] {"ViewManag.ShowNonPublicMembers", VisibilityHandler.Instance});

         // Uses BooleanOptionSetter and RefreshDiagramHandler rather than the visibility pair.
         // ClassShape.doSpecificUpdate reads this option to fill or empty its extends and
         // implements boxes.
         this.addConfigOptionSetter(new object[] {"UML.ShowReferencedClassNames", BooleanOptionSetter.Instance});
         this.addConfigOptionHandler(new object[] {"UML.ShowReferencedClassNames", RefreshDiagramHandler.Instance});
      }
   }

}
