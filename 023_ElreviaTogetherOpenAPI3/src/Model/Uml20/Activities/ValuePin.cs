/*
 * Declares the ValuePin20 metaclass, an InputPin subtype with one string property, "@value", whose
 * default is the text "null".
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using Elrevia.Together.OpenAPI3.Model.Metainfo;
	using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
	using System;
	
	public class ValuePin
	{
		#region METACLASS
		
		public const String METACLASS = "ValuePin20";
		
		#endregion

		#region @value

		public const String VALUE = "@value";			
		
		private class VALUEPropertyData : PropertyData
		{
			private static readonly PropertyType TYPE = PropertyType.STRING_TYPE;
			
			internal VALUEPropertyData() : base(
					"@value", 
					TYPE, 
					false, 
					false, 
					"null", 
					false)
			{
			}
		}

		#endregion

		public ValuePin()
		{
		}
		
		public class properties
		{
			public properties()
			{
			}

			#region VALUE

			public static readonly PropertyData VALUE = new VALUEPropertyData();
			
			#endregion
		}

		public class generalizations
		{
			public generalizations()
			{
			}


			public static readonly Type InputPin = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Activities.InputPin);
		}
	}
}
