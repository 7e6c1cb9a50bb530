/*
 * Declares the ExpansionRegion20 metaclass name with StructuredActivityNode as its only parent.
 * That parent declares the containedNode and containedEdge aggregations.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class ExpansionRegion
	{
		#region METACLASS
		
		public const String METACLASS = "ExpansionRegion20";
		
		#endregion

		public ExpansionRegion()
		{
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type StructuredActivityNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Activities.StructuredActivityNode);
		}
	}
}
