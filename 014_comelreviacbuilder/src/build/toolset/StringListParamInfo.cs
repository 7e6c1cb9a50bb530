namespace com.elrevia.cbuilder.build.toolset {
    /// <summary>
    /// The param counterpart of StringListOptionArgInfo.
    /// </summary>
    public interface StringListParamInfo : ListParamInfo {
    }
}
