/*
 * Declares the node metadata named "Object". It registers Dependency Link as a self link, adds
 * eight properties all with a false flag, and allows outgoing Note Links to Note nodes.
 */
using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.ModelBasics.MetaData
{
	/// <summary>Metadata for object node.</summary>
	public class ObjectData : NodeMetaData
	{
		public ObjectData() : base("Object")
		{
			addSelfLink("Dependency Link");
			addProperty("$name", false);
			addProperty("@stereotype", false);
			addProperty("$persistence", false);
			addProperty("Instantiates", false);
			addProperty("$concurrent", false);
			addProperty("$active", false);
			addProperty("$multiple_instance", false);
			addProperty("$state", false);
			//setLinks
			addOutgoing("Note Link", new String[] { "Note" });
		}//Object
	}//ObjectData 
}
