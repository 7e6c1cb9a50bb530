/*
 * Declares the metaclass constant and the two parents, TypedElement and ActivityNode, for the
 * object node types. Pin, CentralBufferNode, ExpansionNode, ActivityParameterNode,
 * AnonymousObjectNode and CompleteActivities_ObjectNode list it as a parent.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class ObjectNode
	{
		#region METACLASS
		
		public const String METACLASS = "AnonymousObjectNode20";
		
		#endregion

		public ObjectNode()
		{
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type TypedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.TypedElement);
			public static readonly Type ActivityNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ActivityNode);
		}
	}
}
