/*
 * Declares the ControlFlow20 metaclass name and ActivityEdge as its only parent. It declares no
 * properties or associations of its own.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class ControlFlow
	{
		#region METACLASS
		
		public const String METACLASS = "ControlFlow20";
		
		#endregion

		public ControlFlow()
		{
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type ActivityEdge = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Activities.ActivityEdge);
		}
	}
}
