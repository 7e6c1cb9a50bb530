/*
 * Sets up the property inspector for state chart elements. It registers one editor instance, a set
 * of property factories keyed by ids such as $property.statechart20.kind, and, for each element
 * type key, the ordered list of property ids to show. The constructor performs every registration.
 * Each statechart20 id that the lists name is defined by a factory added in registerRoleFactories.
 * Several factories delegate editing to editor types such as BehaviorChooser and ExitEditor. The
 * specification id comes from StateMachineSpecificationPropertyFactory.
 */
using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Properties{//class PropertyProvider


    using Elrevia.Together.OpenAPI3.Inspector;
    using Elrevia.Together.OpenAPI3.Inspector.Basics;
    using Elrevia.Together.OpenAPI3.Resources;
    using Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories;
    using Elrevia.Together.UMLDiagrams20.DiagramCommon.Properties;


    internal class PropertyProvider : PropertyExtensionProvider { 

        /// <summary>
        /// Editors and factories are added before any property list, so each statechart20 id a list
        /// names already has its factory registered. The list calls that follow each use a
        /// different type key: StateMachine, Region20, State20, TransitionLink20,
        /// InternalTransition20, FinalState20, StateDiagram20, ten pseudostates and two cpreference
        /// points.
        /// </summary>
        public PropertyProvider(String group) : base(group) {
            this.registerRoleEditors();
            this.registerRoleFactories();
            this.registerStateProperties();
            this.registerGeneralProperties();
            this.registerRegionProperties();
            this.registerConnectionPointStateProperties();
            this.registerFinalStateProperties();
            this.registerTransitionProperties();
            this.registerInternalTransitionProperties();
            this.registerStateDiagramProperties();
            this.registerEntryPointProperties();
            this.registerExitPointProperties();
        }//constructor
 
        /// <summary>
        /// TransitionKindEditor is the only editor added as an instance. The other custom editors
        /// are passed as types through CustomEditorPropertyFactory.
        /// </summary>
        private void registerRoleEditors() {
            this.AddPropertyEditor(new TransitionKindEditor());
        }//registerRoleEditors

        private void registerRoleFactories() {
            // One resource provider is fetched here and passed to every factory. All the
            // display-name and description keys below, such as Property.Kind.DisplayName, resolve
            // through that same provider.
            IResProvider rp = ResourcesAccess.ResManager.CallerResourceProvider();

            // Each PropertyFactory receives an id, a source string, optionally an editor id plus
            // attribute flags, a category, and resource keys for its name and description. Every
            // factory that passes flags here uses the same value, (PropertyAttributes)4.
            this.AddPropertyFactory(new PropertyFactory("$property.statechart20.kind", "@$kind",
                "$property.statechart20.kind_editor" , (PropertyAttributes)4,
                "$property.category.general", "Property.Kind.DisplayName",
                "Property.Kind.Description", rp));
            this.AddPropertyFactory(new PropertyFactory("$property.statechart20.composite", "$isCompositeState",
                "$editor.boolean" , (PropertyAttributes)4,
                "$property.category.general", "Property.State.Composite.DisplayName",
                "Property.State.Composite.Description", rp));
            this.AddPropertyFactory(new PropertyFactory("$property.statechart20.orthogonal", "$isOrthogonalState",
                "$editor.boolean" , (PropertyAttributes)4,
                "$property.category.general", "Property.State.Orthogonal.DisplayName",
                "Property.State.Orthogonal.Description", rp));
            this.AddPropertyFactory(new PropertyFactory("$property.statechart20.simple", "$isSimpleState",
                "$editor.boolean" , (PropertyAttributes)4,
                "$property.category.general", "Property.State.Simple.DisplayName",
                "Property.State.Simple.Description", rp));
            this.AddPropertyFactory(new PropertyFactory("$property.statechart20.submachineState", "$isSubmachineState",
                "$editor.boolean" , (PropertyAttributes)4,
                "$property.category.general", "Property.State.Submachine.DisplayName",
                "Property.State.Submachine.Description", rp));
            // CustomEditorPropertyFactory entries give no category and take the editor as a Type.
            // BehaviorChooser is used here and again for doActivity, entryActivity and
            // exitActivity.
            this.AddPropertyFactory(new CustomEditorPropertyFactory("$property.statechart20.transition_effect", "@__effect", "Property.TransitionEffect.DisplayName",
                "Property.TransitionEffect.Description", rp, typeof(BehaviorChooser)));
            // The trigger factory and the deferrableTrigger factory further down read the same
            // @__trigger source under different ids.
            this.AddPropertyFactory(new PropertyFactory("$property.statechart20.trigger", "@__trigger", 
                "$property.category.general", "Property.Trigger.DisplayName", "Property.Trigger.Description", rp));
            this.AddPropertyFactory(new PropertyFactory("$property.statechart20.transition_kind", "@transitionKind",
                "$property.statechart20.transition_kind_editor" , (PropertyAttributes)4,
                "$property.category.general", "Property.TransitionKind.DisplayName",
                "Property.TransitionKind.Description", rp));
            // The guard factory and its language factory both pass guard as their last argument,
            // so they refer to the same constraint. The state invariant pair below is matched the
            // same way through State Invariant.
            this.AddPropertyFactory(new ConditionConstraintPropertyFactory("$property.statechart20.guard",
                "Property.Guard.DisplayName", "Property.Guard.Description", rp, "guard"));
            this.AddPropertyFactory(new ConditionConstraintLanguagePropertyFactory("$property.statechart20.guard_language",
                "@language", "$iproperty.common.editor.ocl.language", "$property.category.constraints",
                "Property.GuardLanguage.DisplayName", "Property.GuardLanguage.Description", rp, "guard"));
            this.AddPropertyFactory(new CustomEditorPropertyFactory("$property.statechart20.doActivity", "$doActivity", "Property.DoActivity.DisplayName",
                "Property.DoActivity.Description", rp, typeof(BehaviorChooser)));
            
            this.AddPropertyFactory(new CustomEditorPropertyFactory("$property.statechart20.entryActivity", "$entryActivity", "Property.EntryActivity.DisplayName",
                "Property.EntryActivity.Description", rp, typeof(BehaviorChooser)));
            this.AddPropertyFactory(new CustomEditorPropertyFactory("$property.statechart20.exitActivity", "$exitActivity", "Property.ExitActivity.DisplayName",
                "Property.ExitActivity.Description", rp, typeof(BehaviorChooser)));
            this.AddPropertyFactory(new ConditionConstraintPropertyFactory("$property.statechart20.stateInvariant",
                "Property.StateInvariant.DisplayName", "Property.StateInvariant.Description", rp, "State Invariant"));
            this.AddPropertyFactory(new ConditionConstraintLanguagePropertyFactory("$property.statechart20.stateInvariantLanguage",
                "@language", "$iproperty.common.editor.ocl.language", "$property.category.constraints",
                "Property.StateInvariantLanguage.DisplayName", "Property.StateInvariantLanguage.Description", rp, "State Invariant"));
            // The submachine reference is edited with StatemachineChooser, not with the
            // BehaviorChooser used for the behaviors.
            this.AddPropertyFactory(new CustomEditorPropertyFactory("$property.statechart20.submachine", "$Submachine", "Property.SubmachineState.DisplayName",
                "Property.SubmachineState.Description", rp, typeof(StatemachineChooser)));
            this.AddPropertyFactory(new PropertyFactory("$property.statechart20.reentrant", "@isReentrant",
                "$editor.boolean", "$property.category.general", "Property.StateMachine.Reentrant.DisplayName", "Property.StateMachine.Reentrant.Description", rp));
            this.AddPropertyFactory(new PropertyFactory("$property.statechart20.deferrableTrigger", "@__trigger",
                "$property.category.general", "Property.DeferrableTrigger.DisplayName", "Property.DeferrableTrigger.Description", rp));
            this.AddPropertyFactory(new CustomEditorPropertyFactory("$property.statechart20.statemachine_context", "@statemachineContext", "Property.StateMachine.Context.DisplayName",
                "Property.StateMachine.Context.Description", rp, typeof(StatemachineContextEditor)));
            // This factory fixes its own id internally, $property.statechart20.specification,
            // which the StateMachine list names.
            this.AddPropertyFactory(new StateMachineSpecificationPropertyFactory("Property.StateMachine.Specification.DisplayName", "Property.StateMachine.Specification.Description", rp));
            this.AddPropertyFactory(new CustomEditorPropertyFactory("$property.statechart20.statemachine_extends", "$ExtendsText", "Property.Extends.DisplayName",
                "Property.Extends.Description", rp, typeof(StatemachineAncestorEditor)));
            this.AddPropertyFactory(new PropertyFactory("$property.statechart20.parameters", "@parameters", 
                "$property.category.general", "Property.StateMachine.Parameters.DisplayName", "Property.StateMachine.Parameters.Description", rp));
            this.AddPropertyFactory(new CustomEditorPropertyFactory("$property.statechart20.entry", "$Entry", "Property.Entry.DisplayName",
                "Property.Entry.Description", rp, typeof(EntryEditor)));
            // The exit property opens ExitEditor, whose destinations come from the
            // rc:cpreference:exitPoint kind.
            this.AddPropertyFactory(new CustomEditorPropertyFactory("$property.statechart20.exit", "$Exit", "Property.Exit.DisplayName",
                "Property.Exit.Description", rp, typeof(ExitEditor)));
		}//registerRoleFactories
        
        /// <summary>
        /// StateMachine list: common ids come first, and the state machine ids follow at the end
        /// (context, specification, extends, reentrant, parameters).
        /// </summary>
        private void registerGeneralProperties() {
            String[] propertyRef = new String[] {
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.stereotype",
                "$property.common.custom_property",
                "$property.common.postcondition",
                "$property.common.postcondition.language",
                "$property.common.precondition",
                "$property.common.precondition.language",
                "$property.common.qname",
                "$property.common.description",
                "$property.common.visibility",
                "$property.common20.abstract",
                "$property.common20.final",
                "$property.statechart20.statemachine_context",
                "$property.statechart20.specification",
                "$property.statechart20.statemachine_extends",
                "$property.statechart20.reentrant",
                "$property.statechart20.parameters"
            };
            AddPropertyInfo(propertyRef, "StateMachine");
        }//registerGeneralProperties

        /// <summary>
        /// Regions get only the common name, colors, qualified name, custom property, visibility,
        /// description and stereotype.
        /// </summary>
        private void registerRegionProperties() {
            String[] propertyRef = new String[] {
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.qname",
                "$property.common.custom_property",
                "$property.common.visibility",
                "$property.common.description",
                "$property.common.stereotype"
            };
            AddPropertyInfo(propertyRef, "Region20");
        }//registerRegionProperties

        /// <summary>
        /// To the common set, State20 adds the composite, orthogonal, simple and submachineState
        /// flags, the submachine reference, the three behaviors, and the state invariant with its
        /// language.
        /// </summary>
        private void registerStateProperties() {
            String[] propertyRef = new String[] {
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.stereotype",
                "$property.common.custom_property",
                "$property.common.qname",
                "$property.common.description",
                "$property.common.visibility",
                "$property.statechart20.composite",
                "$property.statechart20.orthogonal",
                "$property.statechart20.simple",
                "$property.statechart20.submachineState",
                "$property.statechart20.submachine",
                "$property.statechart20.doActivity",
                "$property.statechart20.entryActivity",
                "$property.statechart20.exitActivity",
                "$property.statechart20.stateInvariant",
                "$property.statechart20.stateInvariantLanguage"
            };
            AddPropertyInfo(propertyRef, "State20");
        }//registerStateProperties

        /// <summary>
        /// Transitions add client and supplier to the common set, plus effect, trigger, guard and
        /// guard language.
        /// </summary>
        private void registerTransitionProperties() {
            String[] propertyRef = new String[] {
                "$property.common.name",
                "$property.common.client",
                "$property.common.supplier",
                "$property.common.stereotype",
                "$property.common.custom_property",
                "$property.common.description",
                "$property.common.qname",
                "$property.common.visibility",
                "$property.statechart20.transition_effect",
                "$property.statechart20.trigger",
                "$property.statechart20.guard",
                "$property.statechart20.guard_language"
            };
            AddPropertyInfo(propertyRef, "TransitionLink20");
        }//registerTransitionProperties

        /// <summary>
        /// Same as the transition list without the colors and client/supplier, keyed to
        /// InternalTransition20.
        /// </summary>
        private void registerInternalTransitionProperties() {
            String[] propertyRef = new String[] {
                "$property.common.name",
                "$property.common.stereotype",
                "$property.common.custom_property",
                "$property.common.description",
                "$property.common.qname",
                "$property.common.visibility",
                "$property.statechart20.transition_effect",
                "$property.statechart20.trigger",
                "$property.statechart20.guard",
                "$property.statechart20.guard_language"
            };
            AddPropertyInfo(propertyRef, "InternalTransition20");
        }//registerInternalTransitionProperties

        /// <summary>
        /// One array is shared by ten pseudostate kinds, so any change here applies to all of them.
        /// Kind is the only statechart20 property they get.
        /// </summary>
        private void registerConnectionPointStateProperties() {
            String[] propertyRef = new String[] {
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.qname",
                "$property.common.custom_property",
                "$property.common.description",
                "$property.common.visibility",
                "$property.common.stereotype",
                "$property.statechart20.kind"
            };

            AddPropertyInfo(propertyRef, "rc:pseudostate:initial");
            AddPropertyInfo(propertyRef, "rc:pseudostate:deephistory");
            AddPropertyInfo(propertyRef, "rc:pseudostate:shallowhistory");
            AddPropertyInfo(propertyRef, "rc:pseudostate:join");
            AddPropertyInfo(propertyRef, "rc:pseudostate:fork");
            AddPropertyInfo(propertyRef, "rc:pseudostate:choice");
            AddPropertyInfo(propertyRef, "rc:pseudostate:junction");
            // These rc:pseudostate entry and exit points use the kind list. The rc:cpreference
            // entry and exit points below get chooser lists instead.
            AddPropertyInfo(propertyRef, "rc:pseudostate:entryPoint");
            AddPropertyInfo(propertyRef, "rc:pseudostate:exitPoint");
            AddPropertyInfo(propertyRef, "rc:pseudostate:terminate");
        
        }//registerConnectionPointStateProperties

        /// <summary>
        /// Uses the common set plus the entry chooser for rc:cpreference:entryPoint. The trailing
        /// comma in the initializer adds no element.
        /// </summary>
        private void registerEntryPointProperties() {
            String[] propertyRef = new String[] {
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.qname",
                "$property.common.custom_property",
                "$property.common.description",
                "$property.common.visibility",
                "$property.common.stereotype",
                "$property.statechart20.entry",
            };
            AddPropertyInfo(propertyRef, "rc:cpreference:entryPoint");
        }//registerEntryPointProperties

        /// <summary>
        /// Matches the entry point list but adds the exit property, which opens ExitEditor.
        /// ExitEditor draws its destinations from this same rc:cpreference:exitPoint key.
        /// </summary>
        private void registerExitPointProperties() {
            String[] propertyRef = new String[] {
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.qname",
                "$property.common.custom_property",
                "$property.common.description",
                "$property.common.visibility",
                "$property.common.stereotype",
                "$property.statechart20.exit",
            };
            AddPropertyInfo(propertyRef, "rc:cpreference:exitPoint");
        }//registerExitPointProperties

        /// <summary>
        /// FinalState20 gets only common properties, with no behaviors and no kind.
        /// </summary>
        private void registerFinalStateProperties() {
            String[] propertyRef = new String[] {
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.qname",
                "$property.common.custom_property",
                "$property.common.stereotype",
                "$property.common.description",
                "$property.common.visibility"
            };
            AddPropertyInfo(propertyRef, "FinalState20");
        }//registerFinalStateProperties

        /// <summary>
        /// Diagram-level list. Alias, package and diagram_stereotype appear here and in no element
        /// list above.
        /// </summary>
        private void registerStateDiagramProperties() {
            String[] propertyRef = new String[] {
                "$property.common.alias",
                "$property.common.name",
                "$property.common.package",
                "$property.common.description",
                "$property.common.custom_property",
                "$property.common.diagram_stereotype",
                "$property.common.foregroundcolor",
                "$property.common.backgroundcolor"
            };
            AddPropertyInfo(propertyRef, "StateDiagram20");
        }//registerStateDiagramProperties

    }//class PropertyProvider
}//namespace
