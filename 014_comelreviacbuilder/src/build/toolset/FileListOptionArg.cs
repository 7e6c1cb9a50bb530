namespace com.elrevia.cbuilder.build.toolset {
    /// <summary>
    /// An option argument whose value is a list of files.
    /// </summary>
    public interface FileListOptionArg : OptionArg, FileColl {
    }
}
