/*
 * Declares the Pin20 metaclass name and ObjectNode as its only parent. InputPin and OutputPin both
 * list Pin, and ValuePin reaches it through InputPin.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class Pin
	{
		#region METACLASS
		
		public const String METACLASS = "Pin20";
		
		#endregion

		public Pin()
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
