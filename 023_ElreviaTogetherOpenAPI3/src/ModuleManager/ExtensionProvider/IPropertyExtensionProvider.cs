/*
 * Property extension provider that contributes factories, categories, infos and editors for the
 * inspector as typed arrays.
 */
using Elrevia.Together.OpenAPI3.Inspector;


namespace Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider
{
	public interface IPropertyExtensionProvider: IExtensionProvider
	{
        IPropertyFactory[] PropertyFactories { get; }
        IPropertyCategory[] PropertyCategories { get; }
        IPropertyInfo[] PropertyInfos { get; }
        IPropertyEditor[] PropertyEditors { get; }
	}
}
