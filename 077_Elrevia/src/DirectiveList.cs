/*
 * Collects directive records in a list that callers fill through GetEntries. Each record holds an
 * offset range, a name and a define flag.
 */
using Elrevia.SCI;
using EnvDTE;
using Elrevia.SCI.VS;
using VSLangProj;
using System.Collections;
using Elrevia.CSharp;

class DirectiveList
{
    /// <summary>
    /// Returns the live list rather than a copy, so ParseRecorder.AddDirective appends to it
    /// directly.
    /// </summary>
    public IList GetEntries ()
    {
        return this.entries;
    }

    private ArrayList entries = new ArrayList();
    internal class Directive
    {
        public int startOffset;
        public int endOffset;
        public string name;
        public bool isDefine;
        public Directive (int startOffset, int endOffset, string name, bool isDefine)
        {
            this.startOffset = startOffset;
            this.endOffset = endOffset;
            this.name = name;
            this.isDefine = isDefine;
        }
    }
}
