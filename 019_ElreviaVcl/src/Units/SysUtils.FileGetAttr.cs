namespace Elrevia.Vcl.Units
{
    using System.IO;

    public sealed partial class SysUtils
    {
        /// <summary>A file's attributes (faReadOnly, faHidden, faDirectory ... as the file system
        /// gives them); -1 when they can't be read (no such file, no access, a bad name).</summary>
        public static int FileGetAttr(string FileName)
        {
            try
            {
                return (int)File.GetAttributes(FileName);
            }
            catch (System.Exception)
            {
                return -1;
            }
        }
    }
}
