/*
 * Static helpers around SourceLoader. Some read positions from it, SaveMarks remembers the current
 * ones, AddDirective appends directive entries to a shared list, and BeginNode describes the token
 * at a location. All state is static, so every caller shares it.
 */
using Elrevia.SCI;
using EnvDTE;
using Elrevia.SCI.VS;
using VSLangProj;
using Elrevia.CSharp;

class ParseRecorder
{
    private static int markedLineEnd;
    private static int markedOffset;
    private static int markedVersion;
    
    internal static int GetLineStart()
    {
        return SourceLoader._15();
    }

    internal static int GetLineEnd()
    {
        return SourceLoader._16();
    }

    internal static int GetCurrentOffset()
    {
        return SourceLoader._14() + SourceLoader._13();
    }

    internal static int GetCurrentLength()
    {
        return SourceLoader._14() + SourceLoader._2();
    }

    /// <summary>
    /// Stores the line end, the current offset and the _4 value together, so SaveState can later
    /// compare the current _4 value with the stored one.
    /// </summary>
    internal static void SaveMarks()
    {
        markedLineEnd = SourceLoader._16();
        markedOffset = SourceLoader._14() + SourceLoader._13();
        markedVersion = SourceLoader._4();
    }

    internal static void SaveState(bool bIsValid)
    {
        RecordState state;
        state.start = markedLineEnd;
        state.end = markedOffset;
        state.length = SourceLoader._14() + SourceLoader._13();
        state.matchesMark = SourceLoader._4() == markedVersion;
        state.isEnabled = bIsValid;
    }

    internal static void RecordNothing(int startOffset, int endOffset, bool flag)
    {
    }

    internal struct RecordState
    {
        internal int start;
        internal int end;
        internal int length;
        internal bool matchesMark;
        internal bool isEnabled;
    }
    
    /// <summary>
    /// Null by default, so directives are only kept after a caller assigns a DirectiveList; entries
    /// are then appended in call order.
    /// </summary>
    internal static DirectiveList directives = null;
    
    internal static void AddTag(int startOffset, int endOffset, string tag, int value)
    {
    }

    internal static void MarkPosition(int startOffset, int endOffset)
    {
    }

    internal static void AddDirective(int startOffset, int endOffset, string name, bool isDefine)
    {
        // Without an assigned list, the directive is silently dropped.
        if (null != directives)
        {
            directives.GetEntries().Add(new DirectiveList.Directive(startOffset, endOffset, name, isDefine));
        }
    }
    
    internal static void MarkEnd(int startOffset, int endOffset)
    {
    }

    internal static void CloseDirective(int startOffset, int endOffset, string name, bool isDefine)
    {
    }

    internal static void SkipDirective(int startOffset, int endOffset, string name, bool isDefine)
    {
    }

    /// <summary>
    /// The lexeme a reported location stands at: its text, kind, start and length.
    /// </summary>
    internal static LexemeInfo BeginNode(int location)
    {
        SourceLoader.Token token = SourceLoader.TokenAt(location);
        LexemeInfo lexeme = new LexemeInfo();
        lexeme.Text = token.Text;
        lexeme.Kind = (int)token.Kind;
        lexeme.Start = token.Start;
        // Length is End minus Start, so a token spanning offsets 10 to 14 has length 4.
        lexeme.Length = token.End - token.Start;
        return lexeme;
    }

    internal static void Reset()
    {
    }
}
