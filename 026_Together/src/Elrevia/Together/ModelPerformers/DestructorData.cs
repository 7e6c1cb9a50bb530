/*
 * Node metadata for Destructor, allowing outgoing association links to classes, interfaces,
 * structs, enums, delegates and modules.
 */
using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.ModelPerformers
{
	public class DestructorData : NodeMetaData
	{
		public DestructorData()  : base("Destructor")
		{
			addOutgoing("Association Link", new String[] { "Class", "Interface", "Struct", "Enum", "Delegate", "Module" });
		}
	}
}
