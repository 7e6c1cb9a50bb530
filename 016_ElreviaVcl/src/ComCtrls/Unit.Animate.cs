namespace Elrevia.Vcl.ComCtrls
{
	public partial class Unit
	{
		private static int FComCtlVersion;

		/// <summary>comctl32's version, major in the high word (5.80 is 0x00050050); 0 where it is not found, asked again then.</summary>
		public static int GetComCtlVersion()
		{
			if (FComCtlVersion == 0)
			{
				string Path = System.IO.Path.Combine(System.Environment.SystemDirectory, "comctl32.dll");
				if (System.IO.File.Exists(Path))
				{
					System.Diagnostics.FileVersionInfo Info = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path);
					FComCtlVersion = Info.FileMajorPart << 16 | Info.FileMinorPart;
				}
			}
			return FComCtlVersion;
		}
	}
}
