/*
 * Stores resources in an in-memory Hashtable keyed by name, so one object serves as both resource
 * writer and resource reader. Each AddResource overload writes into the same table. GetObject,
 * GetString and the enumerators read back whatever was stored. Close and Generate do nothing, so
 * no resource file is produced. Serialization saves and restores the whole table as one value
 * under a fixed key, so a copy carries every stored resource with it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Drawing.Design;
using System.Resources;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Remoting;
using Microsoft.Win32;

namespace Elrevia.Studio.Host
{
    /// <summary>
    /// This class provides methods to create, read, and write resource binary files.
    /// It is used by Elrevia Designer langauge plugins to manage the resources used by their
    /// design objects.
    /// </summary>
    [Serializable]
    public class MemoryResourceService : IResourceReader, IResourceWriter, ISerializable
    {
        /// <summary>
        /// Key used both when saving and when restoring the table; the two must match for a round
        /// trip to work.
        /// </summary>
        private const String strResources = "Resources";

        private Hashtable resources;

        public MemoryResourceService() {
            resources = new Hashtable();
        }

        #region ISerializable Implementation
        /// <summary>
        /// Restores the table saved by GetObjectData; the default constructor is not run on this
        /// path.
        /// </summary>
        protected MemoryResourceService(SerializationInfo info, StreamingContext context) {
            resources = (Hashtable) info.GetValue(strResources, typeof(Hashtable));
        }
        #endregion
        /// <summary>
        /// Empties the table, so reads after disposal find no resources.
        /// </summary>
        public void Dispose()
        {
            resources.Clear();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return resources.GetEnumerator();
        }

        public IDictionaryEnumerator GetEnumerator() {
            return resources.GetEnumerator();
        }

        public void Close() {
        }

        public void AddResource(String name, byte[] value) {
            // A name that is already present has its value replaced, and the last write wins; a
            // null name makes the Hashtable indexer throw.
            resources[name] = value;
        }

        public void AddResource(String name, Object value) {
            resources[name] = value;
        }

        public void AddResource(String name, String value) {
            resources[name] = value;
        }

        public void Generate() {
        }

        public Object GetObject(String name) {
            return resources[name];
        }

        public String GetString(String name) {
            // Returns null both for a missing name and for a value stored under the name that is
            // not a string.
            return resources[name] as String;
        }

        #region ISerializable Implementation
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(strResources, resources);
        }
        #endregion
    } // MemoryResourceService
} // Elrevia.Studio.Host
