/*
 * Reports whether either mouse button is held, and creates, registers and makes default a single
 * XP-style action bar, which a registered finalization handler unregisters and frees. Static
 * constructors call Create on first use of each class.
 */
namespace Elrevia.Vcl.Units
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	
	//----- XPActnCtrls Globals -----
	
	public sealed class XPActnCtrls
	{
		private const int VK_LBUTTON = 1;
		private const int VK_RBUTTON = 2;
		
		static XPActnCtrls()
		{
			Create();
		}
		
		//----- XPActnCtrls Globals -----
		
		internal static bool IsMouseButtonPressed()
		{
			 // The high bit (0x8000) of GetAsyncKeyState is set while a key is down; the right
			 // button is tested first and short-circuits.
			 return ((short)Windows.GetAsyncKeyState(VK_RBUTTON) & 0x8000) != 0 || ((short)Windows.GetAsyncKeyState(VK_LBUTTON) & 0x8000) != 0;
		}
		
		
		//----- System Group -----
		
		public static void Create()
		{
		}
	}
	
	//----- XPStyleActnCtrls Globals -----
	
	public sealed class XPStyleActnCtrls
	{
		public static TXPStyleActionBars XPStyle;
		
		static XPStyleActnCtrls()
		{
			Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(XPStyleActnCtrls.Finalization));
			XPStyleActnCtrls.Create();
		}
		
		public static void Finalization()
		{
			ActnMenus.UnRegisterActnBarStyle(XPStyle);
			// Unregistered before freeing, so the registry never holds a freed style.
			XPStyle.Free();
		}
		
		//----- System Group -----
		
		public static void Create()
		{
			XPStyle = new TXPStyleActionBars();
			
			ActnMan.DefaultActnBarStyle = XPStyle.GetStyleName();
			ActnMenus.RegisterActnBarStyle(XPStyle);
		}
	}
}
