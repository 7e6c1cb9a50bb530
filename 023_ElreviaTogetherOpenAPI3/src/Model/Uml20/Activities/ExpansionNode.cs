/*
 * Declares the ExpansionNode20 metaclass name with parents TopLevelElement and ObjectNode. Neither
 * it nor ExpansionRegion declares an aggregation or association to the other.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class ExpansionNode
	{
		#region METACLASS
		
		public const String METACLASS = "ExpansionNode20";
		
		#endregion

		public ExpansionNode()
		{
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type TopLevelElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TopLevelElement);
			public static readonly Type ObjectNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ObjectNode);
		}
	}
}
