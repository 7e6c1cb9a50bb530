/*
 * Declares the AnonymousObjectNode20 metaclass name and its parents, TopLevelElement and
 * ObjectNode, held as Type objects from typeof. It adds no properties, aggregations or
 * associations.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class AnonymousObjectNode
	{
		#region METACLASS
		
		public const String METACLASS = "AnonymousObjectNode20";
		
		#endregion

		public AnonymousObjectNode()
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
