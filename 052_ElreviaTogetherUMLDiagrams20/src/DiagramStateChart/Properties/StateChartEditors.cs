namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Properties {
  /// <summary>
  /// Eight kind values, each "kind_" plus a camel-case kind name. They contain no $ and no dots, so
  /// none can equal a property or editor id in this file or in StateChartProperties.
  /// </summary>
  internal struct PseudoStateKindValues {

    public const string ENTRY_POINT = "kind_entryPoint";

    public const string EXIT_POINT = "kind_exitPoint";

    public const string INITIAL = "kind_initial";
        
    public const string TERMINATE = "kind_terminate";

    public const string DEEP_HISTORY = "kind_deepHistory";

    public const string SHALLOW_HISTORY = "kind_shallowHistory";

    public const string FORK = "kind_fork";

    public const string JOIN = "kind_join";
  }

  internal struct StateChartEditors {

    /// <summary>
    /// KIND_EDITOR and TRANSITION_KIND_EDITOR end in _editor, which keeps them distinct from
    /// StateChartProperties.KIND and TRANSITION_KIND.
    /// </summary>
    public const string KIND_EDITOR = "$property.statechart20.kind_editor";

    public const string TRANSITION_KIND_EDITOR = "$property.statechart20.transition_kind_editor";

		/// <summary>
		/// The state machine editor ids share the "statemachine_" word, and their values differ
		/// only in what follows it.
		/// </summary>
		public const string STATEMACHINE_ANCESTOR_EDITOR = "$property.statechart20.statemachine_ancestor_editor";

		public const string STATEMACHINE_CHOOSER = "$property.statechart20.statemachine_chooser";

		public const string STATEMACHINE_CONTEXT_EDITOR = "$property.statechart20.statemachine_context_editor";

    public const string SPECIFICATION_EDITOR = "$property.statechart20.statemachine_specification_editor";

    /// <summary>
    /// ENTRY_EDITOR and EXIT_EDITOR differ from StateChartProperties.ENTRY and EXIT only by the
    /// _editor suffix.
    /// </summary>
    public const string ENTRY_EDITOR = "$property.statechart20.entry_editor";

    public const string EXIT_EDITOR = "$property.statechart20.exit_editor";
  }

}
