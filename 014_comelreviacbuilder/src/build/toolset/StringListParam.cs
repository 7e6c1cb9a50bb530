namespace com.elrevia.cbuilder.build.toolset {
    /// <summary>
    /// A parameter whose value is a list of strings.
    /// </summary>
    public interface StringListParam : Param, StringColl {
    }
}
