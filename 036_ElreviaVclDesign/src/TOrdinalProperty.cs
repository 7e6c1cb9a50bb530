/*
 * Base for ordinal property editors. It reports whether all selected instances hold the same
 * ordinal and limits edited text to 63 characters.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.DesignEditors
{
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TOrdinalProperty : TPropertyEditor
	{
		public override bool AllEqual()
		{
			int num;
			int num2;
			int num3;
			bool flag = true;
			// With one instance, or none, the result stays true. Otherwise the first instance
			// whose ordinal differs from instance 0 ends the scan with false.
			if (this.PropCount > 1)
			{
				num3 = this.GetOrdValue();
				int num4 = 1;
				num = this.PropCount - 1;
				num2 = num4;
				if (num >= num2)
				{
					num++;
					do
					{
						if (this.GetOrdValueAt(num2) != num3)
						{
							flag = false;
							break;
						}
						num2++;
					}
					while (num2 != num);
				}
			}
			return flag;
		}

		public override int GetEditLimit()
		{
			int num;
			// 0x3f is 63 characters, shorter than the 2047 of the base editor.
			num = 0x3f;
			return num;
		}

		static TOrdinalProperty()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
		}

		public TOrdinalProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
		}
	}
}
