namespace com.elrevia.cbuilder.build.toolset {
    /// <summary>
    /// An option argument that holds a list of strings.
    /// </summary>
    public interface StringListOptionArgInfo : ListOptionArgInfo {
    }
}
