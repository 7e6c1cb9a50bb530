/*
 * Supplies icons and display-name keys for each state chart element key, loading them from the
 * assembly this code lives in. Every element gets a GreenSmall and a TransparentSmall image plus a
 * MetaclassName string, and only the diagram also gets TransparentLarge. Element keys are the same
 * strings DiagramProvider registers viewmaps under, and each of those keys has an entry here.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using System.Reflection;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Resources {
  /// <summary>
  /// Only the constructor is defined, so resources are registered once, when an instance is built.
  /// </summary>
  internal class ResourceProvider : ResourceExtensionProvider {
    /// <summary>
    /// Passing Assembly.GetExecutingAssembly() means the image and string names below are looked up
    /// in this module's assembly.
    /// </summary>
    public ResourceProvider(string group) : base(group, Assembly.GetExecutingAssembly()) {
      //diagram
      addStringResource(
        "MetaclassName",
        "StateDiagram20",
        "RegistrationClass.DIAGRAM_STATECHART_20");
      // Only the diagram key registers a TransparentLarge image; its name ends in _32, where the
      // diagram's small ones end in _16.
      addImageResource(
        "TransparentLarge", 
        "StateDiagram20", 
        "statechart_diagram20_32");
      addImageResource(
        "GreenSmall", 
        "StateDiagram20", 
        "statechart_diagram20_16");
      // The diagram's two small images differ only by the tran_ prefix.
      addImageResource(
        "TransparentSmall", 
        "StateDiagram20", 
        "tran_statechart_diagram20_16");

      //state
      addImageResource(
        "GreenSmall",
        "State20",
        "tb_state_20");
      // From here on, every GreenSmall name starts with tb_ and its TransparentSmall partner
      // starts with tran_.
      addImageResource(
        "TransparentSmall",
        "State20",
        "tran_state_20");
      // Elements of the 2.0 model use RegistrationClass.* string keys, while the rc: pseudostate
      // and reference keys further down use Label.* keys.
      addStringResource(
        "MetaclassName",
        "State20",
        "RegistrationClass.STATE_20");

      //state machine
      addImageResource(
        "GreenSmall",
        "StateMachine",
        "tb_state_machine_20");
      addImageResource(
        "TransparentSmall",
        "StateMachine",
        "tran_state_machine_20");
      // The element key StateMachine carries no 20 suffix, but its string key is
      // RegistrationClass.STATE_MACHINE_20.
      addStringResource(
        "MetaclassName",
        "StateMachine",
        "RegistrationClass.STATE_MACHINE_20");

      //region
      addImageResource(
        "GreenSmall",
        "Region20",
        "tb_region_20");
      addImageResource(
        "TransparentSmall",
        "Region20",
        "tran_region");
      addStringResource(
        "MetaclassName",
        "Region20",
        "RegistrationClass.REGION_20");

      //final
      addImageResource(
        "GreenSmall",
        "FinalState20",
        "tb_final_20");
      addImageResource(
        "TransparentSmall",
        "FinalState20",
        "tran_final_20");
      addStringResource(
        "MetaclassName",
        "FinalState20",
        "RegistrationClass.FINAL_20");

      //internal transition
      addImageResource(
        "GreenSmall",
        "InternalTransition20",
        "tb_internal_trasnition_20");
      addImageResource(
        "TransparentSmall",
        "InternalTransition20",
        "tran_internal_trasnition_20");
      addStringResource(
        "MetaclassName",
        "InternalTransition20",
        "RegistrationClass.INTERNAL_TRANSITION_20");

      //TransitionLink
      addImageResource(
        "GreenSmall",
        "TransitionLink20",
        "tb_transition_link_20");
      addImageResource(
        "TransparentSmall",
        "TransitionLink20",
        "tran_transition_link_20");
      addStringResource(
        "MetaclassName",
        "TransitionLink20",
        "RegistrationClass.LINK_TRANSITION_20");

      //entry point
      addImageResource(
        "GreenSmall",
        "rc:pseudostate:entryPoint",
        "tb_entrypoint_20");
      addImageResource(
        "TransparentSmall",
        "rc:pseudostate:entryPoint",
        "tran_entrypoint_20");
      // Pseudostate entries begin here; each rc:pseudostate:<kind> key must equal a
      // DiagramProvider viewmap key exactly, or no resource is registered under the key that
      // viewmap uses.
      addStringResource(
        "MetaclassName",
        "rc:pseudostate:entryPoint",
        "Label.EntryPoint");

      //initial
      addImageResource(
        "GreenSmall",
        "rc:pseudostate:initial",
        "tb_initial_20");
      addImageResource(
        "TransparentSmall",
        "rc:pseudostate:initial",
        "tran_initial_20");
      addStringResource(
        "MetaclassName",
        "rc:pseudostate:initial",
        "Label.Initial");

      //exit point
      addImageResource(
        "GreenSmall",
        "rc:pseudostate:exitPoint",
        "tb_exitpoint_20");
      addImageResource(
        "TransparentSmall",
        "rc:pseudostate:exitPoint",
        "tran_exitpoint_20");
      addStringResource(
        "MetaclassName",
        "rc:pseudostate:exitPoint",
        "Label.ExitPoint");

      //terminate
      addImageResource(
        "GreenSmall",
        "rc:pseudostate:terminate",
        "tb_terminate_20");
      addImageResource(
        "TransparentSmall",
        "rc:pseudostate:terminate",
        "tran_terminate_20");
      addStringResource(
        "MetaclassName",
        "rc:pseudostate:terminate",
        "Label.Terminate");

      //entry point reference
      addImageResource(
        "GreenSmall",
        "rc:cpreference:entryPoint",
        "tb_reference_to_entry_point_20");
      addImageResource(
        "TransparentSmall",
        "rc:cpreference:entryPoint",
        "tran_reference_to_entry_point_20");
      // Connection point references get their own icons and labels, although DiagramProvider
      // builds them with the same viewmap types as the entry and exit pseudostates.
      addStringResource(
        "MetaclassName",
        "rc:cpreference:entryPoint",
        "Label.EntryPointReference");

      //exit point reference
      addImageResource(
        "GreenSmall",
        "rc:cpreference:exitPoint",
        "tb_reference_to_exit_point_20");
      addImageResource(
        "TransparentSmall",
        "rc:cpreference:exitPoint",
        "tran_reference_to_exit_point_20");
      addStringResource(
        "MetaclassName",
        "rc:cpreference:exitPoint",
        "Label.ExitPointReference");

      //deep history
      addImageResource(
        "GreenSmall",
        "rc:pseudostate:deephistory",
        "tb_deephistory_20");
      addImageResource(
        "TransparentSmall",
        "rc:pseudostate:deephistory",
        "tran_deephistory_20");
      addStringResource(
        "MetaclassName",
        "rc:pseudostate:deephistory",
        "Label.DeepHistory");

      //shallow history
      addImageResource(
        "GreenSmall",
        "rc:pseudostate:shallowhistory",
        "tb_shallowhistory_20");
      addImageResource(
        "TransparentSmall",
        "rc:pseudostate:shallowhistory",
        "tran_shallowhistory_20");
      addStringResource(
        "MetaclassName",
        "rc:pseudostate:shallowhistory",
        "Label.ShallowHistory");

      //fork
      addImageResource(
        "GreenSmall",
        "rc:pseudostate:fork",
        "tb_fork_20");
      addImageResource(
        "TransparentSmall",
        "rc:pseudostate:fork",
        "tran_fork_20");
      // Fork and join have separate icons and labels, although both viewmaps build a SyncBarShape.
      addStringResource(
        "MetaclassName",
        "rc:pseudostate:fork",
        "Label.Fork");
      //join
      addImageResource(
        "GreenSmall",
        "rc:pseudostate:join",
        "tb_join_20");
      addImageResource(
        "TransparentSmall",
        "rc:pseudostate:join",
        "tran_join_20");
      addStringResource(
        "MetaclassName",
        "rc:pseudostate:join",
        "Label.Join");
      //junction
      addImageResource(
        "GreenSmall",
        "rc:pseudostate:junction",
        "tb_junction_20");
      addImageResource(
        "TransparentSmall",
        "rc:pseudostate:junction",
        "tran_junction_20");
      // Junction has its own resources, while its viewmap builds the same StartShape class as the
      // initial pseudostate.
      addStringResource(
        "MetaclassName",
        "rc:pseudostate:junction",
        "Label.Junction");
      //choice
      addImageResource(
        "GreenSmall",
        "rc:pseudostate:choice",
        "tb_choice_20");
      addImageResource(
        "TransparentSmall",
        "rc:pseudostate:choice",
        "tran_choice_20");
      // The choice key is served in DiagramProvider by DecisionViewmap and is the last element
      // registered here.
      addStringResource(
        "MetaclassName",
        "rc:pseudostate:choice",
        "Label.Choice");
    }
  }
}
