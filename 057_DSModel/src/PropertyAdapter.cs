/*
 * Exposes one stored property value through the Property interface and ties it to an Element;
 * reads and writes go straight to the wrapped value, so writing null removes it.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;

internal class PropertyAdapter : Property
{
    private IDSMetaProperty source;
    private Element element;

    public PropertyAdapter(IDSMetaProperty source, Element element)
    {
        this.source = source;
        this.element = element;
    }

    /// <summary>
    /// False when newValue is already one of the property's values, including this value itself.
    /// </summary>
    public bool canSetValue(string newValue) => 
        !this.source.Owner.HasValue(newValue);

    public Element getElement() =>
        this.element;

    public string getName() =>
        this.source.Name;

    public PropertyMap getSubproperties() =>
        null;

    public string getValue() =>
        this.source.Value;

    public bool isWritable() =>
        true;

    public void setValue(string newValue)
    {
        this.source.Value = newValue;
    }
}
