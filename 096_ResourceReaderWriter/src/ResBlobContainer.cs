namespace ResourceReaderWriter
{
    // Summary:
    //     A resource kept as its serialized bytes with its type name, for a type that can't
    //     be loaded here; it is written back unchanged.
    public class ResBlobContainer
    {
        public ResBlobContainer(string typeName, byte[] serializedData)
        {
            this.TypeName = typeName;
            this.SerializedData = serializedData;
        }

        public string TypeName { get; private set; }
        public byte[] SerializedData { get; private set; }
    }
}
