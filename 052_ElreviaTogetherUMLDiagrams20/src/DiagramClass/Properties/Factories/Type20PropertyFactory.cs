using System;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Properties.Factories
{
	/// <summary> Factory that produces type choosing properties for UML 2.0 models
	/// </summary>
	public class Type20PropertyFactory : Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory
	{
		/// <summary>  Constructor. </summary>
		public Type20PropertyFactory(String id, String propName, String editor, String category, String displayName, String description, Elrevia.Together.OpenAPI3.Resources.IResProvider resProvider) : base(id, propName, editor, category, displayName, description, resProvider)
		{
		}

		/// <summary>  Creates an inspector property instance for a model element
		///  using this PropertyFactory configuration.</summary>
		/// <param name="element">model element which property should be created</param>
		/// <returns>IProperty instance or null if property existing for that
		/// element and PropertyFactory configuration
		/// </returns>
		public override Elrevia.Together.OpenAPI3.Inspector.IProperty CreateProperty(Elrevia.Together.OpenAPI3.Model.Elements.Element element)
		{
			// The property is built on the entity found for the element, not on the element
			// itself, so views of the same entity share one model target.
			return new Type20Property(this, Elrevia.Together.OpenAPI3.Model.Utils.ModelSearchHelper.GetEntity(element), PropertyName);
		}
	}
}
namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Properties.Factories
{

	using Element = Elrevia.Together.OpenAPI3.Model.Elements.Element;
	using IPropertyDescriptor = Elrevia.Together.OpenAPI3.Inspector.IPropertyDescriptor;
	using IPropertyEditor = Elrevia.Together.OpenAPI3.Inspector.IPropertyEditor;
	
	using TypeProperty = Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Factories.TypeProperty;
	using ChooseSingleElementEditor = Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors.ChooseSingleElementEditor;
	using Type20ExternalEditor = Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors.Type20ExternalEditor;
	
	/// <summary>  Inspector property for selecting type for UML 2.0 elements
	/// </summary>
	internal class Type20Property:TypeProperty
	{
		/// <summary> Constructor. </summary>
		public Type20Property(IPropertyDescriptor descriptor, Element element, String propertyName) : base(descriptor, element, propertyName)
		{
		}
		
		/// <summary>  Returns a property editor for selecting a type</summary>
		/// <param name="modelElement">used by editor</param>
		/// <param name="propertyName">used by editor</param>
		/// <returns>a configured type editor
		/// </returns>
		override protected ChooseSingleElementEditor getTypeEditor(Element modelElement, String propertyName)
		{
			// This override is the only change from TypeProperty: the type chooser is swapped for
			// the UML 2.0 external editor.
			return new Type20ExternalEditor(modelElement, propertyName);
		}
	}
}
