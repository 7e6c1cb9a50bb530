/// <summary>
/// Carries module names passed at construction; the same array is stored and returned, uncopied.
/// </summary>
public class ModuleEventInfo {
    private readonly string[] _mNames;
    public ModuleEventInfo(string[] ModuleNames) {
        _mNames = ModuleNames;
    }
    public string[] ModuleNames {
        get { return _mNames; }
    }
}
