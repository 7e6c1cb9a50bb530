using System;
using System.IO;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Binary;

namespace Elrevia.Studio.Host {
    /// <summary>
    /// Carries a toolbox item in the host's own clipboard and drag format, and writes it to or
    /// reads it from a stream (binary serialization of the item). An item read with a validator
    /// is kept only if the assembly of its type passes that validator.
    /// </summary>
    [Serializable]
    public class ToolboxItemSerializer {
        public const string ElreviaToolboxData = "ElreviaToolboxData";
        private ToolboxItem toolboxItem;

        public ToolboxItemSerializer(ToolboxItem toolboxItem) {
            this.toolboxItem = toolboxItem;
        }

        public ToolboxItemSerializer(Stream stream, AssemblyValidator asmValidator) {
            toolboxItem = (ToolboxItem)new BinaryFormatter().Deserialize(stream);
            if (asmValidator != null) {
                Type type = toolboxItem.GetType(null);
                if (type == null || !asmValidator.ValidateAssembly(type.Assembly))
                    toolboxItem = null;
            }
        }

        public ToolboxItem ToolboxItem {
            get { return toolboxItem; }
        }

        public void SaveToStream(Stream stream) {
            new BinaryFormatter().Serialize(stream, toolboxItem);
        }
    }
}
