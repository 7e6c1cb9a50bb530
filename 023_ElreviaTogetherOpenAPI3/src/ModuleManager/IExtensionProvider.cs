/*
 * Base contract for every extension provider: a type string and a group name.
 * ExtensionProviderType holds five string constants named for the diagram, model, action, resource
 * and property kinds.
 */
using System;


namespace Elrevia.Together.OpenAPI3.ModuleManager
{
    public struct ExtensionProviderType
    {
        public const string DIAGRAM 		= "Module.ExtType.Diagram";
        public const string MODEL   		= "Module.ExtType.Model";
        public const string ACTION  		= "Module.ExtType.Action";
        public const string RESOURCE		= "Module.ExtType.Resource";
        public const string PROPERTY        = "Module.ExtType.Property";
    }

	public interface IExtensionProvider
	{
        String Type
        {
            get;
        }

        String GroupName
        {
            get;
        }
	}
}
