/*
 * Declares the ActivityParameterNode20 metaclass name and ObjectNode as its only parent, with no
 * properties, aggregations or associations of its own.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class ActivityParameterNode
	{
		#region METACLASS
		
		public const String METACLASS = "ActivityParameterNode20";
		
		#endregion

		public ActivityParameterNode()
		{
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type ObjectNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ObjectNode);
		}
	}
}
