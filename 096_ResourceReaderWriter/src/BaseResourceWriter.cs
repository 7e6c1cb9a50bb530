namespace ResourceReaderWriter
{
    // Summary:
    //     Base of the resource writers.
    public abstract class BaseResourceWriter
    {
        public abstract void AddResource(string key, string data);
        public abstract void AddResource(string key, object data);
        public abstract void Close();
    }
}
