/*
 * Carries the settings and resource list for one target build, and passes them between processes
 * by binary-serializing the whole object to a file in the resource data folder and reading it
 * back. A caller fills a BuildData through one of the constructors and AddResource. Serialize then
 * returns the path of the written file, and LoadBuildData turns that file back into an equal
 * object. Both return null on any failure instead of throwing.
 */
using System;
using System.Collections; // for ArrayList
using System.Collections.Specialized; // for StringCollection
using System.IO; // for MemoryStream
using System.Runtime.Serialization.Formatters.Binary; // for BinaryFormatter

namespace TargetBuildLib
{
    /// <summary>
    /// One resource to place in the target: the name it gets there, the file under ResourceDataPath
    /// that holds its data, and TunnelStream, which makes TargetBuilder copy the file bytes as a
    /// raw manifest resource instead of reading them as a resource set.
    /// </summary>
    [Serializable()]
    public class ResourceData
    {
        public string ResourceName;
        public string FileName;
        public bool TunnelStream;

        public ResourceData(string resourcename, string filename, bool tunnelstream)
        {
            ResourceName = resourcename;
            FileName = filename;
            TunnelStream = tunnelstream;
        }
    }

    [Serializable()]
    public class BuildData
    {
        public string SourceFileName;
        public string TargetFileName;
        public int TargetLanguage;
        public bool SourceSatelliteAssembly;
        public bool WriteDifferences;
        public bool IsSingleResourceFile;
        public uint PEKinds;
        public uint Machine;
        public string SatelliteContractVersion;

        public ArrayList Resources;
        public string ResourceDataPath;
        public StringCollection AssemblyPathes;

        /// <summary>
        /// Constructor for a multi-resource build. It copies every path out of assemblypathes into
        /// a new collection, so later changes to the caller's collection are not seen, and a null
        /// assemblypathes throws in the foreach.
        /// </summary>
        public BuildData(string sourcefilename, string targetfilename, string resourcedatapath, StringCollection assemblypathes, int targetlanguage, 
                    bool sourceSatelliteAssembly, bool writedifferences)
        {
            SourceFileName = sourcefilename;
            TargetFileName = targetfilename;
            ResourceDataPath = resourcedatapath;
            TargetLanguage = targetlanguage;
            SourceSatelliteAssembly = sourceSatelliteAssembly;
            WriteDifferences = writedifferences;
            IsSingleResourceFile = false;

            AssemblyPathes = new StringCollection();
            foreach (string s in assemblypathes)
            {
                AssemblyPathes.Add(s);
            }
            Resources = new ArrayList();
        }

        /// <summary>
        /// Constructor for a single-resource-file build. It sets IsSingleResourceFile, forces
        /// SourceSatelliteAssembly off and leaves AssemblyPathes empty.
        /// </summary>
        public BuildData(string sourcefilename, string targetfilename, string resourcedatapath, int targetlanguage, bool writedifferences)
        {

            SourceFileName = sourcefilename;
            TargetFileName = targetfilename;
            ResourceDataPath = resourcedatapath;
            TargetLanguage = targetlanguage;
            SourceSatelliteAssembly = false;
            WriteDifferences = writedifferences;
            IsSingleResourceFile = true;

            AssemblyPathes = new StringCollection();

            Resources = new ArrayList();
        }

        public void AddResource(string resourcename, string filename, bool tunnelstream)
        {
            Resources.Add(new ResourceData(resourcename, filename, tunnelstream));
        }

        public string Serialize()
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter serializer = new BinaryFormatter();
                // The entire object graph is serialized, including Resources, so everything stored
                // in Resources must stay serializable.
                serializer.Serialize(ms, this);

                // The file name is fixed and FileMode.Create overwrites, so a second Serialize
                // into the same ResourceDataPath replaces the first file.
                string buildDataFile = ResourceDataPath + "\\__builddata.$$$";
                ms.Flush();
                byte[] data = ms.GetBuffer();
                FileStream fi = File.Open(buildDataFile, FileMode.Create, FileAccess.Write);
                fi.Write(data, 0, data.Length);
                fi.Close();

                return buildDataFile;
            }
            catch
            {
            }

            return null;
        }

        public static BuildData LoadBuildData(string filepath)
        {
            try
            {
                // The whole file is read into memory before deserializing. A missing file,
                // unreadable data or an object of another type all end in the catch and give null.
                FileStream fi = File.Open(filepath, FileMode.Open, FileAccess.Read);
                Byte[] Data = new Byte[fi.Length];
                fi.Read(Data, 0, (int)fi.Length);
                MemoryStream ms = new MemoryStream(Data);
                BinaryFormatter deserializer = new BinaryFormatter();
                BuildData d = (BuildData)deserializer.Deserialize(ms);
                return d;
            }
            catch
            {
            }
            return null;
        }
    }
}
