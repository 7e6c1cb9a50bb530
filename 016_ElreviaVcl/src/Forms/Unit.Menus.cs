using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Forms {
	public partial class Unit {
		public static bool IsAccel(ushort VK, [In()]string Str) {
			return Elrevia.Vcl.Units.SysUtils.CompareText(Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b((char)VK), Vcl.Menus.Unit.GetHotkey(Str)) == 0;
		}
		/// <summary>
		/// SPI_GETNONCLIENTMETRICS (41) requires cbSize in the first field, hence the WriteInt32.
		/// NCM is left unchanged when the call fails. The buffer is freed on every path.
		/// </summary>
		public static bool GetNonClientMetrics(ref tagNONCLIENTMETRICS NCM) {
			bool __result = default(bool);
			int size;
			bool found = false;
			size = Marshal.SizeOf(typeof(tagNONCLIENTMETRICS));
			IntPtr buffer = Marshal.AllocHGlobal(size);
			try {
				Marshal.WriteInt32(buffer, size);
				if (Elrevia.Vcl.Windows.Unit.SystemParametersInfo(41, ((uint)(size)), buffer, 0) != (LongBool)0) {
					NCM = ((Elrevia.Vcl.Windows.tagNONCLIENTMETRICS)Marshal.PtrToStructure(buffer, typeof(Elrevia.Vcl.Windows.tagNONCLIENTMETRICS)));
					found = true;
				}
				__result = found;
			}
			finally {
				Marshal.FreeHGlobal(buffer);
			}
			return __result;
		}
	}
}
