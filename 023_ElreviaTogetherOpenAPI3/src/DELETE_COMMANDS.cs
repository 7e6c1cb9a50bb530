/// <summary>
/// Numbers the element-deletion command; DeleteElement is the only value.
/// </summary>
public enum DELETE_COMMANDS
{
    DeleteElement = 1
}
