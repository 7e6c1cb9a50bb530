namespace Elrevia.Together.OpenAPI3.Model.Extension.Cache
{
    /// <summary>
    /// An element that caches its property values; performers clear a value that they changed.
    /// </summary>
    public interface PropertyCache
    {
        void ClearPropertyCache(string propertyName);
        void ClearPropertyCache(string propertyName, bool notify);
    }

    /// <summary>
    /// A link that caches its source and destination; cleared when a participant changes.
    /// </summary>
    public interface LinkParticipantsCache
    {
        void ClearParticipantsCache(bool notify);
    }
}
