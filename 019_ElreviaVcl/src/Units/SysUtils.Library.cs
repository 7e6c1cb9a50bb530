namespace Elrevia.Vcl.Units
{
    public sealed partial class SysUtils
    {
        /// <summary>
        /// Loads a library under the given error mode (0x8000: no dialog for a missing file), the
        /// process's own error mode put back afterwards; 0 or a value of 32 or less when it fails.
        /// </summary>
        public static int SafeLoadLibrary(string FileName, uint ErrorMode)
        {
            uint OldMode = Elrevia.Vcl.Windows.Unit.SetErrorMode(ErrorMode);
            try
            {
                return Elrevia.Vcl.Windows.Unit.LoadLibrary(FileName);
            }
            finally
            {
                Elrevia.Vcl.Windows.Unit.SetErrorMode(OldMode);
            }
        }
    }
}
