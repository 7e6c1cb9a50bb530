namespace ResourceReaderWriter
{
    // Summary:
    //     An entry that could not be read cleanly: why, and the context (a type, font or
    //     comment text).
    public class ReadingIssue
    {
        public ReadingIssue(ReadingIssueType type, string context)
        {
            this.Type = type;
            this.Context = context;
        }

        public ReadingIssueType Type { get; private set; }
        public string Context { get; private set; }
    }
}
