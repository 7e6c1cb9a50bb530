namespace ZaldeTix
{
    /// <summary>
    /// The DBXCommon unit's helper that makes the framework's objects for code outside it; in no
    /// file of 005, written here (internal) with the member the proxy command calls. It belongs in
    /// 005 beside TDBXParameter; while 005 has none this one serves 080.
    /// </summary>
    internal static class TDBXDriverHelp
    {
        /// <summary>A parameter on the command's context.</summary>
        internal static TDBXParameter CreateTDBXParameter(TDBXContext DBXContext)
        {
            return new TDBXParameter(DBXContext);
        }
    }
}
