/*
 * Declares the Use Case Diagram metaclass name and records DesignDiagram as its single supertype,
 * the parent all the diagram metaclasses share.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Usecases
{
    public class Use_Case_Diagram
    {
        public const string METACLASS = "Use Case Diagram";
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
