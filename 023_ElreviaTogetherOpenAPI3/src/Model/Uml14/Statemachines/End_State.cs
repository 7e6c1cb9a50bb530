/*
 * Declares the End State metaclass name and records AbstractState as its only direct supertype,
 * with no aggregations.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Statemachines
{
    public class End_State
    {
        public const string METACLASS = "End State";
        #region Metaclass properties
        #region Generalizations
        public class generalizations
        {
            public static readonly System.Type AbstractState = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Statemachines.AbstractState);
        }
        #endregion
        #endregion
    }
}
