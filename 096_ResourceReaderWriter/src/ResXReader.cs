/*
 * Loads a ResX source into a name-to-object dictionary and hands it to the base class as an
 * enumerator. Every constructor stores the path settings and calls InitData before InitSource.
 * InitSource passes the stream to ScanResXStream, which reads it twice: first as raw XML to
 * collect comments and font text, then through ResXResourceReader to get the values, recording
 * per-key reading issues along the way. If the file name carries a culture segment, the reader
 * looks for the neutral file beside it or one folder up. When that file holds a ">>$this.Type"
 * entry, the culture entries are laid over it and the merged set is enumerated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Xml;
namespace ResourceReaderWriter
{
    // Summary:
    //     Enumerates .NET version. Used to indicate the source of an external data.
    public enum Frameworks
    {
        // Summary:
        //     Specifies .NET 1.0.
        Framework10 = 0,
        //
        // Summary:
        //     Specifies .NET 1.1.
        Framework11 = 1,
        //
        // Summary:
        //     Specifies .NET 2.0.
        Framework20 = 2,
        //
        // Summary:
        //     Specifies .NET 4.0.
        Framework40 = 3,
        /// <summary>
        /// These aliases share values with the FrameworkNN members, so Net20 and Framework20
        /// compare equal and either name can be used.
        /// </summary>
        Net10 = Framework10,
        Net11 = Framework11,
        Net20 = Framework20,
        Net40 = Framework40,
    }
    // Summary:
    //     Represents an XML resource file reader. An integrated type resolution capability
    //     allows the reader to read resources which refer to their type using an unqualified
    //     name.
    public class ResXReader : BaseResourceReader
    {
        // Summary:
        //     Identifies the source framework of a ResX file.
        public Frameworks TargetFramework { get; private set; }

        // Summary:
        //     Gets a value indicating whether the source has an encapsulated framework. Always
        //     returns true for this class.
        public override bool IsResX { get { return true; } }

        // Summary:
        //     The base path to resolve links to other ResX files.
        private string _BasePath;
        private bool _SkipReferencedResources;

        // Summary:
        //     Indexes all the resource names into the resource content to serve an IDictionaryEnumerator
        //     instance which is required to emulate the base class.
        private Dictionary<string, object> _ResourceData;
        /// <summary>
        /// Holds the neutral-culture file's entries while a satellite file is read; after the merge
        /// it is the dictionary the enumerator walks.
        /// </summary>
        private Dictionary<string, object> _BaseResourceData;
        /// <summary>
        /// InitSource reads this to detect a culture segment, so a null path or a name without one
        /// skips the neutral-file merge.
        /// </summary>
        private string _FilePath;

        // Summary:
        //     Creates a new ResX reader based on a stream source.
        public ResXReader(string sourcefile, Stream sourcestream, string basepath, bool skipReferencedResources, bool usePSLReader)
        {
            _FilePath = sourcefile;
            _BasePath = basepath;
            _SkipReferencedResources = skipReferencedResources;
            // The fields are set before this call because InitSource reads _FilePath and
            // ScanResXStream reads _BasePath.
            this.InitData();
            this.InitSource(sourcestream, usePSLReader);
        }

        // Summary:
        //     Creates a new ResX reader based on a stream source.
        public ResXReader(string sourcefile, Stream sourcestream, string basepath, bool skipReferencedResources)
            : this(sourcefile, sourcestream, basepath, skipReferencedResources, true)
        {
        }

        // Summary:
        //     Creates a new ResX reader based on a file source.
        public ResXReader(string sourcefile, string basepath, bool skipReferencedResources, bool usePSLReader)
        {
            _FilePath = sourcefile;
            _BasePath = basepath;
            _SkipReferencedResources = skipReferencedResources;
            this.InitData();
            // With a null path no stream is opened and InitSource never runs, so the reader is
            // left without resource data.
            if (sourcefile != null)
            {
                // The file is disposed right after InitSource, which has already copied every
                // value into dictionaries, so later enumeration doesn't need the file.
                using (FileStream source = File.OpenRead(sourcefile))
                {
                    this.InitSource(source, usePSLReader);
                }
            }
        }

        // Summary:
        //     Creates a new ResX reader based on a file source.
        public ResXReader(string sourcefile, string basepath, bool skipReferencedResources)
            : this(sourcefile, basepath, skipReferencedResources, true)
        {
        }

        /// <summary>
        /// Returns the culture name in the second-to-last dot segment, or null. "Form1.de-DE.resx"
        /// gives segment "de-DE": its length is over 2 and cstr[2] is '-', so it returns "de-DE".
        /// "Form1.resx" has no second dot and gives null, as does "Form1.Designer.resx", whose
        /// segment fails the shape test. A segment of the right shape that CultureInfo rejects also
        /// gives null.
        /// </summary>
        private string CheckSatelliteResX(string filename)
        {
            if (filename == null) return null;
            int dotlast = filename.LastIndexOf('.');
            if (dotlast < 1) return null;
            int dot2last = filename.LastIndexOf('.', dotlast - 1);
            if (dot2last < 1) return null;

            string cstr = filename.Substring(dot2last + 1, dotlast - dot2last - 1);
            if (cstr.Length == 2 || ((cstr.Length > 2) && (cstr[2] == '-')))
            {
                CultureInfo CI;
                try
                {
                    CI = new CultureInfo(cstr);
                }
                catch
                {
                    return null;
                }
                return CI.Name;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Cuts out only the last occurrence of part, so "Form1.de-DE.resx" with ".de-DE" becomes
        /// "Form1.resx". A name without part comes back unchanged.
        /// </summary>
        private string RemovePartFromName(string resname, string part)
        {
            int partpos = resname.LastIndexOf(part);
            if (partpos >= 0)
            {
                return resname.Substring(0, partpos) + resname.Substring(partpos + part.Length);
            }
            else
            {
                return resname;
            }
        }

        // Summary:
        //     Initializes the base dictionary and the data table of the reader with source
        //     data.
        protected override void InitSource(Stream source, bool dummy)
        {
            // The enumerator is cleared first, so a null source leaves it null rather than
            // pointing at earlier data.
            _Enumerator = null;
            if (source == null) return;

            this._ResourceData = new Dictionary<string, object>();
            ScanResXStream(source, this._ResourceData);

            string culture = CheckSatelliteResX(_FilePath);
            if (culture != null)
            {
                string basefile = RemovePartFromName(_FilePath, "." + culture);
                // Falls back one folder up: "a/de/Form1.de.resx" first tries "a/de/Form1.resx",
                // then "a/Form1.resx".
                if (!File.Exists(basefile))
                {
                    string reducedpath = Path.GetFileName(basefile);
                    string parentpath = Path.GetDirectoryName(basefile);
                    parentpath = Path.GetDirectoryName(parentpath);
                    // Path.GetDirectoryName gives null at a root, and then no neutral file is
                    // used.
                    if (parentpath == null)
                    {
                        basefile = null;
                    }
                    else
                    {
                        basefile = Path.Combine(parentpath, reducedpath);
                        if (!File.Exists(basefile)) basefile = null;
                    }
                }

                if (basefile != null)
                {
                    // The whole file is copied into a MemoryStream because ScanResXStream seeks
                    // back to the start, which needs a seekable stream.
                    FileStream fs = new FileStream(basefile, FileMode.Open, FileAccess.Read);
                    byte[] ba = new byte[fs.Length];
                    fs.Read(ba, 0, (int)fs.Length);
                    fs.Close();
                    MemoryStream basestream = new MemoryStream(ba);
                    _BaseResourceData = new Dictionary<string, object>();
                    ScanResXStream(basestream, this._BaseResourceData);
                    // The merge happens only when the neutral data has this key. Culture values
                    // then overwrite matching neutral keys and neutral-only keys stay. Otherwise
                    // control falls through and only the satellite data is enumerated.
                    if (_BaseResourceData.ContainsKey(">>$this.Type"))
                    {
                        foreach (KeyValuePair<string, object> kvp in this._ResourceData)
                        {
                            if (_BaseResourceData.ContainsKey(kvp.Key))
                            {
                                _BaseResourceData[kvp.Key] = kvp.Value;
                            }
                            else
                            {
                                _BaseResourceData.Add(kvp.Key, kvp.Value);
                            }
                        }
                        _Enumerator = _BaseResourceData.GetEnumerator();
                        return;
                    }
                }
            }

            _Enumerator = this._ResourceData.GetEnumerator();
        }

        /// <summary>
        /// Only the first issue per key is kept, so a MissingType or MissingFont issue hides a
        /// later Comment for the same key. Scans of both the neutral and the culture files add to
        /// the same _ReadingIssues.
        /// </summary>
        private void AddReadingIssue(string key, ReadingIssue issue)
        {
            if (!_ReadingIssues.ContainsKey(key))
            {
                _ReadingIssues.Add(key, issue);
            }
        }

        private void ScanResXStream(Stream source, Dictionary<string, object> resourceData)
        {
            XmlDocument md = null;
            Dictionary<string, string> comments = new Dictionary<string, string>();
            // XML errors are swallowed. If Load fails, md is an empty document and later node
            // lookups find nothing. A duplicate comment name makes Add throw, which stops
            // collecting any further comments.
            try
            {
                md = new XmlDocument();
                md.Load(source);
                XmlNodeList comlist = md.SelectNodes("/child::root/child::data/child::comment");
                foreach (XmlNode comnode in comlist)
                {
                    comments.Add(comnode.ParentNode.Attributes["name"].InnerText, comnode.InnerText);
                }
            }
            catch
            {
            }
            // Load has read the stream to its end, so it is rewound for ResXResourceReader; a
            // non-seekable stream fails here.
            source.Seek(0, SeekOrigin.Begin);

            string assemblyName = null;
            // assemblyName starts null. A MissingType issue is recorded for an unloadable value
            // only when it is non-null.
            PSLTypeResolver Resolver = new PSLTypeResolver(ref assemblyName);
            ResXResourceReader verifyReader = new ResXResourceReader(source, Resolver);
            if (_BasePath != null)
            {
                verifyReader.BasePath = _BasePath;
            }

            try
            {
                IDictionaryEnumerator VE = verifyReader.GetEnumerator();
                while (VE.MoveNext())
                {
                    object data = null;
                    try
                    {
                        // Reading a value can throw for an unresolvable type; it then counts as
                        // null and the entry is left out of the dictionary.
                        data = VE.Value;
                    }
                    catch
                    {
                    }
                    if (data == null && assemblyName != null)
                    {
                        this.AddReadingIssue(VE.Key as string, new ReadingIssue(ReadingIssueType.MissingType, assemblyName));
                    }
                    if (data != null)
                    {
                        // For fonts, the XML text up to its first comma must appear in the loaded
                        // object's string form. With "Tahoma, 8.25pt", fontend is 6, so "Tahoma,"
                        // is searched for, and if it is absent a MissingFont issue is recorded.
                        if (md != null && data.GetType().AssemblyQualifiedName.StartsWith("System.Drawing.Font, "))
                        {
                            XmlNode fontNode = md.SelectSingleNode("/descendant::*[@name='" + VE.Key + "']/value");
                            if (fontNode != null && fontNode.InnerText != null)
                            {
                                int fontend = fontNode.InnerText.IndexOf(',');
                                if (fontend > 0 && !data.ToString().Contains(fontNode.InnerText.Substring(0, fontend + 1)))
                                {
                                    this.AddReadingIssue(VE.Key as string, new ReadingIssue(ReadingIssueType.MissingFont, fontNode.InnerText));
                                }
                            }
                        }
                        string comment;
                        if (comments.TryGetValue(VE.Key as string, out comment))
                        {
                            this.AddReadingIssue(VE.Key as string, new ReadingIssue(ReadingIssueType.Comment, comment));
                        }
                        // A duplicate key makes Add throw ArgumentException.
                        resourceData.Add(VE.Key.ToString(), data);
                    }
                }
            }
            catch (ArgumentException ex)
            {
                // ArgumentException, such as a duplicate key, goes back to the caller, while any
                // other exception silently ends the scan and keeps the entries read so far.
                throw ex;
            }
            catch (Exception)
            {
            }
        }
    }
}
