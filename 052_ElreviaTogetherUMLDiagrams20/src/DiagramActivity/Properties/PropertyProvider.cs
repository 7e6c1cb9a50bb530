/*
 * Registers, for the Activity diagram, the property editors, the property factories that turn
 * model attributes into properties, and the lists of property ids that each diagram entity type
 * gets. The constructor does all of the work once. It passes the group to the base provider, adds
 * three editors and the factories, then calls one method per entity family. Each of those methods
 * builds an id array and binds it to one or more entity type names through AddPropertyInfo.
 * Factories and lists are linked only by matching id strings, so an id renamed in one place must
 * be renamed in the other.
 */
using System;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Properties
{
    /// <summary>
    /// Provides the list of properties for each entity on the Activity diagram.
    /// </summary>
    internal class PropertyProvider : PropertyExtensionProvider
    {
        /// <summary>
        /// Registers the property editors, property factories and property lists.
        /// </summary>
        public PropertyProvider(string group)
            : base(group)
        {
            // Editors and factories are added before any list, so every "$property.activity20" id
            // a list names already has a factory in this provider by the time that list is added.
            Editors();
            Factories();
            // From here on, each call adds one id array under one or more entity type names; the
            // calls do not depend on each other's results.
            Activity();
            ActivityPartition();
            ActivityParameterNodeArguments();
            Action();
            InitialActivityFinalFlowFinalJoinForkMergeDecision();
            ControlFlow();
            AnonymousCentralBufferNodeObjectStore();
            InputOutputPin();
            ValuePin();
            ObjectFlow();
            ActivityDiagram();
        }

        /// <summary>
        /// Adds the list of property editors to the provider.
        /// </summary>
        private void Editors()
        {
            // Three editor instances are registered; the factories below refer to editors only by
            // id strings such as "$property.editor.activity20.ordering_editor", not by these
            // objects.
            AddPropertyEditor(new OrderingEditor());
            AddPropertyEditor(new EffectEditor());
            AddPropertyEditor(new ExpansionKindEditor());
        }

        /// <summary>
        /// Adds the list of property factories to the provider.
        /// </summary>
        private void Factories()
        {
            // One resource provider is fetched here and passed to every factory below, which
            // resolves its "Property.*.DisplayName" and "Property.*.Description" keys through it;
            // every factory must therefore be created inside this method.
            IResProvider Res = ResourcesAccess.ResManager.CallerResourceProvider();

            //General Factory
            AddPropertyFactory(new ConditionConstraintPropertyFactory(
                "$property.activity20.precondition",
                "Property.Action.Precondition.DisplayName",
                "Property.Action.Precondition.Description", 
                Res,
                "localPrecondition"));

            // This follows the precondition factory's pattern, with its own id, resource keys and
            // "localPostcondition" as the last argument in place of "localPrecondition".
            AddPropertyFactory(new ConditionConstraintPropertyFactory(
                "$property.activity20.postcondition",
                "Property.Action.Postcondition.DisplayName",
                "Property.Action.Postcondition.Description",
                Res,
                "localPostcondition"));

            // Both language factories read the same "@language" attribute with the OCL language
            // editor; only the final "localPrecondition" or "localPostcondition" argument tells
            // them apart. For example, the Action list names
            // "$property.activity20.precondition.language", which lands on this factory and its
            // "Property.Action.PreconditionLanguage" keys.
            AddPropertyFactory(new ConditionConstraintLanguagePropertyFactory(
                "$property.activity20.precondition.language",
                "@language",
                "$iproperty.common.editor.ocl.language",
                "$property.category.constraints",
                "Property.Action.PreconditionLanguage.DisplayName",
                "Property.Action.PreconditionLanguage.Description", Res,
                "localPrecondition"));

            AddPropertyFactory(new ConditionConstraintLanguagePropertyFactory(
                "$property.activity20.postcondition.language",
                "@language",
                "$iproperty.common.editor.ocl.language",
                "$property.category.constraints",
                "Property.Action.PostconditionLanguage.DisplayName",
                "Property.Action.PostconditionLanguage.Description", Res,
                "localPostcondition"));

            // The fully qualified name pins this and the following entries to the Inspector.Basics
            // PropertyFactory; each takes the id, the attribute, an editor id ("$editor.boolean"
            // here), the category and the two resource keys.
            AddPropertyFactory(new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "$property.activity20.isDimension",
                "@isDimension",
                "$editor.boolean",
                "$property.category.general",
                "Property.IsDimension.DisplayName",
                "Property.IsDimension.Description",
                Res));

            AddPropertyFactory(new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "$property.activity20.isExternal",
                "@isExternal",
                "$editor.boolean",
                "$property.category.general",
                "Property.IsExternal.DisplayName",
                "Property.IsExternal.Description",
                Res));

            AddPropertyFactory(new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "$property.activity20.IsTestedFirst",
                "@isTestedFirst",
                "$editor.boolean",
                "$property.category.general",
                "Property.IsTestedFirst.DisplayName",
                "Property.IsTestedFirst.Description",
                Res));

            // This overload has no editor id argument, unlike the boolean entries around it;
            // upperBound and the flow guard and weight are built the same way.
            AddPropertyFactory(new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "$property.activity20.represents",
                "@represents",
                "$property.category.general",
                "Property.Represents.DisplayName",
                "Property.Represents.Description",
                Res));

            // The plain Action "effect" property edits "@effect" as free text in a textarea; the
            // object-flow effect further down reads the same "@effect" attribute under a different
            // id and editor.
            AddPropertyFactory(new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "$property.activity20.effect",
                "@effect",
                "$editor.textarea",
                "$property.category.general",
                "Property.Effect.DisplayName",
                "Property.Effect.Description",
                Res));

            AddPropertyFactory(new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "$property.activity20.isreadonlyactivity",
                "@isReadOnlyActivity",
                "$editor.boolean",
                "$property.category.general",
                "Property.IsReadOnlyActivity.DisplayName",
                "Property.IsReadOnlyActivity.Description",
                Res));

            AddPropertyFactory(new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "$property.activity20.mustIsolate",
                "@mustIsolate",
                "$editor.boolean",
                "$property.category.general",
                "Property.MustIsolate.DisplayName",
                "Property.MustIsolate.Description",
                Res));

            AddPropertyFactory(new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "$property.activity20.issinglexecution",
                "@isSingleExecution",
                "$editor.boolean",
                "$property.category.general",
                "Property.IsSingleExecution.DisplayName",
                "Property.IsSingleExecution.Description",
                Res));

            // Like represents, the upper bound is registered without an editor id, using the
            // six-argument form.
            AddPropertyFactory(new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "$property.activity20.upperbound",
                "@upperBound",
                "$property.category.general",
                "Property.UpperBound.DisplayName",
                "Property.UpperBound.Description",
                Res));

            // From here the unqualified PropertyFactory name is used, resolved by normal C# lookup
            // through the enclosing and imported namespaces; ordering and expansion kind point at
            // the "$property.editor.activity20" editor ids.
            AddPropertyFactory(new PropertyFactory(
                "$property.activity20.ordering",
                "@ordering",
                "$property.editor.activity20.ordering_editor",
                "$property.category.general",
                "Property.Ordering.DisplayName",
                "Property.Ordering.Description",
                Res));

            AddPropertyFactory(new PropertyFactory(
                "$property.activity20.expansionKind",
                "@expansion_kind",
                "$property.editor.activity20.expansion_kind",
                "$property.category.general",
                "Property.ExpansionKind.DisplayName",
                "Property.ExpansionKind.Description",
                Res));

            // Selection and transformation both use CustomEditorPropertyFactory with
            // ActivityChooser as the editor type, so they share one kind of chooser and differ
            // only in id, attribute and resource keys.
            AddPropertyFactory(new CustomEditorPropertyFactory(
                "$property.activity20.selection",
                "$selection",
                "Property.Selection.DisplayName",
                "Property.Selection.Description",
                Res,
                typeof(ActivityChooser)));

            AddPropertyFactory(new CustomEditorPropertyFactory(
                "$property.activity20.transformation",
                "$transformation",
                "Property.Transformation.DisplayName",
                "Property.Transformation.Description",
                Res,
                typeof(ActivityChooser)));

            // The in-state and value properties pass null explicitly for the editor id while still
            // giving a category, unlike the guard and weight entries below, which use the overload
            // without an editor argument.
            AddPropertyFactory(new PropertyFactory(
                "$property.activity20.instate",
                "$inState",
                null,
                "$property.category.general",
                "Property.InState.DisplayName",
                "Property.InState.Description",
                Res));

            AddPropertyFactory(new PropertyFactory(
                "$property.activity20.value",
                "@value",
                null,
                "$property.category.general",
                "Property.Value.DisplayName",
                "Property.Value.Description",
                Res));

            AddPropertyFactory(new PropertyFactory(
                "$property.activity20.guard",
                "@guard",
                "$property.category.general",
                "Property.Guard.DisplayName",
                "Property.Guard.Description",
                Res));

            AddPropertyFactory(new PropertyFactory(
                "$property.activity20.weight",
                "@weight",
                "$property.category.general",
                "Property.Weight.DisplayName",
                "Property.Weight.Description",
                Res));

            // This second factory over "@effect" uses the custom effect editor id instead of a
            // textarea; ObjectFlow lists this id, whereas Action lists
            // "$property.activity20.effect", so the same attribute is edited differently on flows
            // and on actions.
            AddPropertyFactory(new PropertyFactory(
                "$property.activity20.object_flow_effect",
                "@effect",
                "$property.editor.activity20.effect",
                "$property.category.general",
                "Property.ObjectFlowEffect.DisplayName",
                "Property.ObjectFlowEffect.Description",
                Res));

            AddPropertyFactory(new PropertyFactory(
                "$property.activity20.isMulticast",
                "@isMulticast",
                "$editor.boolean",
                "$property.category.general",
                "Property.IsMulticast.DisplayName",
                "Property.IsMulticast.Description",
                Res));

            AddPropertyFactory(new PropertyFactory(
                "$property.activity20.isMultireceive",
                "@isMultireceive",
                "$editor.boolean",
                "$property.category.general",
                "Property.IsMultireceive.DisplayName",
                "Property.IsMultireceive.Description",
                Res));

            // DisablablePropertyFactory takes no editor or category arguments, only id, attribute,
            // resource keys and the resource provider.
            AddPropertyFactory(new DisablablePropertyFactory(
                "$property.activity20.isReentrant",
                "@isReentrant",
                "Property.IsReentrant.DisplayName",
                "Property.IsReentrant.Description",
                Res));

            AddPropertyFactory(new DisablablePropertyFactory(
                "$property.activity20.isStream",
                "@is_stream",
                "Property.IsStream.DisplayName",
                "Property.IsStream.Description",
                Res));

            // Of the three disablable factories, only the exception one passes the extra trailing
            // true argument.
            AddPropertyFactory(new DisablablePropertyFactory(
                "$property.activity20.isException",
                "@is_exception",
                "Property.IsException.DisplayName",
                "Property.IsException.Description",
                Res, true));

            // The parameter direction editor id comes from the common property set rather than
            // from the activity20 editors registered above.
            AddPropertyFactory(new PropertyFactory(
                "$property.activity20.parameterDirection",
                "@direction",
                "$property.common.parameter_direction_editor",
                "$property.category.general",
                "Property.ParameterDirection.DisplayName",
                "Property.ParameterDirection.Description",
                Res));

            AddPropertyFactory(new PropertyFactory(
                "$property.activity20.body",
                "@activityBody",
                "$editor.textarea",
                "$property.category.general",
                "Property.ActivityBody.DisplayName",
                "Property.ActivityBody.Description",
                Res));

            AddPropertyFactory(new PropertyFactory(
                "$property.activity20.language",
                "@activityLanguage",
                "$editor.textarea",
                "$property.category.general",
                "Property.ActivityLanguage.DisplayName",
                "Property.ActivityLanguage.Description",
                Res));

            // The annotation-view switch is the only factory here built as a DesignPropertyFactory
            // and placed in the design category; the Activity list is the only one that names it.
            AddPropertyFactory(
                new Elrevia.Together.Diagram.Basics.Properties.DesignPropertyFactory(
                    "$property.activity20.annotationView",
                    "$annotation_view",
                    "$editor.boolean",
                    "$property.category.design",
                    "Property.AnnotationView.DisplayName",
                    "Property.AnnotationView.Description",
                    Res));
        }

        /// <summary>
        /// Adds the list of properties for activities on the Activity diagram.
        /// </summary>
        private void Activity()
        {
            // Activity uses the common precondition and postcondition ids and their language ids,
            // not the activity20 ones built in Factories, and it adds annotation view, read-only
            // activity and single execution.
            String[] PROPERTIES = new String[] 
            {
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.qname",
                "$property.common.visibility",
                "$property.common.stereotype",
                "$property.common.description",
                "$property.common.custom_property",
                "$property.common.precondition",
                "$property.common.precondition.language",
                "$property.common.postcondition",
                "$property.common.postcondition.language",
                "$property.activity20.annotationView",
                "$property.activity20.isreadonlyactivity",
                "$property.activity20.issinglexecution"
            };

            // "Activity20" is the entity type name this list is bound to; the string must match
            // the type name used for activities for the list to apply.
            AddPropertyInfo(PROPERTIES, "Activity20");
        }

        /// <summary>
        /// Adds the list of properties for Partition on the Activity
        /// diagram.
        /// </summary>
        private void ActivityPartition()
        {
            // Partitions get no background colour id, unlike most other node lists here, and add
            // the activity20 dimension and external flags.
            String[] PROPERTIES = new String[]
            {
                "$property.common.name",
                "$property.common.foregroundcolor",
                "$property.common.qname",
                "$property.common.visibility",
                "$property.common.stereotype",
                "$property.common.description",
                "$property.common.custom_property",
                "$property.activity20.isDimension",
                "$property.activity20.isExternal"
            };

            AddPropertyInfo(PROPERTIES, "ActivityPartition");
        }

        /// <summary>
        /// Adds the list of properties for parameters that serve as arguments
        /// on the Activity diagram.
        /// </summary>
        private void ActivityParameterNodeArguments()
        {
            // Parameter nodes get only common ids, in the same set as the control and object node
            // lists but with stereotype and description placed before visibility.
            String[] PROPERTIES = new String[] 
	        {
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.qname",
                "$property.common.stereotype",
                "$property.common.description",
                "$property.common.visibility",
                "$property.common.custom_property"
            };

            AddPropertyInfo(PROPERTIES, "ActivityParameterNode20");
        }

        /// <summary>
        /// Adds the list of properties for actions on the Activity diagram.
        /// </summary>
        private void Action()
        {
            // Actions take the activity20 effect, precondition and postcondition ids, each of
            // which Factories builds over the "localPrecondition" or "localPostcondition"
            // constraint.
            String[] PROPERTIES = new String[] 
	        {
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.qname",
                "$property.common.stereotype",
                "$property.common.description",
                "$property.common.custom_property",
                "$property.activity20.effect",
                "$property.activity20.postcondition",
                "$property.activity20.precondition",
                "$property.activity20.precondition.language",
                "$property.activity20.postcondition.language",
                "$property.common.visibility"
            };

            // All four action types are bound to this single array, so an id added or removed here
            // changes the property list of every one of them.
            AddPropertyInfo(PROPERTIES, "Action20");
            AddPropertyInfo(PROPERTIES, "AcceptEventAction20");
            AddPropertyInfo(PROPERTIES, "AcceptTimeEventAction20");
            AddPropertyInfo(PROPERTIES, "SendSignalAction20");
        }

        /// <summary>
        /// Adds the list of properties for Initial/ActivityFinal/FlowFinal/Join/
        /// Fork/Merge/Decision on the Activity diagram.
        /// </summary>
        private void InitialActivityFinalFlowFinalJoinForkMergeDecision()
        {
            // The seven control node types share one list of common ids only.
            String[] PROPERTIES = new String[] 
	        {
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.qname",
                "$property.common.stereotype",
                "$property.common.description",
                "$property.common.visibility",
                "$property.common.custom_property"
            };

            // Seven type names are bound to the same array; adding an id here affects initial,
            // final, join, fork, decision and merge nodes alike.
            AddPropertyInfo(PROPERTIES, "InitialNode20");
            AddPropertyInfo(PROPERTIES, "ActivityFinalNode20");
            AddPropertyInfo(PROPERTIES, "FlowFinalNode20");
            AddPropertyInfo(PROPERTIES, "JoinNode20");
            AddPropertyInfo(PROPERTIES, "ForkNode20");
            AddPropertyInfo(PROPERTIES, "DecisionNode20");
            AddPropertyInfo(PROPERTIES, "MergeNode20");
        }

        /// <summary>
        /// Adds the list of properties for nodes on the Activity diagram.
        /// </summary>
        private void AnonymousCentralBufferNodeObjectStore()
        {
            // The anonymous object node, central buffer node and data store node types share one
            // list of common ids.
            String[] PROPERTIES = new String[] 
	        {
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.qname",
                "$property.common.stereotype",
                "$property.common.description",
                "$property.common.visibility",
                "$property.common.custom_property"
            };

            AddPropertyInfo(PROPERTIES, "AnonymousObjectNode20");
            AddPropertyInfo(PROPERTIES, "CentralBufferNode20");
            AddPropertyInfo(PROPERTIES, "DataStoreNode20");
        }

        /// <summary>
        /// Adds the list of properties for Input/Output number of parameters on the
        /// Activity diagram.
        /// </summary>
        private void InputOutputPin()
        {
            // Pins add "$property.class20.typename", an id from outside the activity20 set; it is
            // not registered by Factories.
            String[] PROPERTIES = new String[] 
	        {
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.qname",
                "$property.common.stereotype",
                "$property.common.description",
                "$property.common.visibility",
                "$property.common.custom_property",
                "$property.class20.typename"
            };

            // Input and output pins receive the same array, so both always show the same
            // properties.
            AddPropertyInfo(PROPERTIES, "InputPin20");
            AddPropertyInfo(PROPERTIES, "OutputPin20");
        }

        /// <summary>
        /// Adds the list of properties for value pins on the
        /// Activity diagram.
        /// </summary>
        private void ValuePin()
        {
            // Value pins repeat the pin list with description after visibility and add the
            // activity20 value property, which Factories registers with a null editor id.
            String[] PROPERTIES = new String[] 
	        {
                "$property.common.name",
                "$property.common.backgroundcolor",
                "$property.common.foregroundcolor",
                "$property.common.qname",
                "$property.common.stereotype",
                "$property.common.visibility",
                "$property.common.description",
                "$property.common.custom_property",
                "$property.class20.typename", 
                "$property.activity20.value"
            };

            AddPropertyInfo(PROPERTIES, "ValuePin20");
        }

        /// <summary>
        /// Adds the list of properties for control flow on the Activity diagram.
        /// </summary>
        private void ControlFlow()
        {
            // Control flows are the first list here with client, supplier and label ids, and they
            // add the activity20 guard and weight properties.
            String[] PROPERTIES = new String[] 
	        {
                "$property.common.name",
                "$property.common.client",
                "$property.common.supplier",
                "$property.common.qname",
                "$property.common.visibility",
                "$property.activity20.guard",
                "$property.common.description",
                "$property.common.stereotype",
                "$property.common.custom_property",
                "$property.common.label",
                "$property.activity20.weight"
	        };

            // Only the "ControlFlow20" type name receives this list.
            AddPropertyInfo(PROPERTIES, "ControlFlow20");
        }

        /// <summary>
        /// Adds the list of properties for object flow on the Activity diagram.
        /// </summary>
        private void ObjectFlow()
        {
            // Object flows repeat the control flow ids in a different order and add the
            // object-flow effect, multicast, multireceive, selection and transformation, the last
            // two edited through ActivityChooser.
            String[] PROPERTIES = new String[] 
	        {
                "$property.common.name",
                "$property.common.client",
                "$property.common.supplier",
                "$property.common.qname",
                "$property.common.visibility",
                "$property.common.stereotype",
                "$property.common.label",
                "$property.common.description",
                "$property.common.custom_property",
                "$property.activity20.guard",
                "$property.activity20.object_flow_effect",
                "$property.activity20.isMulticast",
                "$property.activity20.isMultireceive",
                "$property.activity20.selection",
                "$property.activity20.transformation",
                "$property.activity20.weight"
            };

            // Only the "ObjectFlow20" type name receives this list.
            AddPropertyInfo(PROPERTIES, "ObjectFlow20");
        }

        /// <summary>
        /// Adds the list of properties for the Activity diagram itself.
        /// </summary>
        private void ActivityDiagram()
        {
            // The diagram itself gets alias, package and diagram stereotype ids, and no qualified
            // name or visibility, unlike the element lists.
            String[] PROPERTIES = new String[] 
	        {
                "$property.common.alias",
                "$property.common.name",
                "$property.common.package",
                "$property.common.description",
                "$property.common.custom_property",
                "$property.common.diagram_stereotype",
                "$property.common.foregroundcolor",
                "$property.common.backgroundcolor"
            };

            // The diagram list is added last, after every element list.
            AddPropertyInfo(PROPERTIES, "ActivityDiagram20");
        }
    }
}
