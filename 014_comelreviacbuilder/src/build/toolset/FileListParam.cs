namespace com.elrevia.cbuilder.build.toolset {
    /// <summary>
    /// A parameter whose value is a list of files.
    /// </summary>
    public interface FileListParam : Param, FileColl {
    }
}
