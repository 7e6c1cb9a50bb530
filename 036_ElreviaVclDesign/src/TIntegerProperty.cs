/*
 * Edits integer properties as decimal text. The ordinal is read and written as an int, so for the
 * otULong kind both display and range checks reinterpret its bits as unsigned.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.DesignEditors
{
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TIntegerProperty : TOrdinalProperty
	{
		public override string GetValue()
		{
			Elrevia.Vcl.TypInfo.TTypeData data = Elrevia.Vcl.TypInfo.Unit.GetTypeData(this.GetPropType());
			string str;
			// For otULong, a stored -1 is shown as 4294967295 rather than -1.
			if (data.OrdType() == Elrevia.Vcl.TypInfo.TOrdType.otULong)
			{
				str = Elrevia.Vcl.Units.SysUtils.IntToStr((long)((ulong)((uint)this.GetOrdValue())));
			}
			else
			{
				str = Elrevia.Vcl.Units.SysUtils.IntToStr(this.GetOrdValue());
			}
			return str;
		}

		public override void SetValue([In] string Value)
		{
			// The text is parsed as 64-bit so that values above int.MaxValue can still be compared
			// against unsigned bounds before storing.
			long num = Elrevia.Vcl.Units.SysUtils.StrToInt64(Value);
			Elrevia.Vcl.TypInfo.TTypeData data = Elrevia.Vcl.TypInfo.Unit.GetTypeData(this.GetPropType());
			if (data.OrdType() == Elrevia.Vcl.TypInfo.TOrdType.otULong)
			{
				// Unsigned bounds are compared in long form. A value that passes is then cast to
				// int for storage, which GetValue reverses by reading it back as unsigned.
				if ((num < (long)((ulong)((uint)data.MinValue()))) || (num > (long)((ulong)((uint)data.MaxValue()))))
				{
					TIntegerProperty.RaiseOutOfRangeException((long)((ulong)((uint)data.MinValue())), (long)((ulong)((uint)data.MaxValue())));
				}
            }
            else if ((num < data.MinValue()) || (num > data.MaxValue()))
			{
				TIntegerProperty.RaiseOutOfRangeException(data.MinValue(), data.MaxValue());
			}
			this.SetOrdValue((int)num);
		}

		static TIntegerProperty()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
		}

		public TIntegerProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
		}

		/// <summary>
		/// Throws EPropertyError with the SOutOfRange message formatted with the given bounds, so a
		/// caller never continues past it.
		/// </summary>
		private static void RaiseOutOfRangeException([In] params object[] Args)
		{
			throw Elrevia.Vcl.TypInfo.EPropertyError.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(Elrevia.Vcl.TypInfo.EPropertyError).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignEditors.Unit), "Elrevia.Vcl.Design.DesignEditors:SOutOfRange"), Args);
		}
	}
}
