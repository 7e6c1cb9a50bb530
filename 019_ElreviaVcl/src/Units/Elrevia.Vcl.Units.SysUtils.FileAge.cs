namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// FileAge: a file's last write time as a DOS file date, -1 when there is no such file; the
    /// form designer compares it with the time it read a form file at.
    /// </summary>
    public sealed partial class SysUtils
    {
        public static int FileAge(string FileName)
        {
            if (!System.IO.File.Exists(FileName))
                return -1;
            return DateTimeToFileDate((Elrevia.Delphi.TDateTime)System.IO.File.GetLastWriteTime(FileName));
        }
    }
}
