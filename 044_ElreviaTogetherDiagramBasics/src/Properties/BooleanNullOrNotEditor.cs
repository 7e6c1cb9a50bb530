/*
 * Boolean editor variant that stores "null or not": any non-null value counts as true and null
 * counts as false. Its converter translates between that encoding and the true/false display
 * texts.
 */
using System;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Inspector;

namespace Elrevia.Together.Diagram.Basics.Properties
{
	class BooleanNullOrNotEditor : BooleanEditor
	{
		public BooleanNullOrNotEditor() : base("$editor.booleannullornot")
		{
		}

		protected override IPropertyValueConverter createConverter()
		{
			return new BooleanValueConverter(this);
		}

		private class BooleanValueConverter : IPropertyValueConverter
		{
			private BooleanNullOrNotEditor myOuter;
			static private readonly Hashset _allowedTrues = new Hashset(
				new String[]{"true", bool.TrueString, "1"});
		
			public BooleanValueConverter(BooleanNullOrNotEditor editor)
			{
				myOuter = editor;
			}
		
			/// <summary>
			/// The input is lowered first, so "TRUE" or "1" gives an empty string, meaning true.
			/// Anything else, including null, gives null.
			/// </summary>
			public String ConvertFromDisplayValue(String displayValue)
			{
				String val = null;
				if (displayValue != null)
				{
					if (_allowedTrues.Contains(displayValue.ToLower()))
					{
						val = "";
					}
				}
				return val;
			}
		
			/// <summary>
			/// An empty string still shows as true. If the editor's internal-to-display table has
			/// no entry, the raw value is returned.
			/// </summary>
			public String ConvertToDisplayValue(String val)
			{
				String newval = (val == null ? bool.FalseString : bool.TrueString);
				String disp = myOuter.myInternal2Display[newval] as String;
				newval = disp == null ? val : disp;
				return newval;
			}
		}
	}
}
