/*
 * Represents a source comment with editable text, whose kind is classified by the BLOCK, LINE and
 * DOC constants.
 */
namespace com.tormera.openapi.sci
{
    public interface SciComment : SciObject
    {
        public const int BLOCK = 0;
        public const int LINE = 1;
        public const int DOC = 2;

        string getContent();
        void setContent(string content);
        bool canSetContent(string content);

        int getKind();
    }
}
