using System.Collections;
using System.Collections.Generic;
using System.IO;
namespace ResourceReaderWriter
{
    // Summary:
    //     Base of the resource readers: a source stream is read once into an enumerator of
    //     the resources it holds, and entries that could not be read cleanly are recorded as
    //     reading issues by resource name.
    public abstract class BaseResourceReader
    {
        protected IDictionaryEnumerator _Enumerator;
        protected Dictionary<string, ReadingIssue> _ReadingIssues;

        // Summary:
        //     Gets a value indicating whether the source is a ResX file.
        public virtual bool IsResX { get { return false; } }

        // Summary:
        //     The issues met while reading, by resource name.
        public Dictionary<string, ReadingIssue> ReadingIssues { get { return _ReadingIssues; } }

        protected void InitData()
        {
            _ReadingIssues = new Dictionary<string, ReadingIssue>();
        }

        protected abstract void InitSource(Stream source, bool usePSLReader);

        // Summary:
        //     Enumerates the resources read, from the start.
        public IDictionaryEnumerator GetResourceEnumerator()
        {
            if (_Enumerator != null) _Enumerator.Reset();
            return _Enumerator;
        }
    }
}
