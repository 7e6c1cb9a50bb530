/*
 * Declares the Dependency20 metaclass name with parents CoreDependency, from the Uml Kernel
 * namespace, and UML20Element. It has no properties, aggregations or associations of its own.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Classes
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class Dependency
	{
		#region METACLASS
		
		public const String METACLASS = "Dependency20";
		
		#endregion

		public Dependency()
		{
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type CoreDependency = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.CoreDependency);
			public static readonly Type UML20Element = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element);
		}
	}
}
