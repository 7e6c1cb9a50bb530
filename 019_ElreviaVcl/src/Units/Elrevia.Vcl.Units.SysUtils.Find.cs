namespace Elrevia.Vcl.SysUtils
{
    /// <summary>
    /// One entry found by FindFirst/FindNext: its name and attributes; FindData holds the
    /// entries of the search still to come.
    /// </summary>
    public struct TSearchRec
    {
        public string Name;
        public int Attr;
        internal System.Collections.Generic.Queue<string> FindData;
        internal int ExcludeAttr;
    }
}

namespace Elrevia.Vcl.Units
{
    using System.IO;
    using Elrevia.Vcl.SysUtils;

    public sealed partial class SysUtils
    {
        public const int faReadOnly = 0x01;
        public const int faHidden = 0x02;
        public const int faSysFile = 0x04;
        public const int faDirectory = 0x10;

        public static string AnsiUpperCaseFileName(string S) => AnsiUpperCase(S);

        /// <summary>
        /// Starts a search for the entries that match Path's mask (e.g. "c:\dir\*.*") and returns
        /// 0 with the first in F, or an error code (2 none found, 3 no such folder). Plain files
        /// are always found; directories, hidden and system entries only when Attr asks for them.
        /// </summary>
        public static int FindFirst(string Path, int Attr, ref TSearchRec F)
        {
            string dir = System.IO.Path.GetDirectoryName(Path);
            string mask = System.IO.Path.GetFileName(Path);
            if (string.IsNullOrEmpty(dir)) dir = ".";
            F.FindData = null;
            if (!Directory.Exists(dir)) return 3;
            F.FindData = new System.Collections.Generic.Queue<string>(Directory.GetFileSystemEntries(dir, mask == "*.*" ? "*" : mask));
            F.ExcludeAttr = ~Attr & (faHidden | faSysFile | faDirectory);
            int result = FindNext(ref F);
            return result == 18 ? 2 : result;
        }

        /// <summary>Moves F to the next entry of its search; 18 when there is none.</summary>
        public static int FindNext(ref TSearchRec F)
        {
            while (F.FindData != null && F.FindData.Count > 0)
            {
                string entry = F.FindData.Dequeue();
                FileAttributes attributes = File.GetAttributes(entry);
                int attr = 0;
                if ((attributes & FileAttributes.ReadOnly) != 0) attr |= faReadOnly;
                if ((attributes & FileAttributes.Hidden) != 0) attr |= faHidden;
                if ((attributes & FileAttributes.System) != 0) attr |= faSysFile;
                if ((attributes & FileAttributes.Directory) != 0) attr |= faDirectory;
                if ((attr & F.ExcludeAttr) != 0) continue;
                F.Name = System.IO.Path.GetFileName(entry);
                F.Attr = attr;
                return 0;
            }
            return 18;
        }

        public static void FindClose(ref TSearchRec F)
        {
            F.FindData = null;
        }
    }
}
