using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Actions
{
    /// <summary>
    /// AcceptEventAction metaclass.
    /// </summary>
    public class AcceptEventAction
    {
        #pragma warning disable 1591
        /// <summary>
        /// The "20" suffix keeps UML 2.0 type names apart from same-named UML 1.4 kinds, so code
        /// that matches by text needs the suffix.
        /// </summary>
        public const string METACLASS = "AcceptEventAction20";
        #pragma warning restore 1591
        #region Metaclass properties
        #region Generalizations
        /// <summary>
        /// AcceptEventAction metaclass super generalizations.
        /// </summary>
        public class generalizations
        {
            /// <summary>
            /// Generalization for Action metaclass.
            /// </summary>
            public static readonly System.Type Action = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Activities.Action);
            /// <summary>
            /// Generalization for TopLevelElement metaclass.
            /// </summary>
            public static readonly System.Type TopLevelElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TopLevelElement);
        }
        #endregion
        #endregion
    }
}
