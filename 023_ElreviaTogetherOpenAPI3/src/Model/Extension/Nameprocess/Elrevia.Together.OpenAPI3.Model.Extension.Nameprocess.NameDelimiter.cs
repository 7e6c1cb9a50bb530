/*
 * Single-character delimiters used in names; CHAIN_DELIMITER is one backslash, written escaped.
 */
namespace Elrevia.Together.OpenAPI3.Model.Extension.Nameprocess
{
    public struct NameDelimiter
    {
        public const char NAMEPART_DELIMITER = '#';
        public const char CHAIN_DELIMITER = '\\';
        public const char DATAPART_DELIMITER = '|';
        public const char RELATED_DELIMITER = '$';
    }
}
