/*
 * Node metadata for Event, allowing outgoing association links to classes, interfaces, structs,
 * enums, delegates and modules.
 */
using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.ModelPerformers
{
	public class EventData : NodeMetaData
	{
		public EventData()  : base("Event")
		{
			addOutgoing("Association Link", new String[] { "Class", "Interface", "Struct", "Enum", "Delegate", "Module" });
		}
	}
}
