namespace com.elrevia.cbuilder.build.toolset {
    /// <summary>
    /// An option argument whose value is a list of strings.
    /// </summary>
    public interface StringListOptionArg : OptionArg, StringColl {
    }
}
