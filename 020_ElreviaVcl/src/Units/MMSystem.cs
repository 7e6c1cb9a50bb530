/*
 * Declares the winmm.dll functions that send MCI commands and read MCI error text, and unpacks the
 * track, minute and second bytes of a packed tmsf value. mciSendCommand is declared once for each
 * parameter block type, and every overload binds to the same native entry point. Callers pass
 * their block by ref and the compiler picks the overload that marshals it. The static constructor
 * forces its dependencies' initializers to run, and InitializeMMSystem is empty.
 */
namespace Elrevia.Vcl.Units
{
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using Elrevia.Vcl.MMSystem;
	using Elrevia.Vcl.Windows;
	using System.Resources;
	using System;
	using System.Text;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;

	/// <remarks>
	/// This compilation unit contains declarations imported from WinMM.dll.
	/// </remarks>
	internal sealed class MMSystem
	{
		/// <summary>
		/// Writes the text for error code mcierr into pszText, whose capacity must be at least
		/// uLength characters; the result is nonzero on success.
		/// </summary>
		[DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="mciGetErrorString")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool mciGetErrorString(uint mcierr, StringBuilder pszText, uint uLength);
		/// <summary>
		/// mciId names the open device, uMessage the command and dwParam1 its flags as a
		/// pointer-sized value. The block goes by reference so the device can fill its output
		/// fields. The result is 0 on success, or an MCI error code that mciGetErrorString can turn
		/// into text.
		/// </summary>
		[DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="mciSendCommand")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static uint mciSendCommand(uint mciId, uint uMessage, [THandle] IntPtr dwParam1, ref tagMCI_GENERIC_PARMS dwParam2);
		[DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="mciSendCommand")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static uint mciSendCommand(uint mciId, uint uMessage, [THandle] IntPtr dwParam1, ref tagMCI_OPEN_PARMS dwParam2);
		[DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="mciSendCommand")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static uint mciSendCommand(uint mciId, uint uMessage, [THandle] IntPtr dwParam1, ref tagMCI_PLAY_PARMS dwParam2);
		[DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="mciSendCommand")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static uint mciSendCommand(uint mciId, uint uMessage, [THandle] IntPtr dwParam1, ref tagMCI_RECORD_PARMS dwParam2);
		[DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="mciSendCommand")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static uint mciSendCommand(uint mciId, uint uMessage, [THandle] IntPtr dwParam1, ref tagMCI_SEEK_PARMS dwParam2);
		[DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="mciSendCommand")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static uint mciSendCommand(uint mciId, uint uMessage, [THandle] IntPtr dwParam1, ref tagMCI_ANIM_STEP_PARMS dwParam2);
		[DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="mciSendCommand")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static uint mciSendCommand(uint mciId, uint uMessage, [THandle] IntPtr dwParam1, ref tagMCI_SET_PARMS dwParam2);
		[DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="mciSendCommand")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static uint mciSendCommand(uint mciId, uint uMessage, [THandle] IntPtr dwParam1, ref tagMCI_STATUS_PARMS dwParam2);
		[DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="mciSendCommand")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static uint mciSendCommand(uint mciId, uint uMessage, [THandle] IntPtr dwParam1, ref MCI_SAVE_PARMS dwParam2);
		[DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="mciSendCommand")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static uint mciSendCommand(uint mciId, uint uMessage, [THandle] IntPtr dwParam1, ref tagMCI_ANIM_WINDOW_PARMS dwParam2);
		[DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="mciSendCommand")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static uint mciSendCommand(uint mciId, uint uMessage, [THandle] IntPtr dwParam1, ref tagMCI_ANIM_RECT_PARMS dwParam2);
		[DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="mciSendCommand")]
		[SuppressUnmanagedCodeSecurity]
		internal extern static uint mciSendCommand(uint mciId, uint uMessage, [THandle] IntPtr dwParam1, ref tagMCI_GETDEVCAPS_PARMS dwParam2);




		static MMSystem()
		{
			RuntimeHelpers.RunClassConstructor(typeof(MMSystem).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			InitializeMMSystem();
		}

		/// <summary>
		/// Keeps only the lowest byte. The unchecked casts drop higher bits without an overflow
		/// check, so 1967363 (0x001E0503) gives track 3, and negative inputs are cut down the same
		/// way.
		/// </summary>
		internal static byte mci_TMSF_Track(int tmsf)
		{
			byte result = unchecked((byte)((ushort)tmsf));
			return result;
		}
		/// <summary>
		/// The cast to ushort binds before the shift, so this keeps bits 8 to 15, and 0x001E0503
		/// gives 5.
		/// </summary>
		internal static byte mci_TMSF_Minute(int tmsf)
		{
			byte result = unchecked((byte)((ushort)tmsf >> 8));
			return result;
		}
		/// <summary>
		/// Here the shift comes before the casts, which then keep bits 16 to 23, so 0x001E0503
		/// gives 30. None of these three methods reads the top byte. The arithmetic shift of a
		/// negative value does not change the bits that are kept.
		/// </summary>
		internal static byte mci_TMSF_Second(int tmsf)
		{
			byte result = unchecked((byte)((ushort)(tmsf >> 16)));
			return result;
		}
		/// <summary>
		/// The body is empty, so calling it directly or more than once changes nothing.
		/// </summary>
		internal static void InitializeMMSystem()
		{
		}

		// region For internal use only
		private class MciParmCache
		{
			private tagMCI_GENERIC_PARMS TMCI_Generic_Parms;
			private tagMCI_GENERIC_PARMS MCI_GENERIC_PARMS;
			private tagMCI_OPEN_PARMS TMCI_Open_Parms;
			private tagMCI_OPEN_PARMS MCI_OPEN_PARMS;
			private tagMCI_PLAY_PARMS TMCI_Play_Parms;
			private tagMCI_PLAY_PARMS MCI_PLAY_PARMS;
			private tagMCI_SEEK_PARMS TMCI_Seek_Parms;
			private tagMCI_SEEK_PARMS MCI_SEEK_PARMS;
			private tagMCI_RECORD_PARMS TMCI_Record_Parms;
			private tagMCI_RECORD_PARMS MCI_RECORD_PARMS;
			private tagMCI_ANIM_STEP_PARMS TMCI_Anim_Step_Parms;
			private tagMCI_ANIM_STEP_PARMS MCI_ANIM_STEP_PARMS;
			private tagMCI_ANIM_WINDOW_PARMS TMCI_Anim_Window_Parms;
			private tagMCI_ANIM_WINDOW_PARMS MCI_ANIM_WINDOW_PARMS;
			private tagMCI_ANIM_RECT_PARMS TMCI_Anim_Rect_Parms;
			private tagMCI_ANIM_RECT_PARMS MCI_ANIM_RECT_PARMS;
			private tagMCI_SET_PARMS TMCI_Set_Parms;
			private tagMCI_SET_PARMS MCI_SET_PARMS;
			private tagMCI_STATUS_PARMS TMCI_Status_Parms;
			private tagMCI_STATUS_PARMS MCI_STATUS_PARMS;
			private MCI_SAVE_PARMS TMCI_SaveParms;
			private tagMCI_GETDEVCAPS_PARMS TMCI_GetDevCaps_Parms;
			private tagMCI_GETDEVCAPS_PARMS MCI_GETDEVCAPS_PARMS;
		}
	}
}
