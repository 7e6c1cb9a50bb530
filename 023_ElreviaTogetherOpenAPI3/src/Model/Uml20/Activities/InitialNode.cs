/*
 * Declares the InitialNode20 metaclass name with parents TopLevelElement and ControlNode. Like the
 * other control node types here, it defines no properties, aggregations or associations.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class InitialNode
	{
		#region METACLASS
		
		public const String METACLASS = "InitialNode20";
		
		#endregion

		public InitialNode()
		{
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type TopLevelElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TopLevelElement);
			public static readonly Type ControlNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ControlNode);
		}
	}
}
