/*
 * Holds the fields of one parsed tool-output message. BaseTask.Matches fills them by reflection: a
 * regex group whose name equals a property name is copied into it. String groups are copied as
 * they are, and int groups only when Int32.TryParse succeeds. Every field defaults to "" or 0.
 * This lets the logger test Message.Length for 0 and log the whole line when the pattern captured
 * no message.
 */
namespace Elrevia.Build.Tasks.Common
{
    public class MessageInfo
    {
        private string subcategory = "";
        private string errorCode = "";
        private string helpKeyword = "";
        private string file = "";
        private string message = "";
        private int lineNumber = 0;
        private int columnNumber = 0;
        private int endLineNumber = 0;
        private int endColumnNumber = 0;

        public string Subcategory
        {
            get { return this.subcategory; }
            set { this.subcategory = value; }
        }

        public string ErrorCode
        {
            get { return this.errorCode; }
            set { this.errorCode = value; }
        }

        public string HelpKeyword
        {
            get { return this.helpKeyword; }
            set { this.helpKeyword = value; }
        }

        public string File
        {
            get { return this.file; }
            set { this.file = value; }
        }

        public string Message
        {
            get { return this.message; }
            set { this.message = value; }
        }

        public int LineNumber
        {
            get { return this.lineNumber; }
            set { this.lineNumber = value; }
        }

        public int ColumnNumber
        {
            get { return this.columnNumber; }
            set { this.columnNumber = value; }
        }

        public int EndLineNumber
        {
            get { return this.endLineNumber; }
            set { this.endLineNumber = value; }
        }

        public int EndColumnNumber
        {
            get { return this.endColumnNumber; }
            set { this.endColumnNumber = value; }
        }


    }
}
