/// <summary>
/// Holds no fields or behavior; its only member is an empty public constructor.
/// </summary>
internal class UtilityHolder {
    public UtilityHolder() {
    }
}
