/*
 * Configures the property inspector for state diagram elements. The constructor first registers
 * property factories. Each factory pairs an inspector key with a model property name, an optional
 * editor key, a category key and two resource keys for the display name and description. It then
 * registers, for each element metaclass, the ordered list of inspector keys to show. Several keys
 * share one model property, so Transition, Internal Transition and Deferred Event edit the same
 * $event_arguments, $guard_condition, $action_expression or $send_clause under different keys.
 * Every key an order list names must match a registered factory key or a common key exactly.
 */
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Properties
{
	public class StateChartPropertyProvider : PropertyExtensionProvider
    {        
        public StateChartPropertyProvider(string group) : base(group)
        {
            // The two steps run in this order, so every statechart key the info lists name is
            // already registered when InitPropertyInfos runs.
            InitPropertyFactories();
            InitPropertyInfos();
        }
        
        ////////////////////////////////////////////////////////////////////////
        // Factory initialization
        ////////////////////////////////////////////////////////////////////////
        private void InitPropertyFactories()
        {
            // One resource provider, fetched once, serves every factory's display-name and
            // description keys.
            IResProvider res = ResManager.CallerResourceProvider();
            // This key is spelled "synchroniztion". The Synchronization Bar order list uses the
            // identical spelling, and the two must stay identical for the entry to appear. Its
            // model property is the only one here that starts with @ rather than $.
            base.AddPropertyFactory(new PropertyFactory(
                "$property.statechart.synchroniztionCondition",
                "@syncCondition",
                "$property.category.general",
                "Property.Statechart.Sync.DisplayName",
                "Property.Statechart.Sync.Description",
                res));
    
            //StateChartPropertyProvider.History (deep)
            base.AddPropertyFactory(new PropertyFactory(
                "$property.statechart.deep",
                "$deep",
                "$editor.boolean",
                "$property.category.general",
                "Property.Statechart.Deep.DisplayName",
                "Property.Statechart.Deep.Description",
                res));
    
            //StateChartPropertyProvider.Transition
            base.AddPropertyFactory(new PropertyFactory(
                "$property.statechart.action_expression",
                "$action_expression",
                "$property.category.general",
                "Property.Statechart.AExpression.DisplayName",
                "Property.Statechart.AExpression.Description",
                res));
    
            //StateChartPropertyProvider.Internal_Transition
            base.AddPropertyFactory(new PropertyFactory(
                "$property.statechart.itran_action_expression",
                "$action_expression",
                "$property.category.general",
                "Property.Statechart.AExpression.DisplayName",
                "Property.Statechart.AExpression.Description",
                res));
    
            // The event-arguments key for Transition. Deferred Event and Internal Transition
            // instead list def_event_args, which reads the same $event_arguments.
            base.AddPropertyFactory(new PropertyFactory(
                "$property.statechart.event_args",
                "$event_arguments",
                "$property.category.general",
                "Property.Statechart.EArg.DisplayName",
                "Property.Statechart.EArg.Description",
                res));
    
            // Transition's event name reads $event_name. The deferred variant below reads $name,
            // which is also what DefferedEventShape and InternalTransitionShape put at the start
            // of their labels.
            base.AddPropertyFactory(new PropertyFactory(
                "$property.statechart.event_name",
                "$event_name",
                "$property.category.general",
                "Property.Statechart.EName.DisplayName",
                "Property.Statechart.EName.Description",
                res));
            
            // Uses the same model property and resource keys as event_args under a separate key,
            // which the Deferred Event and Internal Transition lists use.
            base.AddPropertyFactory(new PropertyFactory(
                "$property.statechart.def_event_args",
                "$event_arguments",
                "$property.category.general",
                "Property.Statechart.EArg.DisplayName",
                "Property.Statechart.EArg.Description",
                res));
            
            // Shows the element's $name with the event-name texts, so on a Deferred Event the name
            // field is presented as the event name.
            base.AddPropertyFactory(new PropertyFactory(
                "$property.statechart.def_event_name",
                "$name",
                "$property.category.general",
                "Property.Statechart.EName.DisplayName",
                "Property.Statechart.EName.Description",
                res));

            // Transition's guard. TransitionInplacePropertyPerformer writes the same
            // $guard_condition when a label is edited in place, so both editors change one value.
            base.AddPropertyFactory(new PropertyFactory(
                "$property.statechart.guard_condition",
                "$guard_condition",
                "$property.category.general",
                "Property.Statechart.Guard.DisplayName",
                "Property.Statechart.Guard.Description",
                res));
            
            // Internal Transition
            base.AddPropertyFactory(new PropertyFactory(
                "$property.statechart.itran_guard_condition",
                "$guard_condition",
                "$property.category.general",
                "Property.Statechart.Guard.DisplayName",
                "Property.Statechart.Guard.Description",
                res));
            
            // The send clause becomes the part after ^ in transition and internal-transition
            // labels.
            base.AddPropertyFactory(new PropertyFactory(
                "$property.statechart.send_clause",
                "$send_clause",
                "$property.category.general",
                "Property.Statechart.SendClause.DisplayName",
                "Property.Statechart.SendClause.Description",
                res));
            
            // The Internal Transition copy of send_clause, with the same property and texts under
            // an itran_ key.
            base.AddPropertyFactory(new PropertyFactory(
                "$property.statechart.itran_send_clause",
                "$send_clause",
                "$property.category.general",
                "Property.Statechart.SendClause.DisplayName",
                "Property.Statechart.SendClause.Description",
                res));

            //StateChartPropertyProvider.Diagram
            base.AddPropertyFactory(new PropertyFactory(
                "$property.statechart.target_class",
                "$target_class",
                "$editor.class.chooser",
                "$property.category.general",
                "Property.Statechart.TargetClass.DisplayName",
                "Property.Statechart.TargetClass.Description",
                res));

            // $condition is the guard a Deferred Event shows in brackets [] in its label. It is a
            // separate property from the $guard_condition that transitions use.
            base.AddPropertyFactory(new PropertyFactory(
                "$property.statechart.condition",
                "$condition",
                "$property.category.general",
                "Property.Statechart.Condition.DisplayName",
                "Property.Statechart.Condition.Description",
                res));
        }
        
        ////////////////////////////////////////////////////////////////////////
        // Property info initialization
        ////////////////////////////////////////////////////////////////////////
        private void InitPropertyInfos()
        {
            ////////////////////////////////////////////////////////
            // Start and End States
            //
            string[] order = new string[] {
                "$property.common.name", 
                "$property.common.foregroundcolor",
                "$property.common.backgroundcolor",
                "$property.common.stereotype",
                "$property.common.custom_property",
                "$property.common.description"};

            // Start State and End State receive the same array object. After this, `order` is
            // pointed at new arrays rather than modified, so these registered lists are not
            // altered by later assignments.
            base.AddPropertyInfo(order, "Start State");
            // The End State entry uses the same order as Start State.
            base.AddPropertyInfo(order, "End State");
            
            ////////////////////////////////////////////////////////
            // State
            //
            order = new string[] {
                "$property.common.name", 
                "$property.common.foregroundcolor",
                "$property.common.backgroundcolor",
                "$property.common.stereotype",
                "$property.common.explanation",
                "$property.common.custom_property",
                "$property.common.description"};
            
            // State differs from Start and End only by the explanation entry placed before custom
            // properties.
            base.AddPropertyInfo(order, "State");
            
            ////////////////////////////////////////////////////////
            // History
            //
            order = new string[] {
                "$property.common.name", 
                "$property.common.foregroundcolor",
                "$property.common.backgroundcolor",
                "$property.common.stereotype",
                "$property.statechart.deep",
                "$property.common.custom_property",
                "$property.common.description"};
            
            // History adds the deep entry, backed by the boolean $deep that HistoryShape reads to
            // choose between H and H*.
            base.AddPropertyInfo(order, "History");
            
            ////////////////////////////////////////////////////////
            // Synchronization
            //
            order = new string[] {
                "$property.common.name", 
                "$property.common.foregroundcolor",
                "$property.common.backgroundcolor",
                "$property.common.stereotype",
                "$property.common.custom_property",
                "$property.statechart.synchroniztionCondition",
                "$property.common.description"};
            
            // The sync condition key here must keep the factory's spelling, or the entry is not
            // found.
            base.AddPropertyInfo(order, "Synchronization Bar");
            
            ////////////////////////////////////////////////////////
            // Transition
            //
            order = new string[] {
                "$property.common.name", 
                "$property.common.client",
                "$property.common.supplier",
                "$property.common.constraint",
                "$property.common.receive_time",
                "$property.common.send_time",
                "$property.common.stereotype",
                "$property.common.custom_property",
                "$property.statechart.action_expression",
                "$property.statechart.event_args",
                "$property.statechart.event_name",
                "$property.statechart.guard_condition",
                "$property.statechart.send_clause",
                "$property.common.description"};
            
            // Transition lists common link entries first, including client, supplier and times.
            // The five notation parts follow in alphabetical key order, not in the label order
            // name(args)[guard]/action^send.
            base.AddPropertyInfo(order, "Transition");
            
            ////////////////////////////////////////////////////////
            // DeferredActionModifier
            //
            order = new string[] {
                "$property.common.stereotype",
                "$property.common.custom_property",
                "$property.statechart.def_event_args",
                "$property.statechart.def_event_name",
                "$property.statechart.condition",
                "$property.common.description"};
            
            // Deferred Event has no common name entry. Its name is edited through def_event_name,
            // which reads $name, and its guard through condition.
            base.AddPropertyInfo(order, "Deferred Event");
            
            ////////////////////////////////////////////////////////
            // IntermitentTransition
            //
            order = new string[] {
                "$property.common.name", 
                "$property.common.stereotype",
                "$property.common.custom_property",
                "$property.statechart.itran_action_expression",
                "$property.statechart.itran_guard_condition",
                "$property.statechart.itran_send_clause",
                "$property.statechart.def_event_args",
                "$property.common.description"};
            // Internal Transition reuses def_event_args for its arguments. It has no statechart
            // event-name key, only the common name entry.
            base.AddPropertyInfo(order, "Internal Transition");
    
    
            ////////////////////////////////////////////////////////
            // Diagram
            //
            order = new string[] {
                "$property.common.alias",
                "$property.common.name", 
                "$property.common.custom_property",
                "$property.common.diagram_stereotype",
                "$property.statechart.target_class",
                "$property.common.description",
                "$property.common.foregroundcolor",
                "$property.common.backgroundcolor"
            };
            // Keyed by the same "State Diagram" string that DiagramStateChartData registers. Only
            // the diagram list starts with alias and includes the class chooser for $target_class.
            base.AddPropertyInfo(order,"State Diagram");
        }
    }
}
