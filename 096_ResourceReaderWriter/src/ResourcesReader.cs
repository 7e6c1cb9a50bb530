/*
 * Reads a binary resources stream into memory in one pass. Each entry whose value deserializes
 * goes into a dictionary, and that dictionary's enumerator then serves the reader; each entry that
 * fails is logged as a missing-type issue. The source stream is consumed and closed inside the
 * constructor.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Resources;
namespace ResourceReaderWriter
{
    // Summary:
    //     Reads a binary .resources stream. Resources whose type can't be loaded are kept as
    //     blobs (GetBlobData) when blobs are asked for, else they are dropped; all others are
    //     enumerated as objects.
    public class ResourcesReader : BaseResourceReader
    {
        private Hashtable _BlobData;

        public ResourcesReader(Stream sourcestream, bool useBlobs)
        {
            this.InitData();
            this.InitSource(sourcestream, useBlobs);
        }

        public Hashtable GetBlobData()
        {
            return _BlobData;
        }

        protected override void InitSource(Stream source, bool useBlobs)
        {
            // Reset on every call, so a second InitSource drops the blobs of the first; a null
            // source leaves it empty and the enumerator null.
            _BlobData = new Hashtable();
            Dictionary<string, object> resourceData = new Dictionary<string, object>();
            _Enumerator = null;
            if (source == null) return;
            ResourceReader reader = new ResourceReader(source);
            try
            {
                IDictionaryEnumerator e = reader.GetEnumerator();
                while (e.MoveNext())
                {
                    string key = (string)e.Key;
                    try
                    {
                        // Reading e.Value deserializes the entry; if that throws, the catch
                        // fetches the raw type name and bytes instead.
                        resourceData.Add(key, e.Value);
                    }
                    catch
                    {
                        string typeName;
                        byte[] data;
                        reader.GetResourceData(key, out typeName, out data);
                        if (useBlobs)
                            _BlobData.Add(key, new ResBlobContainer(typeName, data));
                        this._ReadingIssues[key] = new ReadingIssue(ReadingIssueType.MissingType, typeName);
                    }
                }
            }
            finally
            {
                // Closing the ResourceReader closes the source stream as well.
                reader.Close();
            }
            _Enumerator = resourceData.GetEnumerator();
        }
    }
}
