/*
 * Declares the InputPin20 metaclass name and Pin as its only parent. Action and SendSignalAction
 * name InputPin20 as the child metaclass of their "input" and "target" aggregations.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class InputPin
	{
		#region METACLASS
		
		public const String METACLASS = "InputPin20";
		
		#endregion

		public InputPin()
		{
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type Pin = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Activities.Pin);
		}
	}
}
