using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
	/// <summary>
	/// Property factory for interface extensions.
	/// </summary>
	public class InterfaceExtendsPropertyFactory : PropertyFactory
  {
    /// <summary>
    /// Window title handed through to every editor this factory's properties create.
    /// </summary>
    private string title;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="id">Id.</param>
		/// <param name="displayName">Property display name.</param>
		/// <param name="description">Property decription.</param>
		/// <param name="resProvider">Resource provider.</param>
		/// <param name="title">Editor window title.</param>
		public InterfaceExtendsPropertyFactory(string id, string displayName, string description,
        IResProvider resProvider, string title) : base(id, "$ExtendsText", 
        null, "$property.category.general", displayName, description, resProvider)
    {
      this.title = title;
    }
    /// <summary>
    /// Gets property.
    /// </summary>
    /// <param name="element">Element to get property.</param>
    /// <returns>Extends property.</returns>
    public override IProperty CreateProperty(Element element)
    {
      // The property works on the enclosing entity and carries the title so its editor can show
      // it.
      return new InterfaceExtendsProperty(this, ModelSearchHelper.GetEntity(element), 
        PropertyName, title);
    }
    /// <summary>
    /// Supplies a lazily created InterfaceExtendsEditor with the title given to the factory.
    /// </summary>
    private class InterfaceExtendsProperty : ClassProperty
    {
      private IPropertyEditor editor;
      private string title;

      public InterfaceExtendsProperty(IPropertyDescriptor descriptor, Element element,
        string propertyName, string title) : base(descriptor, element, propertyName)
      {
        this.title = title;
      }
      public override IPropertyEditor Editor
      {
        get
        {
          // Created once per property object and reused afterwards.
          if (editor == null)
          {
            editor = new InterfaceExtendsEditor(this.ModelElement, title);
          }
          return editor;
        }
      }
    }
  }
}
