/*
 * Holds a list of ToolboxItem objects and serializes it as one byte array: an Int32 count followed
 * by each item written by a BinaryFormatter. When an instance is deserialized, the bytes are kept
 * in a stream and are parsed only on the first read of ToolboxItems. Serializing again before that
 * read reuses the raw bytes without parsing them.
 */
using System;
using System.IO;
using System.Drawing.Design;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Elrevia.Studio.Host {
    /// <summary>
    ///  Class that contains toolbox item data.
    /// </summary>
    [Serializable]
    public class ToolboxItemData : ISerializable {

        private ArrayList toolboxItems;
        /// <summary>
        /// Holds bytes received during deserialization that have not been parsed yet; a null value
        /// means the list is already current.
        /// </summary>
        private MemoryStream deserializeStream;
        private BinaryFormatter binaryFormatter;

        /// <summary>
        ///  the constructor.
        /// </summary>
        public ToolboxItemData() {
            toolboxItems = new ArrayList();
        }

        /// <summary>
        ///  the serialization constructor.
        /// </summary>
        protected ToolboxItemData(SerializationInfo info, StreamingContext context) {
            toolboxItems = new ArrayList();
            // The key must match the one written in GetObjectData.
            byte[] bytes = (byte[])info.GetValue("SerializedStreamBytes", typeof(byte[]));
            deserializeStream = new MemoryStream(bytes);
        }

        /// <summary>
        ///  Gets the ToolboxItems.
        /// </summary>
        public ArrayList ToolboxItems {
            get {
                // Parses the bytes once, then drops the stream, so later reads return the same
                // list without parsing again.
                if (deserializeStream != null) {
                    LoadFromStream(deserializeStream);
                    deserializeStream = null;
                }
                return toolboxItems;
            }
        }

        public void Clear() {
            // Drops any unparsed bytes as well, so they are never loaded into the cleared list.
            deserializeStream = null;
            toolboxItems.Clear();
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
            // Unparsed bytes are passed through as they are, so items that were never read survive
            // a second round trip unchanged.
            MemoryStream stream = deserializeStream;
            if (stream == null) {
                stream = new MemoryStream();
                SaveToStream(stream);
            }
            info.AddValue("SerializedStreamBytes", stream.ToArray());
        }

        // serialize the tool items.
        private void SaveToStream(Stream stream) {
            BinaryWriter binWrite = new BinaryWriter(stream);
            // The count prefix is what LoadFromStream reads first to know how many items follow.
            binWrite.Write(toolboxItems.Count);
            for (int i = 0; i < toolboxItems.Count; i++) {
                ToolboxItem item = (ToolboxItem)toolboxItems[i];
                Formatter.Serialize(stream, item);
            }
        }

        // load the tool items back from the stream.
        private void LoadFromStream(Stream stream) {
            toolboxItems.Clear();
            BinaryReader binRead = new BinaryReader(stream);
            // Expects the layout written by SaveToStream: an Int32 count followed by that many
            // formatter payloads.
            int count = binRead.ReadInt32();
            for (int i = 0; i < count; i++) {
                try {
                    // An item that fails to deserialize is left out, so the list can end up
                    // shorter than the count.
                    toolboxItems.Add((ToolboxItem)Formatter.Deserialize(stream));
                } catch (Exception) {
                }
            }
        }

        private BinaryFormatter Formatter {
            get {
                if (binaryFormatter == null) {
                    binaryFormatter = new BinaryFormatter();
                }
                return binaryFormatter;
            }
        }
    } // ToolboxItemData
} // Elrevia.Studio.Host
