/*
 * Resource extension provider that exposes string and image resource descriptors plus an
 * associated assembly.
 */
using System.Reflection;


namespace Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider
{
	public interface IResourceExtensionProvider : IExtensionProvider
	{		
		IRegistryItemDescriptor[] StringResources	{ get; }
		IRegistryItemDescriptor[] ImageResources	{ get; }
		Assembly Assembly { get; }
	}
}
