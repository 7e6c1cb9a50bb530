/*
 * Declares the OutputPin20 metaclass name and Pin as its only parent. Action names OutputPin20 as
 * the child metaclass of its "output" aggregation.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class OutputPin
	{
		#region METACLASS
		
		public const String METACLASS = "OutputPin20";
		
		#endregion

		public OutputPin()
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
