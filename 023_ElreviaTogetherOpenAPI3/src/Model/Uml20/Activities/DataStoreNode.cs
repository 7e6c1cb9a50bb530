/*
 * Declares the DataStoreNode20 metaclass name and its parents, TopLevelElement and
 * CentralBufferNode. CentralBufferNode in turn lists ObjectNode, which lists ActivityNode.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class DataStoreNode
	{
		#region METACLASS
		
		public const String METACLASS = "DataStoreNode20";
		
		#endregion

		public DataStoreNode()
		{
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type TopLevelElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TopLevelElement);
			public static readonly Type CentralBufferNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Activities.CentralBufferNode);
		}
	}
}
