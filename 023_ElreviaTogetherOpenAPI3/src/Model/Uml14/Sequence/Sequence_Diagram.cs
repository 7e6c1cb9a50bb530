/*
 * Declares the Sequence Diagram metaclass name and records DesignDiagram as its only supertype,
 * the same parent Collaboration_Diagram lists.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Sequence
{
    public class Sequence_Diagram
    {
        public const string METACLASS = "Sequence Diagram";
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
