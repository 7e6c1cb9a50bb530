using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.SysUtils;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Design.VCLEditors
{
	/// <summary>
	/// TFontCharsetProperty provides a custom editor for the font charset property.
	/// </summary>
	public partial class TFontCharsetProperty : TIntegerProperty
	{

		public TFontCharsetProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
		}

		/// <summary>
		/// Gets the attributes for this property editor.
		/// </summary>
		/// <returns>The set of attributes for this property editor.</returns>
		public override TPropertyAttributes GetAttributes()
		{
			return TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paSortList;
		}

		/// <summary>
		/// Returns the current value of this property.
		/// </summary>
		/// <returns>The property value as a string.</returns>
		public override string GetValue()
		{
			string Result = default;
			// A charset with no identifier falls back to its decimal number, so any byte value
			// still shows as text.
			if (!global::Elrevia.Vcl.Graphics.Unit.CharsetToIdent((byte)GetOrdValue(), ref Result))
				global::Elrevia.Vcl.Units.SysUtils.FmtStr(ref Result, "%d", new object[] { GetOrdValue() });

			return Result;
		}

		/// <summary>
		/// Returns the set of Charset values.
		/// </summary>
		/// <param name="Proc">An <see cref="Elrevia.Vcl.Classes.TGetStrProc"/> that represents the callback to invoke
		/// for each charset.</param>
		public override void GetValues(TGetStrProc Proc)
		{
			global::Elrevia.Vcl.Graphics.Unit.GetCharsetValues(Proc);
		}

		/// <summary>
		/// Sets the property value.
		/// </summary>
		/// <param name="Value">A string value which represents the new property value.</param>
		public override void SetValue(string Value)
		{
			int i = default;
			// Names are tried first; a string that is not a known charset name goes to the integer
			// editor, which parses it as a number.
			if (global::Elrevia.Vcl.Graphics.Unit.IdentToCharset(Value, ref i))
				SetOrdValue(i);
			else
				base.SetValue(Value);
		}
	}
}
