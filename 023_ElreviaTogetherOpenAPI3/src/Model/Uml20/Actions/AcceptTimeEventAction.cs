using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Actions
{
    /// <summary>
    /// AcceptTimeEventAction metaclass.
    /// </summary>
    public class AcceptTimeEventAction
    {
        #pragma warning disable 1591
        /// <summary>
        /// Uses the same "20" suffix as the other UML 2.0 actions.
        /// </summary>
        public const string METACLASS = "AcceptTimeEventAction20";
        #pragma warning restore 1591
        #region Metaclass properties
        #region Generalizations
        /// <summary>
        /// AcceptTimeEventAction metaclass super generalizations.
        /// </summary>
        public class generalizations
        {
            /// <summary>
            /// Generalization for TopLevelElement metaclass.
            /// </summary>
            public static readonly System.Type TopLevelElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TopLevelElement);
            /// <summary>
            /// Generalization for AcceptEventAction metaclass.
            /// </summary>
            public static readonly System.Type AcceptEventAction = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Actions.AcceptEventAction);
        }
        #endregion
        #endregion
    }
}
