/*
 * Names a property and states whether its value may be cached.
 */
using System;


namespace Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider
{
	public interface IPropertyDescriptor
	{
		String PropertyName 	{ get; }
		bool IsCachable			{ get; }
	}
}
