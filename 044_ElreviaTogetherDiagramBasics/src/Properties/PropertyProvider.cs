/*
 * Registers the module's property editors and inspector categories inside the constructor, so they
 * are in place as soon as the provider exists. The constructor creates the editors first, then the
 * categories, then the constraints, and the constraint step adds nothing.
 */
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.Diagram.Basics.Properties
{
	public class PropertyProvider : PropertyExtensionProvider
	{
		public PropertyProvider(System.String group) : base(group)
		{
			CreatePropertyEditors();
			CreatePropertyCategories();
			CreateConstraints();
		}
		
		private void  CreatePropertyEditors()
		{
			// Each editor sets its own id in its constructor: "$editor.color", "$editor.boolean",
			// "$editor.booleannullornot" and "$editor.textarea".
			AddPropertyEditor(new ColorEditor());
			AddPropertyEditor(new BooleanEditor());
			AddPropertyEditor(new BooleanNullOrNotEditor());
			AddPropertyEditor(new TextAreaEditor());
		}
		
		
		private void  CreatePropertyCategories()
		{
			// One resource provider, obtained for the calling code, resolves every category's name
			// and description keys. Each category id has the form "$property.category.<name>",
			// with keys "category.<name>.name" and "category.<name>.description".
			IResProvider resProvider = ResourcesAccess.ResManager.CallerResourceProvider();
			AddCategory(new Category("$property.category.general", "category.general.name", "category.general.description", resProvider));
			AddCategory(new Category("$property.category.design", "category.design.name", "category.design.description", resProvider));
			AddCategory(new Category("$property.category.comments", "category.comments.name", "category.comments.description", resProvider));
			AddCategory(new Category("$property.category.description", "category.description.name", "category.description.description", resProvider));
			AddCategory(new Category("$property.category.client", "category.client.name", "category.client.description", resProvider));
			AddCategory(new Category("$property.category.supplier", "category.supplier.name", "category.supplier.description", resProvider));
			AddCategory(new Category("$property.category.link", "category.link.name", "category.link.description", resProvider));
			AddCategory(new Category("$property.category.custom", "category.custom.name", "category.custom.description", resProvider));
			AddCategory(new Category("$property.category.constraints", "category.constraints.name", "category.constraints.description", resProvider));
		}
		
		
		private void  CreateConstraints()
		{
		}
	}
}
