/*
 * Registers the activity-diagram module with the host's extension manager in three stages.
 * OnPreload hands over icon resources and the nineteen metadata objects that declare each
 * element's allowed children and links. OnLoad adds property performers for names, colors and link
 * labels, the viewmaps that draw elements, and the action and property providers. OnInstall loads
 * the action provider alone. Every stage builds fresh provider objects keyed by the same module id
 * string and passes them to ExtensionManagerAccess.Manager.Load in a single call.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity
{
    using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
    using Elrevia.Together.Diagram.Basics.Diagram.Util;
    using Elrevia.Together.ModelBasics.DesignPerformers;
    using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;
    using Elrevia.Together.OpenAPI3.Extensibility;
    using Elrevia.Together.OpenAPI3.ModuleManager;
    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
    using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
    using Elrevia.Together.UMLDiagrams1x.DiagramActivity.Actions;
    using Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers;
    using Elrevia.Together.UMLDiagrams1x.DiagramActivity.Properties;
    using Elrevia.Together.UMLDiagrams1x.DiagramActivity.Shapes;

    using System.Reflection;

	/// <summary>
	/// Plugin entry point whose overrides are called by the host; it has no fields, so nothing is
	/// carried from one override to the next except what was loaded into the manager.
	/// </summary>
	public class DiagramModule : TogetherPlugin
    {
        /// <summary>
        /// Registers images and element metadata under metaclass names; the performers and viewmaps
        /// added in OnLoad refer to these same names, so a name changed here must change there too.
        /// </summary>
        public override void OnPreload()
        {
            // Images are read from this assembly's resources; each addImageResource call gives a
            // style key, a metaclass name and a resource name, in that order.
            ResourceExtensionProvider resourceExtensionProvider = new ResourceExtensionProvider("Module.Diagram.Activity", Assembly.GetExecutingAssembly());
            // Six metaclasses (Activity Diagram, Activity, Decision, Signal Receipt, Signal
            // Sending, Swimlane) each get all three variants, registered as TransparentLarge,
            // GreenSmall, TransparentSmall.
            resourceExtensionProvider.addImageResource(
                "TransparentLarge", "Activity Diagram", "activity_diagram32");
            resourceExtensionProvider.addImageResource(
                "GreenSmall", "Activity Diagram", "activity_diagram16");
            resourceExtensionProvider.addImageResource(
                "TransparentSmall", "Activity Diagram", "tran_activity_diagram16");

            resourceExtensionProvider.addImageResource(
                "TransparentLarge", "Activity", "activity32");
            resourceExtensionProvider.addImageResource(
                "GreenSmall", "Activity", "tb_activity16");
            resourceExtensionProvider.addImageResource(
                "TransparentSmall", "Activity", "tran_activity16");

            resourceExtensionProvider.addImageResource(
                "TransparentLarge", "Decision", "decision32");
            resourceExtensionProvider.addImageResource(
                "GreenSmall", "Decision", "tb_decision16");
            resourceExtensionProvider.addImageResource(
                "TransparentSmall", "Decision", "tran_decision16");

            resourceExtensionProvider.addImageResource(
                "TransparentLarge", "Signal Receipt", "signal_receipt32");
            resourceExtensionProvider.addImageResource(
                "GreenSmall", "Signal Receipt", "tb_signalreceipt16");
            resourceExtensionProvider.addImageResource(
                "TransparentSmall", "Signal Receipt", "tran_signal_receipt16");

            resourceExtensionProvider.addImageResource(
                "TransparentLarge", "Signal Sending", "signal_send32");
            resourceExtensionProvider.addImageResource(
                "GreenSmall", "Signal Sending", "tb_signalsend16");
            resourceExtensionProvider.addImageResource(
                "TransparentSmall", "Signal Sending", "tran_signal_send16");

            resourceExtensionProvider.addImageResource(
                "TransparentLarge", "Swimlane", "swimlane32");
            resourceExtensionProvider.addImageResource(
                "GreenSmall", "Swimlane", "tb_swimlane16");
            resourceExtensionProvider.addImageResource(
                "TransparentSmall", "Swimlane", "tran_swimlane16");

            // Object Flow gets only the GreenSmall image; no TransparentLarge or TransparentSmall
            // variant is registered for it.
            resourceExtensionProvider.addImageResource(
                "GreenSmall", "Object Flow", "tb_objectflow_link16");

            // One metadata object per element kind, including the diagram itself, the two link
            // kinds (Transition and Object Flow), and the project, package and design-package
            // containers that list which activity elements they may hold.
            ModelExtensionProvider modelExtensionProvider = new ModelExtensionProvider("Module.Diagram.Activity");
            modelExtensionProvider.addMetaData(new DiagramActivityData());
            modelExtensionProvider.addMetaData(new ActivityData());
            modelExtensionProvider.addMetaData(new DecisionData());
            modelExtensionProvider.addMetaData(new SignalReceiptData());
            modelExtensionProvider.addMetaData(new SignalSendingData());
            modelExtensionProvider.addMetaData(new StartData());
            modelExtensionProvider.addMetaData(new EndData());
            modelExtensionProvider.addMetaData(new StateData());
            modelExtensionProvider.addMetaData(new HistoryData());
            modelExtensionProvider.addMetaData(new ForkJoinData());
            modelExtensionProvider.addMetaData(new SwimLaneData());
            modelExtensionProvider.addMetaData(new TransitionLinkData());
            modelExtensionProvider.addMetaData(new ObjectFlowLinkData());
            modelExtensionProvider.addMetaData(new InternalTransitionData());
            modelExtensionProvider.addMetaData(new DeferredEventData());
            modelExtensionProvider.addMetaData(new ObjectData());
            modelExtensionProvider.addMetaData(new ProjectData());
            modelExtensionProvider.addMetaData(new PackageData());
            modelExtensionProvider.addMetaData(new DesignPackageData());

            // Both providers are handed over together in one Load call.
            ExtensionManagerAccess.Manager.Load(
                resourceExtensionProvider,
                modelExtensionProvider);
        }

        /// <summary>
        /// Adds behavior on top of the metadata: property performers, main and satellite viewmaps,
        /// the actions provider and the property provider.
        /// </summary>
        public override void OnLoad()
        {
	        // Same id as the string literals in OnPreload and OnInstall; all three must be changed
	        // together to keep the registrations under one module.
	        const string MODULE_ID = "Module.Diagram.Activity";
            
            ModelExtensionProvider modelExtensionProvider = 
                new ModelExtensionProvider(MODULE_ID);

            // The Swimlane background_color performer is built with FromArgb(200, 200, 200), an
            // opaque gray with each of red, green and blue at 200.
            modelExtensionProvider.addPerformer(
                "ReferenceProperty", 
                "background_color", 
                "Swimlane", 
                new ColorPropertyPerformer("background_color", System.Drawing.Color.FromArgb(200, 200, 200)));


            // This single instance is shared by all six $name registrations below: Activity,
            // Decision, Signal Receipt, Signal Sending, Swimlane and Object Flow.
            PropertyPerformer notEmptyNamePropertyPerformer = new Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers.NotEmptyElementNamePropertyPerformer();

            modelExtensionProvider.addPerformer(
                "CProperty", 
                "$name", 
                "Activity", 
                notEmptyNamePropertyPerformer);

            modelExtensionProvider.addPerformer(
                "CProperty",
                "$name", 
                "Decision", 
                notEmptyNamePropertyPerformer);

            modelExtensionProvider.addPerformer(
                "CProperty",
                "$name", 
                "Signal Receipt", 
                notEmptyNamePropertyPerformer);

            modelExtensionProvider.addPerformer(
                "CProperty", 
                "$name", 
                "Signal Sending", 
                notEmptyNamePropertyPerformer);

            modelExtensionProvider.addPerformer(
                "CProperty", 
                "$name", 
                "Swimlane", 
                notEmptyNamePropertyPerformer);

            modelExtensionProvider.addPerformer(
                "CProperty",
                "$name",
                "Object Flow",
                notEmptyNamePropertyPerformer);


            // For Object Flow, Decision and Synchronization Bar, each property given a
            // ReferenceProperty performer also appears in that metaclass's ChildReferences list,
            // so adding or removing one means updating the other.
            modelExtensionProvider.addPerformer(
                "ReferenceProperty",
                "@label", 
                "Object Flow", 
                DelegatingToEntityPropertyPerformer.Instance);

            // @stereotype uses its own EntityStereotypePropertyPerformer, while @label uses the
            // shared delegating instance.
            modelExtensionProvider.addPerformer(
                "ReferenceProperty", 
                "@stereotype", 
                "Object Flow", 
                new EntityStereotypePropertyPerformer());

            // Lists exactly the two Object Flow properties registered above, @label and
            // @stereotype.
            modelExtensionProvider.addPerformer(
                "ChildReferences",
                "Object Flow",
                new ChildPropertyReferencesPerformer(new string[] {"@label", "@stereotype"}));

            // Decision's $name now has two performers: the CProperty one above and this
            // ReferenceProperty one that delegates to the entity.
            modelExtensionProvider.addPerformer(
                "ReferenceProperty",
                "$name", 
                "Decision", 
                DelegatingToEntityPropertyPerformer.Instance);

            modelExtensionProvider.addPerformer(
                "ChildReferences",
                "Decision",
                new ChildPropertyReferencesPerformer(new string[] { "$name" }));

            // Synchronization Bar appears in this file only in these registrations and its
            // satellite viewmap; it has no image and no main viewmap here.
            modelExtensionProvider.addPerformer(
                "ReferenceProperty", "@syncCondition", "Synchronization Bar",
                DelegatingToEntityPropertyPerformer.Instance);

            modelExtensionProvider.addPerformer(
                "ChildReferences",
                "Synchronization Bar",
                new ChildPropertyReferencesPerformer(new string[] { "@syncCondition" }));


            // 2. Diagram module configuration

            DiagramExtensionProvider activityDiagramProvider = new DiagramExtensionProvider(MODULE_ID);

            
            // Seven main viewmaps are registered; Start, End, State, History and the
            // synchronization node get none in this file.
            activityDiagramProvider.addViewmap("Activity Diagram", new DiagramViewmap());
            activityDiagramProvider.addViewmap("Activity", new ActivityViewmap());
            activityDiagramProvider.addViewmap("Decision", new DecisionViewmap());
            activityDiagramProvider.addViewmap("Signal Receipt", new SignalReceiptViewmap());
            activityDiagramProvider.addViewmap("Signal Sending", new SignalSendingViewmap());
            activityDiagramProvider.addViewmap("Swimlane", new SwimLaneViewmap());
            activityDiagramProvider.addViewmap("Object Flow", new ObjectFlowLinkViewmap());
            // These two satellites show the same properties registered as child references above,
            // $name on Decision and @syncCondition on Synchronization Bar.
            activityDiagramProvider.addSatelliteViewmap("$name", "Decision", new PropertySatelliteViewmap("$name"));
            activityDiagramProvider.addSatelliteViewmap("@syncCondition", "Synchronization Bar", new PropertySatelliteViewmap("@syncCondition"));
            // Object Flow's satellite viewmaps come from descriptors supplied by
            // ObjectFlowLinkViewmap itself rather than being listed here.
            ViewmapRegistrationUtil.addSatelliteViewmaps(activityDiagramProvider,
                                                         "Object Flow",
                                                         ObjectFlowLinkViewmap.getSatelliteViewmapDescriptors());

            // All four providers load in one call; the actions provider is a new instance,
            // separate from the one OnInstall creates.
            ExtensionManagerAccess.Manager.Load(
                modelExtensionProvider,
                new ActivityDiagramActionsExtensionProvider(MODULE_ID),
                new ActivityPropertyProvider(MODULE_ID),
                activityDiagramProvider);

        }

        /// <summary>
        /// Loads only the actions provider, with the module id written as a literal rather than the
        /// OnLoad constant.
        /// </summary>
        public override void OnInstall()
        {
            ExtensionManagerAccess.Manager.Load(
             new ActivityDiagramActionsExtensionProvider("Module.Diagram.Activity"));
        }
    }
}
