/*
 * Declares the ActivityDiagram20 metaclass name and its two parents, DesignDiagram and
 * UML20Element. It has no properties, aggregations or associations classes.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class ActivityDiagram
	{
		#region METACLASS
		
		public const String METACLASS = "ActivityDiagram20";
		
		#endregion

		public ActivityDiagram()
		{
		}
		
		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type DesignDiagram = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.DesignDiagram);
			public static readonly Type UML20Element = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element);
		}
	}
}
