using System;

using Elrevia.Delphi;

namespace Elrevia.Vcl.Controls
{
	/// <summary>
	/// The type of a control's ImeName property (an input method's name, a string the designer
	/// offers a list for), which marks the property and which the form designer registers its IME
	/// name editor for.
	/// </summary>
	public class TImeName : TUniqueTypeModifier
	{
		/// <summary>
		/// The implementation type behind TImeName is string.
		/// </summary>
		public static Type GetImplType() => typeof(string);
	}
}
