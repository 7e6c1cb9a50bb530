/*
 * Prefix strings for model element kinds; "tg" is the leading part of the other two.
 */
namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public struct Prefix
    {
        public const string ENTITY = "tg";
        public const string REFCOLLECTION = "tgrefcol";
        public const string REFERENCE = "tgref";
    }
}
