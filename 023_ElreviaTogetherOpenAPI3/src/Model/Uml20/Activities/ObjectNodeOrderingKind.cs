/*
 * Holds the four ordering values ordered, unordered, fifo and lifo used by the "@ordering"
 * property of CompleteActivities_ObjectNode, where "ordered" is the default.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using System;
	
	public class ObjectNodeOrderingKind
	{
		#region ordered

		public const String ORDERED = "ordered";
		
		#endregion
		#region unordered

		public const String UNORDERED = "unordered";
		
		#endregion
		#region fifo

		public const String FIFO = "fifo";
		
		#endregion
		#region lifo

		public const String LIFO = "lifo";
		
		#endregion

		public ObjectNodeOrderingKind()
		{
		}
	}
}
