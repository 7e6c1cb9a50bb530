namespace Elrevia.Together.OpenAPI3.Resources
{
    /// <summary>
    /// What a registered resource is found by: the metaclass with its stereotype, orientation,
    /// shortcut, view type, property and language, the kind of resource and the image size. A
    /// field not set stays null.
    /// </summary>
    public class ResourceKey
    {
        public string Metaclass;
        public string Stereotype;
        public string Orientation;
        public string Shortcut;
        public string Viewtype;
        public string PropertyName;
        public string Language;
        public ResourceType Type;
        public BitmapType Size;
    }
}
