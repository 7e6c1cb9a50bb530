/*
 * Loads extension providers singly or in a batch, unloads them by group name, and enumerates the
 * loaded ones for a type string.
 */
using System;
using System.Collections;



namespace Elrevia.Together.OpenAPI3.ModuleManager
{
	public interface IExtensionProviderManager
    { 
        void Load( params IExtensionProvider[] providers );
        
        void Load( IExtensionProvider provider );
        
        void Unload( string groupName );

        IEnumerator GetLoadedExtensions( String type );
    }
}
