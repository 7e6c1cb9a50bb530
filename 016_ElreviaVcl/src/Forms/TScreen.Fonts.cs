using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Forms
{
	/// <summary>
	/// The screen's installed font names and input methods, read the first time they are asked for,
	/// as the design-time font name and IME name editors list them.
	/// </summary>
	public partial class TScreen
	{
		internal TStringList FFonts;
		internal TStringList FImes;

		/// <summary>The names of the font families installed, sorted.</summary>
		public TStrings Fonts
		{
			get
			{
				if (FFonts == null)
				{
					FFonts = new TStringList();
					FFonts.Sorted = true;
					foreach (System.Drawing.FontFamily Family in new System.Drawing.Text.InstalledFontCollection().Families)
						FFonts.Add(Family.Name);
				}
				return FFonts;
			}
		}

		/// <summary>The descriptions of the installed keyboard layouts that are input methods.</summary>
		public TStrings Imes
		{
			get
			{
				if (FImes == null)
				{
					FImes = new TStringList();
					int Count = GetKeyboardLayoutList(0, null);
					uint[] Layouts = new uint[Count];
					GetKeyboardLayoutList(Count, Layouts);
					StringBuilder Description = new StringBuilder(256);
					foreach (uint Layout in Layouts)
						if (ImmIsIME(Layout) && ImmGetDescription(Layout, Description, Description.Capacity) > 0)
							FImes.Add(Description.ToString());
				}
				return FImes;
			}
		}

		[DllImport("user32.dll", EntryPoint = "GetKeyboardLayoutList")]
		internal static extern int GetKeyboardLayoutList(int nBuff, uint[] lpList);

		[DllImport("imm32.dll", EntryPoint = "ImmIsIME")]
		internal static extern bool ImmIsIME(uint hKL);

		[DllImport("imm32.dll", EntryPoint = "ImmGetDescription", CharSet = CharSet.Auto)]
		internal static extern int ImmGetDescription(uint hKL, StringBuilder lpszDescription, int uBufLen);
	}
}
