using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	public sealed partial class DwmApi
	{
		[DllImport("dwmapi.dll", EntryPoint = "DwmIsCompositionEnabled")]
		public static extern int DwmIsCompositionEnabled(out LongBool pfEnabled);

		/// <summary>
		/// Whether the desktop composes windows (written from its callers: a dock tab set's panel
		/// hides at once, unanimated, when it does). Asks Win32; false on a system without dwmapi.
		/// </summary>
		public static bool DwmCompositionEnabled()
		{
			LongBool Enabled;
			try
			{
				return DwmIsCompositionEnabled(out Enabled) == 0 && Enabled != 0;
			}
			catch (System.DllNotFoundException)
			{
				return false;
			}
		}
	}
}
