/*
 * Declares the State Diagram metaclass name and records DesignDiagram as its single supertype,
 * held as a Type value.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Statemachines
{
    public class State_Diagram
    {
        public const string METACLASS = "State Diagram";
        #region Metaclass properties
        #region Generalizations
        public class generalizations
        {
            public static readonly System.Type DesignDiagram = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.DesignDiagram);
        }
        #endregion
        #endregion
    }
}
