/// <summary>
/// What the syntax tree's objects raise where the code model asks for what they do not do or a
/// node is not of a kind they know (reported, the callers going on with their defaults). Written from its callers.
/// </summary>
internal static class Diagnostics
{
    internal static void NotSupported()
    {
        throw new System.NotSupportedException();
    }

    internal static void Throw()
    {
        throw new System.InvalidOperationException();
    }

    /// <summary>
    /// Reports what should not happen and goes on: the callers return their defaults after it.
    /// </summary>
    internal static void Fail()
    {
        Fail("unexpected call");
    }

    internal static void Fail(string message)
    {
        System.Diagnostics.Trace.WriteLine("syntax tree: " + message);
    }
}
