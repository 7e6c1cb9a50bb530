using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.SysUtils;
using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Design.VCLEditors
{
	/// <summary>
	/// TModalResultProperty provides a custom editor for the ModalResult property.
	/// </summary>
	public partial class TModalResultProperty : TIntegerProperty
	{

		public TModalResultProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
		}

		/// <summary>
		/// Gets the attributes for this property editor.
		/// </summary>
		/// <returns>The set of attributes for this property editor.</returns>
		public override TPropertyAttributes GetAttributes()
		{
			return TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paRevertable;
		}

		/// <summary>
		/// Returns the current value of this property.
		/// </summary>
		/// <returns>The property value as a string.</returns>
		public override string GetValue()
		{
			int ModalResult = GetOrdValue();
			// The unsigned cast maps negative values to large ones, so a single test keeps the
			// index within 0..10.
			if ((uint)ModalResult < 11u)
				return Unit.ModalResults[ModalResult];
			else
				return global::Elrevia.Vcl.Units.SysUtils.IntToStr(ModalResult);

		}

		/// <summary>
		/// Returns the Modal Result values .
		/// </summary>
		/// <param name="Proc">An <see cref="Elrevia.Vcl.Classes.TGetStrProc"/> that represents the callback to invoke
		/// for each modal result.</param>
		public override void GetValues(TGetStrProc Proc)
		{
			// The loop always lists exactly 11 names, indexes 0 to 10; ait must have at least that
			// many entries.
			int i = 0;
			do
			{
				Proc.Invoke(Unit.ModalResults[i]);
				i++;
			} while (i != 11);
		}

		/// <summary>
		/// Sets the property value.
		/// </summary>
		/// <param name="Value">A string value which represents the new property value.</param>
		public override void SetValue(string Value)
		{
			// An empty string sets the value to zero.
			if (!((string.Compare(Value, "", StringComparison.Ordinal)) == 0))
			{
				int i = 0;
				do
				{
					// Names are matched case-insensitively, and the first match sets its index.
					if (global::Elrevia.Vcl.Units.SysUtils.CompareText(Unit.ModalResults[i], Value) == 0)
					{
						SetOrdValue(i);
						return;
					}
					i++;
				} while (i != 11);

				// Text matching no name goes to the integer editor to be parsed as a number.
				base.SetValue(Value);
			}
			else
				SetOrdValue(0);
		}
	}
}
