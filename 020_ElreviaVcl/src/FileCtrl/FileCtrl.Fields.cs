namespace Elrevia.Vcl.FileCtrl
{
    /// <summary>
    /// TDriveComboBox.BuildList's locals, which no file declared: the letter of the drive whose
    /// item is being added.
    /// </summary>
    internal struct t
    {
        public char DriveChar;
    }
}

namespace Elrevia.Vcl.FileCtrl
{
    public partial class Unit
    {
        /// <summary>
        /// Splits a path typed into a file control into its drive letter ('\0' for none), its
        /// directory (made absolute against the current one) and its file part; a path that
        /// names a directory has no file part. No file held it; written from the directory and
        /// file list boxes, which call it.
        /// </summary>
        public static void ProcessPath(string EditText, ref char Drive, ref string DirPart, ref string FilePart)
        {
            string Full = Elrevia.Vcl.Units.SysUtils.ExpandFileName(EditText);
            FilePart = "";
            if (!DirectoryExists(Full))
            {
                FilePart = Elrevia.Vcl.Units.SysUtils.ExtractFileName(Full);
                Full = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Full);
            }
            Drive = '\0';
            if (Full.Length >= 2 && Full[1] == ':')
            {
                Drive = Full[0];
                Full = Full.Substring(2);
            }
            DirPart = Full;
        }
    }

    // Each class reference's one instance, made by its class constructor when first read.
    public partial class TDirectoryListBox
    {
        internal static MetaTDirectoryListBox FMetaInstance;
        public static MetaTDirectoryListBox MetaInstance { get { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MetaTDirectoryListBox).TypeHandle); return FMetaInstance; } set { FMetaInstance = value; } }
    }
    public partial class TDriveComboBox
    {
        internal static MetaTDriveComboBox FMetaInstance;
        public static MetaTDriveComboBox MetaInstance { get { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MetaTDriveComboBox).TypeHandle); return FMetaInstance; } set { FMetaInstance = value; } }
    }
    public partial class TFileListBox
    {
        internal static MetaTFileListBox FMetaInstance;
        public static MetaTFileListBox MetaInstance { get { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MetaTFileListBox).TypeHandle); return FMetaInstance; } set { FMetaInstance = value; } }
    }
}
