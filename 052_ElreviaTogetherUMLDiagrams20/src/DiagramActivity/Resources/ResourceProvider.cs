/*
 * Registers the icon images and metaclass display strings for an activity diagram and for each
 * node, pin, flow and action kind it can contain. The constructor hands the group and this
 * assembly to the base provider, then makes a fixed run of addImageResource and addStringResource
 * calls. Each call passes a three-item array: the resource kind, the metaclass key, and the
 * resource name or text. No state beyond what the base class keeps is added here.
 */
using System;
using System.Reflection;

using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Resources
{
    /// <summary>
    /// Adds no members of its own. Everything it provides comes from the registrations made in the
    /// constructor and held by the base provider.
    /// </summary>
    class ResourceProvider : ResourceExtensionProvider
    {
        /// <summary>
        /// The group string goes straight to the base class. The assembly passed is the one that
        /// contains this class, so the base provider is tied to this assembly rather than to the
        /// caller's.
        /// </summary>
        public ResourceProvider(String group)
            : base(group, Assembly.GetExecutingAssembly())
        {
            // The diagram key is the only one registered with a TransparentLarge image. Every
            // element key below gets just a GreenSmall image, a TransparentSmall image and one
            // MetaclassName string.
            this.addImageResource(new Object[] { "TransparentLarge", "ActivityDiagram20", "activity_diagram20_32" });
            this.addImageResource(new Object[] { "GreenSmall", "ActivityDiagram20", "activity_diagram20_16" });
            this.addImageResource(new Object[] { "TransparentSmall", "ActivityDiagram20", "tran_activity_diagram20_16" });
            // Each array is ordered kind, metaclass key, value. For a MetaclassName entry the
            // value is this literal string as written, not a reference to a field, and the base
            // class decides how it is used.
            this.addStringResource(new Object[] { "MetaclassName", "ActivityDiagram20", "RegistrationClass.DIAGRAM_ACTIVITY_20" });

            //Activity
            this.addImageResource(new Object[] {"GreenSmall", "Activity20", "tb_activity_20"});
            // The metaclass key is what pairs the images with the string. For example, key
            // Activity20 ends up with GreenSmall tb_activity_20, TransparentSmall tran_activity_20
            // and MetaclassName RegistrationClass.ACTIVITY_20.
            this.addImageResource(new Object[] {"TransparentSmall", "Activity20", "tran_activity_20"});
            this.addStringResource(new Object[] {"MetaclassName", "Activity20", "RegistrationClass.ACTIVITY_20"});

            //Action
            this.addImageResource(new Object[] {"GreenSmall", "Action20", "tb_action_20"});
            // For every element key, the tb_ name fills the GreenSmall slot and the tran_ name
            // with the same suffix fills the TransparentSmall slot. The diagram key above uses an
            // unprefixed name for its GreenSmall image instead.
            this.addImageResource(new Object[] {"TransparentSmall", "Action20", "tran_action_20"});
            this.addStringResource(new Object[] {"MetaclassName", "Action20", "RegistrationClass.ACTION_20"});

            //Partition
            this.addImageResource(new Object[] { "GreenSmall", "ActivityPartition", "tb_action_20" });
            // ActivityPartition registers the same two image names as Action20, so the two kinds
            // share icons and differ only in their MetaclassName string. Its key also has no 20
            // suffix, unlike the other element keys.
            this.addImageResource(new Object[] { "TransparentSmall", "ActivityPartition", "tran_action_20" });
            this.addStringResource(new Object[] { "MetaclassName", "ActivityPartition", "RegistrationClass.ACTIVITY_PARTITION_20" });

            //Paramater node
            this.addImageResource(new Object[] { "GreenSmall", "ActivityParameterNode20", "tb_activity_parameter_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "ActivityParameterNode20", "tran_activity_parameter_20" });
            this.addStringResource(new Object[] { "MetaclassName", "ActivityParameterNode20", "RegistrationClass.ACTIVITY_PARAMETER_20" });

            //initial node
            this.addImageResource(new Object[] { "GreenSmall", "InitialNode20", "tb_activity_initial_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "InitialNode20", "tran_activity_initial_20" });
            this.addStringResource(new Object[] { "MetaclassName", "InitialNode20", "RegistrationClass.ACTIVITY_INITIAL_20" });

            //Activity final node
            this.addImageResource(new Object[] { "GreenSmall", "ActivityFinalNode20", "tb_activity_final_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "ActivityFinalNode20", "tran_activity_final_20" });
            this.addStringResource(new Object[] { "MetaclassName", "ActivityFinalNode20", "RegistrationClass.ACTIVITY_FINAL_20" });

            //Decisiosn node
            this.addImageResource(new Object[] { "GreenSmall", "DecisionNode20", "tb_activity_decision_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "DecisionNode20", "tran_activity_decision_20" });
            this.addStringResource(new Object[] { "MetaclassName", "DecisionNode20", "RegistrationClass.ACTIVITY_DESICION_20" });

            //merge node
            this.addImageResource(new Object[] { "GreenSmall", "MergeNode20", "tb_activity_merge_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "MergeNode20", "tran_activity_merge_20" });
            this.addStringResource(new Object[] { "MetaclassName", "MergeNode20", "RegistrationClass.ACTIVITY_MERGE_20" });

            //fork node
            this.addImageResource(new Object[] { "GreenSmall", "ForkNode20", "tb_activity_fork_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "ForkNode20", "tran_activity_fork_20" });
            this.addStringResource(new Object[] { "MetaclassName", "ForkNode20", "RegistrationClass.ACTIVITY_FORK_20" });

            //join node
            this.addImageResource(new Object[] { "GreenSmall", "JoinNode20", "tb_activity_join_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "JoinNode20", "tran_activity_join_20" });
            this.addStringResource(new Object[] { "MetaclassName", "JoinNode20", "RegistrationClass.ACTIVITY_JOIN_20" });

            //flow final node
            this.addImageResource(new Object[] { "GreenSmall", "FlowFinalNode20", "tb_activity_flow_final_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "FlowFinalNode20", "tran_activity_flow_final_20" });
            this.addStringResource(new Object[] { "MetaclassName", "FlowFinalNode20", "RegistrationClass.ACTIVITY_FLOW_FINAL_20" });

            //control flow
            this.addImageResource(new Object[] { "GreenSmall", "ControlFlow20", "tb_link_control_flow_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "ControlFlow20", "tran_link_control_flow_20" });
            this.addStringResource(new Object[] { "MetaclassName", "ControlFlow20", "RegistrationClass.LINK_CONTROL_FLOW_20" });

            //object flow
            this.addImageResource(new Object[] { "GreenSmall", "InputPin20", "tb_input_pin_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "InputPin20", "tran_input_pin_20" });
            this.addStringResource(new Object[] { "MetaclassName", "InputPin20", "RegistrationClass.INPUT_PIN_20" });

            // InputPin20, OutputPin20 and ValuePin20 are the same metaclass strings that the
            // action shapes compare against when deciding whether a child goes into their pin
            // container. These keys must stay in step with those comparisons.
            this.addImageResource(new Object[] { "GreenSmall", "OutputPin20", "tb_output_pin_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "OutputPin20", "tran_output_pin_20" });
            this.addStringResource(new Object[] { "MetaclassName", "OutputPin20", "RegistrationClass.OUTPUT_PIN_20" });

            this.addImageResource(new Object[] { "GreenSmall", "ValuePin20", "tb_value_pin_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "ValuePin20", "tran_value_pin_20" });
            this.addStringResource(new Object[] { "MetaclassName", "ValuePin20", "RegistrationClass.VALUE_PIN_20" });

            // Both link kinds, ControlFlow20 and ObjectFlow20, use tb_link_ and tran_link_ image
            // names, which sets them apart from the node keys.
            this.addImageResource(new Object[] { "GreenSmall", "ObjectFlow20", "tb_link_object_flow_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "ObjectFlow20", "tran_link_object_flow_20" });
            this.addStringResource(new Object[] { "MetaclassName", "ObjectFlow20", "RegistrationClass.LINK_OBJECT_FLOW_20" });

            //datastore node
            this.addImageResource(new Object[] { "GreenSmall", "DataStoreNode20", "tb_datastore_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "DataStoreNode20", "tran_datastore_20" });
            this.addStringResource(new Object[] { "MetaclassName", "DataStoreNode20", "RegistrationClass.DATASTORE_20" });

            // CentralBufferNode20 sits in the datastore block with its own images and string. The
            // keys that follow cover the richer action kinds.
            this.addImageResource(new Object[] { "GreenSmall", "CentralBufferNode20", "tb_central_buffer_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "CentralBufferNode20", "tran_central_buffer_20" });
            this.addStringResource(new Object[] { "MetaclassName", "CentralBufferNode20", "RegistrationClass.CENTRAL_BUFFER_20" });

            //RICH ACTIONS
            //accept event action
            this.addImageResource(new Object[] { "GreenSmall", "AcceptEventAction20", "tb_accept_event_action_20" });
            // Each key in this file is registered exactly once per resource kind. Adding a new
            // element therefore means adding all three calls, because this provider has no
            // fallback for a key that is missing a TransparentSmall image or a MetaclassName
            // string.
            this.addImageResource(new Object[] { "TransparentSmall", "AcceptEventAction20", "tran_accept_event_action_20" });
            this.addStringResource(new Object[] { "MetaclassName", "AcceptEventAction20", "RegistrationClass.ACCEPT_EVENT_ACTION_20" });

            //accept time event action
            this.addImageResource(new Object[] { "GreenSmall", "AcceptTimeEventAction20", "tb_accept_time_event_action_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "AcceptTimeEventAction20", "tran_accept_time_event_action_20" });
            this.addStringResource(new Object[] { "MetaclassName", "AcceptTimeEventAction20", "RegistrationClass.ACCEPT_TIME_EVENT_ACTION_20" });

            //send signal action
            this.addImageResource(new Object[] { "GreenSmall", "SendSignalAction20", "tb_send_signal_action_20" });
            this.addImageResource(new Object[] { "TransparentSmall", "SendSignalAction20", "tran_send_signal_action_20" });
            this.addStringResource(new Object[] { "MetaclassName", "SendSignalAction20", "RegistrationClass.SEND_SIGNAL_ACTION_20" });

            //anonymous object node
            this.addImageResource(new Object[] { "GreenSmall", "AnonymousObjectNode20", "tb_object_node_20" });
            // AnonymousObjectNode20 maps to the generic object node icons and the OBJECT_NODE_20
            // text. It is the last registration the constructor makes.
            this.addImageResource(new Object[] { "TransparentSmall", "AnonymousObjectNode20", "tran_object_node_20" });
            this.addStringResource(new Object[] { "MetaclassName", "AnonymousObjectNode20", "RegistrationClass.OBJECT_NODE_20" });
        }
    }
}
