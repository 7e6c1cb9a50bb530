namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    /// <summary>
    /// One step of a unique name: the metaclass, name and language of an element and its place
    /// under its parent. UniqueNameDescriptorAdapter is the base implementation.
    /// </summary>
    public interface UniqueNameDescriptor
    {
        string getUin();
        object getIdentityObject();
        object getIdentityObjectKey();
        int getPriority();
        string getMetaclass();
        string getName();
        int getAutoSourceId();
        void ClearUinCache();
        bool IsReference();
        string getLanguage();
        string getParentUin();
        string getElementKind();
        string getOriginUin();
        bool isCompatibleWith(UniqueNameDescriptor parallelDescriptor);
    }
}
