using System.Collections;
namespace Elrevia.Together.DrawingSurface {
    /// <summary>
    /// A shape style that supports named states stacked over its initial state. Properties
    /// not defined by any state fall back to a default style.
    /// </summary>
    public class DynamicShapeStyle : ShapeStyle {
        /// <summary>The style used for properties this style doesn't define.</summary>
        private ShapeStyle fallbackStyle;
        /// <summary>The fixed states, by name.</summary>
        private Hashtable states;
        /// <summary>The names of the fixed states, lowest first.</summary>
        private ArrayList stateOrder;
        /// <summary>The properties set since the last state was fixed or cancelled.</summary>
        private Hashtable pendingState;

        public DynamicShapeStyle() {
        }

        /// <summary>
        /// A property resolves from the current state, then the initial state, then the fallback
        /// style, and finally the global defaults; a null value at any level counts as undefined
        /// and falls through.
        /// </summary>
        internal override object getStyleProperty(string prop) {
            object value = null;
            if (myCurrentState == null || (value = myCurrentState[prop]) == null) {
                Hashtable initialState = getInitialState();
                if (initialState == null || (value = initialState[prop]) == null) {
                    if (fallbackStyle != null) {
                        value = fallbackStyle.getStyleProperty(prop);
                    } else {
                        value = DefaultStyle.getDefaultStyleProperty(prop);
                    }
                }
            }
            return value;
        }

        protected override void setStyleProperty(string propName, object propValue) {
            // Setters never touch the current state directly; values collect in the pending state
            // until fixState or cancelState consumes them.
            PendingState[propName] = propValue;
        }

        /// <summary>
        /// Fixes the properties set since the last call as a named state. The state is placed
        /// below the lowest of the given upper states, otherwise on top.
        /// </summary>
        /// <param name="stateName">The name of the state.</param>
        /// <param name="upperStates">The states that must stay above the new one.</param>
        public override void fixState(string stateName, params string[] upperStates) {
            // With nothing pending there is no state to fix, so an empty call leaves the order and
            // the current values untouched.
            if (stateName == null || pendingState == null || pendingState.Count == 0) {
                return;
            }
            bool styleChanged = false;
            // Change notifications stay locked while the order is rebuilt, so listeners see one
            // event after the loop rather than one per removal or property.
            ChangedLocked = true;
            try {
                // Fixing an existing name replaces it, and its old values are first rolled back so
                // the new position is computed against the remaining states.
                if (States.Contains(stateName)) {
                    removeState(stateName);
                }
                States.Add(stateName, pendingState);
                int index = -1;
                if (upperStates != null) {
                    for (int i = 0; i < upperStates.Length; i++) {
                        int upperIndex = StateOrder.IndexOf(upperStates[i]);
                        // The new state goes below the lowest listed upper state; names that are
                        // not present give -1 and are skipped, so with no present name the state
                        // goes to the top.
                        if (upperIndex >= 0 && (index == -1 || upperIndex < index)) {
                            index = upperIndex;
                        }
                    }
                }
                if (index >= 0 && index < StateOrder.Count) {
                    StateOrder.Insert(index, stateName);
                } else {
                    index = StateOrder.Add(stateName);
                }
                foreach (DictionaryEntry entry in pendingState) {
                    if (entry.Value != null) {
                        bool overridden = false;
                        // A value is only written to the current state if no state above the new
                        // one already defines that key; otherwise the upper state keeps priority.
                        for (int k = StateOrder.Count - 1; k > index; k--) {
                            Hashtable upperState = States[(string) StateOrder[k]] as Hashtable;
                            if (upperState[entry.Key] != null) {
                                overridden = true;
                                break;
                            }
                        }
                        if (!overridden) {
                            CurrentState[entry.Key] = entry.Value;
                            styleChanged = true;
                        }
                    }
                }
            } finally {
                // The pending state is dropped even if an exception occurs, so a failed fix never
                // leaks values into the next one.
                pendingState = null;
                ChangedLocked = false;
            }
            if (styleChanged) {
                fireStyleChanged();
            }
        }

        public override void cancelState(string stateName) {
            // Cancelling discards any unfixed values as well as the named state.
            pendingState = null;
            removeState(stateName);
        }

        /// <summary>
        /// Removes a fixed state and restores the values of the states below it.
        /// </summary>
        /// <param name="stateName">The name of the state to remove.</param>
        private void removeState(string stateName) {
            if (states == null) {
                return;
            }
            Hashtable state = States[stateName] as Hashtable;
            if (state == null) {
                return;
            }
            bool styleChanged = false;
            StateOrder.RemoveAt(StateOrder.IndexOf(stateName));
            if (myCurrentState != null) {
                foreach (DictionaryEntry entry in state) {
                    if (entry.Value != null) {
                        object currentValue = CurrentState[entry.Key];
                        // A key is restored only when the current value still equals the removed
                        // state's value; if a higher state set it, the current value stays.
                        if (entry.Value.Equals(currentValue)) {
                            bool restored = false;
                            // The search runs from the top of the remaining order down, so the
                            // highest remaining state that defines the key supplies it; with none,
                            // the key is removed so lookup falls back to the initial state.
                            for (int i = StateOrder.Count - 1; i >= 0; i--) {
                                Hashtable lowerState = States[(string) StateOrder[i]] as Hashtable;
                                object lowerValue = lowerState[entry.Key];
                                if (lowerValue != null) {
                                    CurrentState[entry.Key] = lowerValue;
                                    styleChanged = true;
                                    restored = true;
                                    break;
                                }
                            }
                            if (!restored) {
                                CurrentState.Remove(entry.Key);
                                styleChanged = true;
                            }
                        }
                    }
                }
            }
            States.Remove(stateName);
            if (styleChanged) {
                fireStyleChanged();
            }
            // An empty table is released so getStyleProperty and removeState can treat null as no
            // states.
            if (states.Count == 0) {
                states = null;
            }
        }

        /// <summary>
        /// Any previous subscription is dropped first, so switching fallback styles never leaves a
        /// stale handler behind.
        /// </summary>
        public override void setDefaultStyle(ShapeStyle style, bool subscribe) {
            if (fallbackStyle != null) {
                fallbackStyle.StyleChanged -= new StyleChangedHandler(onDefaultStyleChanged);
            }
            fallbackStyle = style;
            if (subscribe) {
                fallbackStyle.StyleChanged += new StyleChangedHandler(onDefaultStyleChanged);
                // Firing immediately makes the new fallback values take effect without waiting for
                // the fallback to change.
                onDefaultStyleChanged();
            }
        }

        private void onDefaultStyleChanged() {
            // The font flag is raised because a font defined only by the fallback may have
            // changed.
            myFontChanged = true;
            fireStyleChanged();
        }

        /// <summary>Lazy initializer for the fixed states.</summary>
        private Hashtable States {
            get {
                if (states == null) {
                    states = new Hashtable(2, 1f);
                }
                return states;
            }
        }

        /// <summary>Lazy initializer for the order of the fixed states.</summary>
        private ArrayList StateOrder {
            get {
                if (stateOrder == null) {
                    stateOrder = new ArrayList();
                }
                return stateOrder;
            }
        }

        /// <summary>Lazy initializer for the pending state.</summary>
        private Hashtable PendingState {
            get {
                if (pendingState == null) {
                    pendingState = new Hashtable(2, 1f);
                }
                return pendingState;
            }
        }
    }
}
