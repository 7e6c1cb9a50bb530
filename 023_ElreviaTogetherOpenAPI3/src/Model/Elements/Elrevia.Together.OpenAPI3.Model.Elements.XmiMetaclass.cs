/*
 * Metaclass name strings. XMIPREFIX "Eco" is the leading part of every value here except PROJECT.
 */
namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public struct XmiMetaclass
    {
        public const string XMIPREFIX = "Eco";
        public const string ASSOCIATIONEND = "EcoAssociationEnd";
        /// <summary>
        /// ASSOCIATION and LINK_ASSOCIATION hold the same string, so a comparison against one also
        /// matches the other.
        /// </summary>
        public const string ASSOCIATION = "EcoAssociation Link";
        public const string LINK_ASSOCIATION = "EcoAssociation Link";
        public const string CLASS = "EcoClass";
        public const string ATTRIBUTE = "EcoAttribute";
        public const string INTERFACE = "EcoInterface";
        public const string OPERATION = "EcoOperation";
        public const string PACKAGE = "EcoPackage";
        public const string PROJECT = "Project";
        public const string LINK_GENERALIZATION = "EcoGeneralization Link";
    }
}
