/*
 * Registers the activity diagram's model performers with the extension provider base, each under a
 * category string such as "CProperty", "Create", "Link", "PasteElement", "ReferenceProperty",
 * "ChildReferences" or "PreDelete", plus a property or element key and usually an element type.
 * Many registrations share one performer instance across several keys, so any state such an
 * instance keeps is shared by all of them. Property, create, link and paste performers come first,
 * followed by design properties, reference updaters, child reference lists, pre-delete hooks and
 * node paste handlers.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Paste;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Link;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Properties;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Create;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Update;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Delete;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers
{
	internal class ModelProvider : Elrevia.Together.OpenAPI3.ModuleManager.Basics.ModelExtensionProvider 
	{
		public ModelProvider(string group):base(group)
		{
			// All registrations live in initialize; calling it from the constructor means they are
			// complete before the provider is returned.
			initialize();
		}

		private void initialize()
		{
			// This single instance handles $name for all 22 element types below, from Activity20
			// through SendSignalAction20.
			NotEmptyElementNamePropertyPerformer nameDesignPerformer = new NotEmptyElementNamePropertyPerformer();
            addPerformer("CProperty", "$name", "Activity20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "ActivityPartition", nameDesignPerformer);
			addPerformer("CProperty", "$name", "ActivityParameterNode20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "Action20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "ActivityFinalNode20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "InitialNode20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "JoinNode20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "ForkNode20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "MergeNode20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "DecisionNode20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "FlowFinalNode20", nameDesignPerformer);
            addPerformer("CProperty", "$name", "ControlFlow20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "InputPin20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "OutputPin20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "ValuePin20", nameDesignPerformer);                
			addPerformer("CProperty", "$name", "CentralBufferNode20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "DataStoreNode20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "AnonymousObjectNode20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "ObjectFlow20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "AcceptEventAction20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "AcceptTimeEventAction20", nameDesignPerformer);
			addPerformer("CProperty", "$name", "SendSignalAction20", nameDesignPerformer);

		    // Only @isDimension and @isExternal are tied to ActivityPartition here; the next four
		    // calls pass no element type and use the shorter addPerformer overload.
		    addPerformer("CProperty", "@isDimension", "ActivityPartition", new Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Properties.DimensionPropertyPerformer());
			addPerformer("CProperty", "@isExternal", "ActivityPartition", new BooleanPropertyPerformer("@isExternal"));
			// Each BooleanPropertyPerformer gets the same name it is registered under, so the key
			// string and the constructor argument must be changed together when renaming.
			addPerformer("CProperty", "@isReadOnlyActivity", new BooleanPropertyPerformer("@isReadOnlyActivity"));
			addPerformer("CProperty", "@mustIsolate", new BooleanPropertyPerformer("@mustIsolate"));
			addPerformer("CProperty", "@isSingleExecution", new BooleanPropertyPerformer("@isSingleExecution"));
			addPerformer("CProperty", "@ordering", new OrderingPropertyPerformer());
			// The two MulticastPropertyPerformer instances follow the same rule: their constructor
			// argument equals the ObjectFlow20 property key.
			addPerformer("CProperty", "@isMulticast", "ObjectFlow20", new MulticastPropertyPerformer("@isMulticast"));
			addPerformer("CProperty", "@isMultireceive", "ObjectFlow20", new MulticastPropertyPerformer("@isMultireceive"));
			addPerformer("CProperty", "@effect", "ObjectFlow20", new EffectPropertyPerformer());
			// LinkedPropertyPerformer maps a property to a link kind: $transformation to
			// TransformationBehaviorLink, $selection to SelectionBehaviorLink, and @partitions on
			// ActivityPartition to containedNode; all three pass null and false as the last two
			// arguments.
			addPerformer("CProperty", "$transformation", "ObjectFlow20", new LinkedPropertyPerformer("TransformationBehaviorLink", "$transformation", null, false));
			addPerformer("CProperty", "$selection", "ObjectFlow20", new LinkedPropertyPerformer("SelectionBehaviorLink", "$selection", null, false));
			addPerformer("CProperty", "@partitions", "ActivityPartition", new LinkedPropertyPerformer("containedNode", "@partitions", null, false));

			// create
			ControlNodeCreateActivityEdgePerformer controlNodeCreateActivityEdgePerformer = new ControlNodeCreateActivityEdgePerformer();
			// One ControlNodeCreateActivityEdgePerformer covers the eight combinations of
			// ControlFlow20 or ObjectFlow20 with MergeNode20, DecisionNode20, ForkNode20 and
			// JoinNode20.
			addPerformer("Create", "ControlFlow20", "MergeNode20", controlNodeCreateActivityEdgePerformer);
			addPerformer("Create", "ObjectFlow20", "MergeNode20", controlNodeCreateActivityEdgePerformer);
			addPerformer("Create", "ControlFlow20", "DecisionNode20", controlNodeCreateActivityEdgePerformer);
			addPerformer("Create", "ObjectFlow20", "DecisionNode20", controlNodeCreateActivityEdgePerformer);
			addPerformer("Create", "ControlFlow20", "ForkNode20", controlNodeCreateActivityEdgePerformer);
			addPerformer("Create", "ObjectFlow20", "ForkNode20", controlNodeCreateActivityEdgePerformer);
			addPerformer("Create", "ControlFlow20", "JoinNode20", controlNodeCreateActivityEdgePerformer);
			addPerformer("Create", "ObjectFlow20", "JoinNode20", controlNodeCreateActivityEdgePerformer);

			// Create at node
			addPerformer("Create", "ControlFlow20", null, null, "MergeNode20", controlNodeCreateActivityEdgePerformer);
			addPerformer("Create", "ObjectFlow20", null, null, "MergeNode20", controlNodeCreateActivityEdgePerformer);
			addPerformer("Create", "ControlFlow20", null, null, "DecisionNode20", controlNodeCreateActivityEdgePerformer);
			addPerformer("Create", "ObjectFlow20", null, null, "DecisionNode20", controlNodeCreateActivityEdgePerformer);
			addPerformer("Create", "ControlFlow20", null, null, "ForkNode20", controlNodeCreateActivityEdgePerformer);
			addPerformer("Create", "ObjectFlow20", null, null, "ForkNode20", controlNodeCreateActivityEdgePerformer);
            addPerformer("Create", "ControlFlow20", null, null, "JoinNode20", controlNodeCreateActivityEdgePerformer);
            addPerformer("Create", "ObjectFlow20", null, null, "JoinNode20", controlNodeCreateActivityEdgePerformer);

			// Activity20 and Action20 each get their own CreateInternalConstraintPerformer;
			// InternalConstraintParentReferenceUpdater instances are registered for these types
			// further down.
			addPerformer("Create", "Constraint", "Activity20", new CreateInternalConstraintPerformer());
			addPerformer("Create", "Constraint", "Action20", new CreateInternalConstraintPerformer());


			// link
			AcivityEdgeLinkPerformer activityEdgeLinkPerformer = new AcivityEdgeLinkPerformer();
			// A single AcivityEdgeLinkPerformer serves both flow kinds, just as the create and
			// paste registrations share one performer for these two types.
			addPerformer("Link", "ObjectFlow20", activityEdgeLinkPerformer);
			addPerformer("Link", "ControlFlow20", activityEdgeLinkPerformer);

			// paste
			ActivityEdgePastePerformer activityEdgePastePerformer = new ActivityEdgePastePerformer();
			// ActivityEdgePastePerformer permits a move only when base.CanMove passes and
			// ControlNodeUtils.ValidateActivityEdge accepts the target container, the edge's
			// destination and the edge.
			addPerformer("PasteElement", "ObjectFlow20", activityEdgePastePerformer);
			addPerformer("PasteElement", "ControlFlow20", activityEdgePastePerformer);

            //design properties

			ColorPropertyPerformer blackColorProperty =
				new ColorPropertyPerformer("background_color", System.Drawing.Color.Black);

			// One ColorPropertyPerformer set to Color.Black is shared by InitialNode20, ForkNode20
			// and JoinNode20 for background_color.
			addPerformer("ReferenceProperty", "background_color", "InitialNode20", blackColorProperty);
			addPerformer("ReferenceProperty", "background_color", "ForkNode20", blackColorProperty);
			addPerformer("ReferenceProperty", "background_color", "JoinNode20", blackColorProperty);

			addPerformer("ReferenceProperty", "$orientation", "ActivityPartition", 
				new Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Properties.OrientationPropertyPerformer());
			// As with the boolean performers above, the $annotation_view key and the constructor
			// argument must match.
			addPerformer("ReferenceProperty", "$annotation_view", "Activity20", new BooleanPropertyPerformer("$annotation_view"));

			// update
			addNodeReferenceUpdater("Activity20", new InternalConstraintParentReferenceUpdater());
			// Activity20, ActivityPartition and Action20 each get a separate
			// InternalConstraintParentReferenceUpdater instance.
			addNodeReferenceUpdater("ActivityPartition", new InternalConstraintParentReferenceUpdater());
			addNodeReferenceUpdater("Action20", new InternalConstraintParentReferenceUpdater());

			// child properties
			// link
            addPerformer("ReferenceProperty", "@label", "ControlFlow20", DelegatingToEntityPropertyPerformer.Instance);
            addPerformer("ReferenceProperty", "@guard", "ControlFlow20", DelegatingToEntityPropertyPerformer.Instance);
            addPerformer("ReferenceProperty", "@weight", "ControlFlow20", DelegatingToEntityPropertyPerformer.Instance);

            // The names listed here must match the ReferenceProperty registrations just above for
            // the same type; a name left out of either place is not wired in both.
            addPerformer("ChildReferences", "ControlFlow20", new ChildPropertyReferencesPerformer("@label", "@guard", "@weight"));

			addPerformer("ReferenceProperty", "@label", "ObjectFlow20", DelegatingToEntityPropertyPerformer.Instance);
            addPerformer("ReferenceProperty", "@guard", "ObjectFlow20", DelegatingToEntityPropertyPerformer.Instance);
            addPerformer("ReferenceProperty", "@weight", "ObjectFlow20", DelegatingToEntityPropertyPerformer.Instance);
			// @effect on ObjectFlow20 uses its own ObjectFlowLinkEffectPropertyPerformer rather
			// than the delegating singleton, while "CProperty" @effect above uses
			// EffectPropertyPerformer.
			addPerformer("ReferenceProperty", "@effect", "ObjectFlow20", new ObjectFlowLinkEffectPropertyPerformer());

			// This list has four names because @effect exists only for ObjectFlow20; the
			// ControlFlow20 list stops at three.
			addPerformer("ChildReferences", "ObjectFlow20", new ChildPropertyReferencesPerformer("@label", "@guard", "@weight", "@effect"));
           

			// Nodes

            // merge
			addPerformer("ReferenceProperty", "$name", "MergeNode20", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ChildReferences", "MergeNode20", new ChildPropertyReferencesPerformer("$name"));
			
			// decision
			addPerformer("ReferenceProperty", "$name", "DecisionNode20", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ChildReferences", "DecisionNode20", new ChildPropertyReferencesPerformer("$name"));

			// timeout
			addPerformer("ReferenceProperty", "$name", "AcceptTimeEventAction20", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ChildReferences", "AcceptTimeEventAction20", new ChildPropertyReferencesPerformer("$name"));

			// pins

			addPerformer("ReferenceProperty", "$name", "InputPin20", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ChildReferences", "InputPin20", new ChildPropertyReferencesPerformer("$name"));
			
			addPerformer("ReferenceProperty", "$name", "OutputPin20", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ChildReferences", "OutputPin20", new ChildPropertyReferencesPerformer("$name"));
			
			addPerformer("ReferenceProperty", "$name", "ValuePin20", DelegatingToEntityPropertyPerformer.Instance);
            addPerformer("ChildReferences", "ValuePin20", new ChildPropertyReferencesPerformer("$name"));

            // PreDelete registrations pass null as the second key; Activity20 and
            // ActivityPartition each receive their own ActivityChildPreDeletePerformer.
            addPerformer("PreDelete", null, "Activity20", new ActivityChildPreDeletePerformer());
            addPerformer("PreDelete", null, "ActivityPartition", new ActivityChildPreDeletePerformer());

			// Partitions use PartitionPastePerformer, not the shared child paste performer
			// registered below.
			addPerformer("PasteElement", "ActivityPartition", new PartitionPastePerformer());

			// child nodes
			ActivityChildPastePerformer childPasteProvider = new ActivityChildPastePerformer();
			addPerformer("PasteElement", "Action20", childPasteProvider);
			addPerformer("PasteElement", "InitialNode20", childPasteProvider);
			addPerformer("PasteElement", "DecisionNode20", childPasteProvider);
			addPerformer("PasteElement", "MergeNode20", childPasteProvider);
			addPerformer("PasteElement", "ForkNode20", childPasteProvider);
			addPerformer("PasteElement", "JoinNode20", childPasteProvider);
			addPerformer("PasteElement", "CentralBufferNode20", childPasteProvider);
			addPerformer("PasteElement", "AnonymousObjectNode20", childPasteProvider);
			addPerformer("PasteElement", "AcceptEventAction20", childPasteProvider);
			addPerformer("PasteElement", "AcceptTimeEventAction20", childPasteProvider);
        }
	}
}
