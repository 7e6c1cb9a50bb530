namespace Elrevia.Vcl.Forms
{
	public partial class TScreen
	{
		internal string FDefaultIme = "";
		internal uint FDefaultKbLayout;
		internal bool FKbLayoutRead;

		/// <summary>The input method that was active when the program started (none here: empty).</summary>
		public string DefaultIme { get { return FDefaultIme; } }

		/// <summary>The keyboard layout of the program's start, read from the system the first time.</summary>
		public uint DefaultKbLayout
		{
			get
			{
				if (!FKbLayoutRead)
				{
					FDefaultKbLayout = GetKeyboardLayout(0);
					FKbLayoutRead = true;
				}
				return FDefaultKbLayout;
			}
		}

		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetKeyboardLayout")]
		internal static extern uint GetKeyboardLayout(uint idThread);
	}
}
