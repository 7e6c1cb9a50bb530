/*
 * Declares the SelectionBehaviorLink metaclass name and the Uml20 Together Association type as its
 * only parent. Its name string has no "20" suffix, unlike most metaclass names here.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class SelectionBehaviorLink
	{
		#region METACLASS
		
		public const String METACLASS = "SelectionBehaviorLink";
		
		#endregion

		public SelectionBehaviorLink()
		{
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type Association = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.Association);
		}
	}
}
