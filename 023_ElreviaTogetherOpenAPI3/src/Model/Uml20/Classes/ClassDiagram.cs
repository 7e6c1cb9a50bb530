/*
 * Declares the ClassDiagram20 metaclass with parents DesignDiagram and UML20Element and one
 * boolean property keyed "$defaultDiagram", defaulting to the text "false".
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Classes
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class ClassDiagram
	{
		#region METACLASS
		
		public const String METACLASS = "ClassDiagram20";
		
		#endregion

		#region $defaultDiagram

		/// <summary>
		/// The key starts with "$" rather than the "@" used by the other property keys in this
		/// namespace group.
		/// </summary>
		public const String DEFAULT_DIAGRAM = "$defaultDiagram";			
		
		private class DEFAULT_DIAGRAMPropertyData : PropertyData
		{
			private static readonly PropertyType TYPE = PropertyType.BOOLEAN_TYPE;
			
			/// <summary>
			/// The third argument is true here, while every other property descriptor among these
			/// types passes false in that position.
			/// </summary>
			internal DEFAULT_DIAGRAMPropertyData() : base(
					"$defaultDiagram", 
					TYPE, 
					true, 
					false, 
					"false", 
					false)
			{
			}
		}

		#endregion

		public ClassDiagram()
		{
		}
		
		public class properties
		{
			public properties()
			{
			}

			#region DEFAULT_DIAGRAM

			public static readonly PropertyData DEFAULT_DIAGRAM = new DEFAULT_DIAGRAMPropertyData();
			
			#endregion
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type DesignDiagram = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.DesignDiagram);
			public static readonly Type UML20Element = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element);
		}
	}
}
