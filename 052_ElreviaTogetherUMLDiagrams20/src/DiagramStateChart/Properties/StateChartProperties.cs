/*
 * Names twenty-four internal state machine property ids under "$property.statechart20.", the same
 * prefix StateChartEditors uses.
 */
using System.Windows.Forms;

using Elrevia.Together.Diagram;
using Elrevia.Together.Model;
using Elrevia.Together.ModelBasics;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Properties {
	internal struct StateChartProperties {
		public const string KIND = "$property.statechart20.kind";

		public const string ORTHOGONAL = "$property.statechart20.orthogonal";

		public const string SIMPLE = "$property.statechart20.simple";

		/// <summary>
		/// SUBMACHINE_STATE ends in submachineState and SUBMACHINE ends in submachine, so the two
		/// are distinct ids.
		/// </summary>
		public const string SUBMACHINE_STATE = "$property.statechart20.submachineState";

		public const string COMPOSITE = "$property.statechart20.composite";

		/// <summary>
		/// EXIT_ACTIVITY and ENTRY_ACTIVITY are separate from EXIT and ENTRY at the end of the
		/// struct. For example, "$property.statechart20.entryActivity" and
		/// "$property.statechart20.entry" differ.
		/// </summary>
		public const string EXIT_ACTIVITY = "$property.statechart20.exitActivity";

		public const string ENTRY_ACTIVITY = "$property.statechart20.entryActivity";
		
		public const string DO_ACTIVITY = "$property.statechart20.doActivity";

		public const string TRANSITION_EFFECT = "$property.statechart20.transition_effect";

		public const string TRIGGER = "$property.statechart20.trigger";

		public const string TRANSITION_KIND = "$property.statechart20.transition_kind";

    public const string GUARD = "$property.statechart20.guard";

		/// <summary>
		/// The language ids do not follow one rule. GUARD_LANGUAGE appends _language to guard,
		/// while STATE_INVARIANT_LANGUAGE appends Language in camel case to stateInvariant, so
		/// neither can be derived from its base id with a single rule.
		/// </summary>
		public const string GUARD_LANGUAGE = "$property.statechart20.guard_language";

    public const string STATE_INVARIANT = "$property.statechart20.stateInvariant";

		public const string STATE_INVARIANT_LANGUAGE = "$property.statechart20.stateInvariantLanguage";

		public const string SUBMACHINE = "$property.statechart20.submachine";

    public const string DEFERRABLE_TRIGGER = "$property.statechart20.deferrableTrigger";

		/// <summary>
		/// The context and extends ids use underscores after statemachine, while most other values
		/// here use camel case.
		/// </summary>
		public const string STATEMACHINE_CONTEXT = "$property.statechart20.statemachine_context";

		public const string STATEMACHINE_EXTENDS = "$property.statechart20.statemachine_extends";

		public const string REENTRANT = "$property.statechart20.reentrant";

		public const string SPECIFICATION = "$property.statechart20.specification";

		public const string PARAMETERS = "$property.statechart20.parameters";

    public const string ENTRY = "$property.statechart20.entry";
 
    public const string EXIT = "$property.statechart20.exit";
	}

}
