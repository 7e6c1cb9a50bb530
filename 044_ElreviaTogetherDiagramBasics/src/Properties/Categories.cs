/*
 * Property category identifiers, each made of the $property.category. prefix and the lowercased
 * constant name, in the same $-prefixed style as the DiagramActionGroup identifiers.
 */
namespace Elrevia.Together.Diagram.Basics.Properties
{
    public struct Categories
    {
        public const string GENERAL = "$property.category.general";
        public const string DESIGN = "$property.category.design";
        public const string COMMENTS = "$property.category.comments";
        public const string DESCRIPTION = "$property.category.description";
        public const string CLIENT = "$property.category.client";
        public const string SUPPLIER = "$property.category.supplier";
        /// <summary>
        /// This LINK is a property category, separate from DiagramActionGroup.LINK, which has a
        /// different value.
        /// </summary>
        public const string LINK = "$property.category.link";
        public const string CUSTOM = "$property.category.custom";
        public const string CONSTRAINTS = "$property.category.constraints";
    }
}
