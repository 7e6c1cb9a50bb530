/*
 * Declares the ControlNode20 metaclass name and ActivityNode as its only parent. The activity
 * final, flow final, initial, fork, join, merge and decision node types list it as a parent.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class ControlNode
	{
		#region METACLASS
		
		public const String METACLASS = "ControlNode20";
		
		#endregion

		public ControlNode()
		{
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type ActivityNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ActivityNode);
		}
	}
}
