/// <summary>
/// What a type reference or member access of the C# syntax tree answers where it is asked to
/// change: it can't, which the caller is told. Written from its callers (ExpressionBase).
/// </summary>
internal static class Dlg
{
    internal static void ShowMsg()
    {
        Diagnostics.NotSupported();
    }

    /// <summary>
    /// A node of a kind the expression does not know: reported, and the caller goes on.
    /// </summary>
    internal static void ShowMsg(string message)
    {
        Diagnostics.Fail(message);
    }
}
