/*
 * Constants for the base Element metaclass: its name and one stereotype property, a string
 * property with the default text "null", exposed as a shared static instance.
 */
using Elrevia.Together.OpenAPI3.Model.Metainfo;

namespace Elrevia.Together.OpenAPI3.Model.Uml.Kernel
{
    /// <summary>
    /// This constants contains metaclass <see cref="METACLASS"/> and its properties <see cref="properties"/> names.
    /// </summary>
    public class Element
	{
		public const string METACLASS = "Element";
		public const string STEREOTYPE = "@stereotype";

		#region Nested type: STEREOTYPEPropertyData

		private class STEREOTYPEPropertyData : PropertyData
		{
			internal STEREOTYPEPropertyData()
				: base(STEREOTYPE, TYPE, false, false, "null", true)
			{
			}
			private static readonly PropertyType TYPE = PropertyType.STRING_TYPE;
		}

		#endregion

		#region Nested type: properties

		public class properties
		{
			public static readonly PropertyData STEREOTYPE = new STEREOTYPEPropertyData();
		}

		#endregion
	}
}
