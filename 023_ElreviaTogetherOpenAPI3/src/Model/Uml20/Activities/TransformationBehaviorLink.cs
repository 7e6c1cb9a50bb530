/*
 * Declares the TransformationBehaviorLink metaclass name with the Uml20 Together Association type
 * as its only parent. It has the same shape as SelectionBehaviorLink, and only the name string
 * differs.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class TransformationBehaviorLink
	{
		#region METACLASS
		
		public const String METACLASS = "TransformationBehaviorLink";
		
		#endregion

		public TransformationBehaviorLink()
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
