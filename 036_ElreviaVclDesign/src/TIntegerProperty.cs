using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design
{
	/// <summary>
	/// Editor for integer properties. Values stored as unsigned 32-bit are shown and accepted in
	/// the unsigned range.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public class TIntegerProperty : TOrdinalProperty
	{
		public override string GetValue()
		{
			TTypeData data = TypInfo.GetTypeData(this.GetPropType());
			string str;
			if (data.OrdType() == TOrdType.otULong)
			{
				// The stored int is read as unsigned before widening, so a stored -1 shows as
				// 4294967295.
				str = SysUtils.IntToStr((long)((ulong)((uint)this.GetOrdValue())));
			}
			else
			{
				str = SysUtils.IntToStr(this.GetOrdValue());
			}
			return str;
		}

		public override void SetValue([In] string Value)
		{
			long num = SysUtils.StrToInt64(Value);
			TTypeData data = TypInfo.GetTypeData(this.GetPropType());
			if (data.OrdType() == TOrdType.otULong)
			{
				// The bounds are reinterpreted the same way, so text up to the unsigned maximum
				// passes the check.
				if ((num < (long)((ulong)((uint)data.MinValue()))) || (num > (long)((ulong)((uint)data.MaxValue()))))
				{
					TIntegerProperty.RaiseOutOfRangeException((long)((ulong)((uint)data.MinValue())), (long)((ulong)((uint)data.MaxValue())));
				}
            }
            else if ((num < data.MinValue()) || (num > data.MaxValue()))
			{
				TIntegerProperty.RaiseOutOfRangeException(data.MinValue(), data.MaxValue());
			}
			// In an unchecked context, narrowing wraps values above int.MaxValue; 4294967295 is
			// stored as -1, which GetValue reads back unchanged.
			this.SetOrdValue((int)num);
		}

		/// <summary>
		/// Runs the DesignEditors unit's class constructor before this type is first used.
		/// </summary>
		static TIntegerProperty()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
		}

		public TIntegerProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
		}

		private static void RaiseOutOfRangeException([In] params object[] Args)
		{
			throw EPropertyError.CreateFmt(EPropertyError.__n063de4274ec83fd204eb4737.__nb235c1e93c71e7796b98d39c, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Design.Units.DesignEditors), "Elrevia.Vcl.Design.DesignEditors:SOutOfRange"), Args);
		}
	}
}
