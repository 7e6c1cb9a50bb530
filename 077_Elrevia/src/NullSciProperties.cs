/// <summary>
/// Property set that holds nothing: every property reads as false, assignments are dropped, and
/// CanSet, Writable and Readable all return false for any property.
/// </summary>
internal class NullSciProperties : Elrevia.SCI.SciProperties {
    bool Elrevia.SCI.SciProperties.this[Elrevia.SCI.SciProperty property] {
        get {
            return false;
        }
        set {
        }
    }
    bool Elrevia.SCI.SciProperties.CanSet(Elrevia.SCI.SciProperty property, bool value) {
        return false;
    }
    bool Elrevia.SCI.SciProperties.Writable(Elrevia.SCI.SciProperty property) {
        return false;
    }
    bool Elrevia.SCI.SciProperties.Readable(Elrevia.SCI.SciProperty property) {
        return false;
    }
}
