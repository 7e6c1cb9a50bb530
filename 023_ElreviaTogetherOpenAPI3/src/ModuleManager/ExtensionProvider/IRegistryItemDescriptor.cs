/*
 * Untyped registry item with descriptor objects, read by index or from a start index.
 */
using System;


namespace Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider
{
    public interface IRegistryItemDescriptor
    {
        Object getDescriptor( int index );

        Object[] getDescriptors( int startIndex );

        Object RegistryItem { get; }
    }
}
