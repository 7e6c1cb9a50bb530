/*
 * Lists registration identifiers, each "eco:" plus an element kind, and repeats the two diagram
 * names.
 */
using System;

namespace Elrevia.Together.EcoBase {
    public struct EcoRegistrationClass {
        /// <summary>
        /// Same text as the diagram constants in EcoMetaclass but separate literals, so both must
        /// change together.
        /// </summary>
        public const string ECO_DIAGRAM_CLASS = "Eco Class Diagram";
        public const string ECO_DIAGRAM_STATECHART = "Eco State Diagram";

        public const string CLASS = "eco:Class";
        public const string OPERATION = "eco:Operation";
        public const string CONSTRUCTOR = "eco:Constructor";
        public const string ATTRIBUTE = "eco:Attribute";
        public const string PACKAGE = "eco:Package";
        public const string LINK_ASSOCIATION = "eco:AssociationLink";
        public const string ASSOCIATIONEND = "eco:AssociationEnd";
        public const string LINK_GENERALIZATION = "eco:GeneralizationLink";
    }
}
