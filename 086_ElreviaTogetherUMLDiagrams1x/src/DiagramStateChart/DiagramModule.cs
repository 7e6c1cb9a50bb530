/*
 * Registers the state-chart plugin's extensions with the host's extension manager from three
 * hooks, and every provider carries the same DefinesDG.MODULE_ID. OnPreload builds two providers
 * and loads them together: one holds each shape's images keyed by menu id, and the other holds
 * metadata describing element types, what each may contain and which links each may start. OnLoad
 * builds a second model provider of performers and a diagram provider of viewmaps and view-option
 * toggles. It loads both in one batch with the actions and property providers. OnInstall loads the
 * actions provider on its own.
 */
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Actions;
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Properties;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart
{
	public class DiagramModule : TogetherPlugin
	{
		/// <summary>
		/// Fills two providers and hands both to the extension manager in a single Load call at the
		/// end, so images and metadata are registered as one batch.
		/// </summary>
		public override void OnPreload()
		{
			// Resource names passed below are resolved against the assembly of this object's
			// runtime type under the module id.
			ResourceExtensionProvider resourceProvider = new ResourceExtensionProvider(
				DefinesDG.MODULE_ID,
				this.GetType().Assembly
			);
			// Each node shape gets three images in the same order: large transparent, small
			// turquoise and small transparent. A new shape should follow the same triple so every
			// menu id finds an icon.
			resourceProvider.addImageResource(DefinesDG.MENU_ID_LARGE_TRANSP, DefinesDG.SHAPE_DEFERRED_EVENT, "deferred32");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TURQUOISE, DefinesDG.SHAPE_DEFERRED_EVENT, "tb_deferred16");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TRANSP, DefinesDG.SHAPE_DEFERRED_EVENT, "tran_deferred16");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_LARGE_TRANSP, DefinesDG.SHAPE_INTERNAL_TRANSITION, "internal32");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TURQUOISE, DefinesDG.SHAPE_INTERNAL_TRANSITION, "tb_internal16");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TRANSP, DefinesDG.SHAPE_INTERNAL_TRANSITION, "tran_internal16");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_LARGE_TRANSP, DefinesDG.SHAPE_END_STATE, "end32");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TURQUOISE, DefinesDG.SHAPE_END_STATE, "tb_end16");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TRANSP, DefinesDG.SHAPE_END_STATE, "tran_end16");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_LARGE_TRANSP, DefinesDG.SHAPE_HISTORY, "history32");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TURQUOISE, DefinesDG.SHAPE_HISTORY, "tb_history16");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TRANSP, DefinesDG.SHAPE_HISTORY, "tran_history16");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_LARGE_TRANSP, DefinesDG.SHAPE_START_STATE, "start32");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TURQUOISE, DefinesDG.SHAPE_START_STATE, "tb_start16");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TRANSP, DefinesDG.SHAPE_START_STATE, "tran_start16");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_LARGE_TRANSP, DefinesDG.SHAPE_STATE, "state32");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TURQUOISE, DefinesDG.SHAPE_STATE, "tb_state16");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TRANSP, DefinesDG.SHAPE_STATE, "tran_state16");

			// The diagram type itself gets the same three image variants as the node shapes.
			resourceProvider.addImageResource(DefinesDG.MENU_ID_LARGE_TRANSP, DefinesDG.SHAPE_STATECHART_DIAGRAM, "statechart_diagram32");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TURQUOISE, DefinesDG.SHAPE_STATECHART_DIAGRAM, "statechart_diagram16");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TRANSP, DefinesDG.SHAPE_STATECHART_DIAGRAM, "tran_statechart_diagram16");

			// Sync bars are also keyed by the orientation property's value. Vertical and
			// horizontal bars therefore get separate icon sets, which makes six registrations for
			// this one shape.
			resourceProvider.addImageResource(DefinesDG.MENU_ID_LARGE_TRANSP, DefinesDG.SHAPE_SYNCCHRONIZATION_BAR, new PropertyNameValues(DefinesDG.ORIENTATION_PROPERTY, DefinesDG.ORIENTATION_PROPERTY_VERTICAL), "vfork32");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TURQUOISE, DefinesDG.SHAPE_SYNCCHRONIZATION_BAR, new PropertyNameValues(DefinesDG.ORIENTATION_PROPERTY, DefinesDG.ORIENTATION_PROPERTY_VERTICAL), "tb_vfork16");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TRANSP, DefinesDG.SHAPE_SYNCCHRONIZATION_BAR, new PropertyNameValues(DefinesDG.ORIENTATION_PROPERTY, DefinesDG.ORIENTATION_PROPERTY_VERTICAL), "tran_vfork16");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_LARGE_TRANSP, DefinesDG.SHAPE_SYNCCHRONIZATION_BAR, new PropertyNameValues(DefinesDG.ORIENTATION_PROPERTY, DefinesDG.ORIENTATION_PROPERTY_HORIZONTAL), "hfork32");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TURQUOISE, DefinesDG.SHAPE_SYNCCHRONIZATION_BAR, new PropertyNameValues(DefinesDG.ORIENTATION_PROPERTY, DefinesDG.ORIENTATION_PROPERTY_HORIZONTAL), "tb_hfork16");
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TRANSP, DefinesDG.SHAPE_SYNCCHRONIZATION_BAR, new PropertyNameValues(DefinesDG.ORIENTATION_PROPERTY, DefinesDG.ORIENTATION_PROPERTY_HORIZONTAL), "tran_hfork16");
			// The transition link registers only the small turquoise image; the other two menu ids
			// have no entry for it here.
			resourceProvider.addImageResource(DefinesDG.MENU_ID_SMALL_TURQUOISE, DefinesDG.SHAPE_TRANSITION, "tb_transition_link16");

			//register smds
			ModelExtensionProvider dataProvider = new ModelExtensionProvider(DefinesDG.MODULE_ID);

			//ModelData
			dataProvider.addMetaData(new DiagramStateChartData());
			// The rest of the metadata covers node types, the transition link and the three
			// containers (project, package, design package). The container child lists are what
			// allow state-chart elements to be placed inside them.
			dataProvider.addMetaData(new StartData());
			dataProvider.addMetaData(new StateData());
			dataProvider.addMetaData(new EndData());
			dataProvider.addMetaData(new HistoryData());
			dataProvider.addMetaData(new ForkJoinData());
			dataProvider.addMetaData(new TransitionLinkData());
			dataProvider.addMetaData(new InternalTransitionData());
			dataProvider.addMetaData(new DeferredEventData());
			dataProvider.addMetaData(new ProjectData());
			dataProvider.addMetaData(new PackageData());
			dataProvider.addMetaData(new DesignPackageData());
			//Registeration
			ExtensionManagerAccess.Manager.Load(new IExtensionProvider[] { resourceProvider, dataProvider });
		}

		/// <summary>
		/// Performers, viewmaps and option wiring are collected first; nothing takes effect until
		/// the final Load call hands all four providers over together.
		/// </summary>
		public override void OnLoad()
		{
			// Each performer is keyed by an action kind, then a property or element-type id, then
			// the element type it applies to.
			ModelExtensionProvider perfProvider = new ModelExtensionProvider(DefinesDG.MODULE_ID);
			//--Performers for model operations
			perfProvider.addPerformer(DefinesDG.ACT_CREATE, DefinesDG.MET_HISTORY, DefinesDG.MET_STATE, new StateCreateHistoryPerformer());
			// Start states and sync bars get a background-colour performer whose default comes
			// from DefaultColorsDepot, one default per shape.
			perfProvider.addPerformer(DefinesDG.REFERENCE_PROPERTY, DefinesDG.BACKGROUND_COLOR, DefinesDG.MET_START_STATE, new ColorPropertyPerformer(DefinesDG.BACKGROUND_COLOR, DefaultColorsDepot.StartStateShape.Inside));
			perfProvider.addPerformer(DefinesDG.REFERENCE_PROPERTY, DefinesDG.BACKGROUND_COLOR, DefinesDG.MET_SYNC_BAR, new ColorPropertyPerformer(DefinesDG.BACKGROUND_COLOR, DefaultColorsDepot.SyncBar.Inside));

			// A single instance serves name changes for all eight element types below. Any state
			// it kept would be shared across them.
			PropertyPerformer elementNameProperty = new NotEmptyElementNamePropertyPerformer();
			perfProvider.addPerformer(DefinesDG.CHANGE_PROPERTY, DefinesDG.PROP_NAME_NAME, DefinesDG.MET_STATE, elementNameProperty);
			perfProvider.addPerformer(DefinesDG.CHANGE_PROPERTY, DefinesDG.PROP_NAME_NAME, DefinesDG.MET_START_STATE, elementNameProperty);
			perfProvider.addPerformer(DefinesDG.CHANGE_PROPERTY, DefinesDG.PROP_NAME_NAME, DefinesDG.MET_END, elementNameProperty);
			perfProvider.addPerformer(DefinesDG.CHANGE_PROPERTY, DefinesDG.PROP_NAME_NAME, DefinesDG.MET_SYNC_BAR, elementNameProperty);
			perfProvider.addPerformer(DefinesDG.CHANGE_PROPERTY, DefinesDG.PROP_NAME_NAME, DefinesDG.MET_HISTORY, elementNameProperty);
			perfProvider.addPerformer(DefinesDG.CHANGE_PROPERTY, DefinesDG.PROP_NAME_NAME, DefinesDG.MET_DEFERRED_EVENT, elementNameProperty);
			perfProvider.addPerformer(DefinesDG.CHANGE_PROPERTY, DefinesDG.PROP_NAME_NAME, DefinesDG.MET_INTERNAL_TRANSITION, elementNameProperty);
			perfProvider.addPerformer(DefinesDG.CHANGE_PROPERTY, DefinesDG.PROP_NAME_NAME, DefinesDG.MET_TRANSITION, elementNameProperty);

			// A single instance handles changes to five transition properties: event name, event
			// arguments, action expression, guard condition and send clause.
			RestrictedPropertyPerformer transitionEnabledForEventPerformer = new RestrictedPropertyPerformer();
			perfProvider.addPerformer(DefinesDG.CHANGE_PROPERTY, DefinesDG.PROP_EVENT_NAME, DefinesDG.MET_TRANSITION, transitionEnabledForEventPerformer);
			perfProvider.addPerformer(DefinesDG.CHANGE_PROPERTY, DefinesDG.PROP_EVENT_ARGUMENTS, DefinesDG.MET_TRANSITION, transitionEnabledForEventPerformer);
			perfProvider.addPerformer(DefinesDG.CHANGE_PROPERTY, DefinesDG.PROP_ACTION_EXPRESSION, DefinesDG.MET_TRANSITION, transitionEnabledForEventPerformer);
			perfProvider.addPerformer(DefinesDG.CHANGE_PROPERTY, DefinesDG.PROP_GUARD_CONDITION, DefinesDG.MET_TRANSITION, transitionEnabledForEventPerformer);
			perfProvider.addPerformer(DefinesDG.CHANGE_PROPERTY, DefinesDG.PROP_SEND_CLAUSE, DefinesDG.MET_TRANSITION, transitionEnabledForEventPerformer);
			// Send time, receive time and constraint references on transitions go to the shared
			// DelegatingToEntityPropertyPerformer singleton.
			perfProvider.addPerformer(DefinesDG.REFERENCE_PROPERTY, DefinesDG.PROP_SEND_TIME, DefinesDG.MET_TRANSITION, DelegatingToEntityPropertyPerformer.Instance);
			perfProvider.addPerformer(DefinesDG.REFERENCE_PROPERTY, DefinesDG.PROP_RECEIVE_TIME, DefinesDG.MET_TRANSITION, DelegatingToEntityPropertyPerformer.Instance);
			perfProvider.addPerformer(DefinesDG.REFERENCE_PROPERTY, DefinesDG.PROP_CONSTRAINT, DefinesDG.MET_TRANSITION, DelegatingToEntityPropertyPerformer.Instance);
			perfProvider.addPerformer(DefinesDG.REFERENCE_PROPERTY, DefinesDG.PROP_STEREOTYPE, DefinesDG.MET_TRANSITION, new EntityStereotypePropertyPerformer());
			// The event name has two performers, one for CHANGE_PROPERTY and one for
			// REFERENCE_PROPERTY. Because the action keys differ, this in-place performer does not
			// replace the restricted one above.
			perfProvider.addPerformer(DefinesDG.REFERENCE_PROPERTY, DefinesDG.PROP_EVENT_NAME, DefinesDG.MET_TRANSITION, new TransitionInplacePropertyPerformer());
			// The list names exactly the five properties registered with REFERENCE_PROPERTY on
			// transitions above. Adding or removing one there means editing this array too.
			perfProvider.addPerformer(DefinesDG.CHILD_REFERENCE_PROPERTIES, DefinesDG.MET_TRANSITION, new Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference.ChildPropertyReferencesPerformer(
				new string[]{
					DefinesDG.PROP_SEND_TIME,
					DefinesDG.PROP_RECEIVE_TIME,
					DefinesDG.PROP_CONSTRAINT,
					DefinesDG.PROP_STEREOTYPE,
					DefinesDG.PROP_EVENT_NAME
				}
				)
			);

			//register viewmaps
			DiagramExtensionProvider viewmapProvider = new DiagramExtensionProvider(DefinesDG.MODULE_ID);

			// One viewmap per shape id, using the same ids as the image registrations in
			// OnPreload.
			viewmapProvider.addViewmap(DefinesDG.SHAPE_STATECHART_DIAGRAM, new DiagramViewmap());
			viewmapProvider.addViewmap(DefinesDG.SHAPE_STATE, new StateViewmap());
			viewmapProvider.addViewmap(DefinesDG.SHAPE_START_STATE, new StartViewmap());
			viewmapProvider.addViewmap(DefinesDG.SHAPE_END_STATE, new EndViewmap());
			viewmapProvider.addViewmap(DefinesDG.SHAPE_HISTORY, new HistoryViewmap());
			viewmapProvider.addViewmap(DefinesDG.SHAPE_SYNCCHRONIZATION_BAR, new SyncBarViewmap());
			viewmapProvider.addViewmap(DefinesDG.SHAPE_TRANSITION, new TransitionLinkViewmap());
			viewmapProvider.addViewmap(DefinesDG.SHAPE_INTERNAL_TRANSITION, new InternalTransitionViewmap());
			viewmapProvider.addViewmap(DefinesDG.SHAPE_DEFERRED_EVENT, new DeferredEventViewmap());
            // Transition links also get satellite viewmaps built from the descriptors
            // TransitionLinkViewmap supplies. The satellite names used by the filters below refer
            // to these.
            Elrevia.Together.Diagram.Basics.Diagram.Util.ViewmapRegistrationUtil.addSatelliteViewmaps(viewmapProvider, DefinesDG.SHAPE_TRANSITION, TransitionLinkViewmap.getSatelliteViewmapDescriptors());
            // Each transition label toggle is wired three times under one option id: a setter, a
            // filter on transition shapes pairing the option with a satellite name, and the shared
            // visibility handler. This block does it for send time.
            viewmapProvider.addConfigOptionSetter(DefinesDG.OPT_SWITCH_VIEW_SEND_TIME, ViewOptionSetter.Instance);
            viewmapProvider.addFilter(DefinesDG.SHAPE_TRANSITION, new SatteliteShapeFilter(DefinesDG.OPT_SWITCH_VIEW_SEND_TIME, DefinesDG.SATELLITE_NAME_VIEW_SEND_TIME));
            viewmapProvider.addConfigOptionHandler(DefinesDG.OPT_SWITCH_VIEW_SEND_TIME, VisibilityHandler.Instance);

            // Same three-part wiring for the receive-time satellite.
            viewmapProvider.addConfigOptionSetter(DefinesDG.OPT_SWITCH_VIEW_RECEIVE_TIME, ViewOptionSetter.Instance);
            viewmapProvider.addFilter(DefinesDG.SHAPE_TRANSITION, new SatteliteShapeFilter(DefinesDG.OPT_SWITCH_VIEW_RECEIVE_TIME, DefinesDG.SATELLITE_NAME_VIEW_RECEIVE_TIME));
            viewmapProvider.addConfigOptionHandler(DefinesDG.OPT_SWITCH_VIEW_RECEIVE_TIME, VisibilityHandler.Instance);

			// Same three-part wiring for the event-name satellite.
			viewmapProvider.addConfigOptionSetter(DefinesDG.OPT_SWITCH_VIEW_EVENT_NAME, ViewOptionSetter.Instance);
			viewmapProvider.addFilter(DefinesDG.SHAPE_TRANSITION, new SatteliteShapeFilter(DefinesDG.OPT_SWITCH_VIEW_EVENT_NAME, DefinesDG.SATELLITE_NAME_VIEW_EVENT_NAME));
			viewmapProvider.addConfigOptionHandler(DefinesDG.OPT_SWITCH_VIEW_EVENT_NAME, VisibilityHandler.Instance);

			// Same three-part wiring for the constraint satellite.
			viewmapProvider.addConfigOptionSetter(DefinesDG.OPT_SWITCH_VIEW_CONSTRAINT, ViewOptionSetter.Instance);
			viewmapProvider.addFilter(DefinesDG.SHAPE_TRANSITION, new SatteliteShapeFilter(DefinesDG.OPT_SWITCH_VIEW_CONSTRAINT, DefinesDG.SATELLITE_NAME_VIEW_CONSTRAINT));
			viewmapProvider.addConfigOptionHandler(DefinesDG.OPT_SWITCH_VIEW_CONSTRAINT, VisibilityHandler.Instance);

			
			//register
			ExtensionManagerAccess.Manager.Load(new IExtensionProvider[] { perfProvider, new StateChartDiagramActionsExtensionProvider(DefinesDG.MODULE_ID), new StateChartPropertyProvider(DefinesDG.MODULE_ID), viewmapProvider});
		}

		/// <summary>
		/// Loads a fresh actions provider by itself, separate from the instance OnLoad creates; no
		/// metadata, images or performers are registered here.
		/// </summary>
		public override void OnInstall()
		{
			StateChartDiagramActionsExtensionProvider actionProvider = new StateChartDiagramActionsExtensionProvider(DefinesDG.MODULE_ID);
			ExtensionManagerAccess.Manager.Load(actionProvider);
		}
	}
}
