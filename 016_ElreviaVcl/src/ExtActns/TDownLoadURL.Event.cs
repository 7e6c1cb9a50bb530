namespace Elrevia.Vcl.ExtActns
{
    /// <summary>
    /// The download action whose progress the ExtActns unit's TDownloadProgressEvent
    /// (ComCtrls/Elrevia.Vcl.cs) reports. Its body is in TURLAction.cs, which is left out while it
    /// waits for the unit's download flags; that declaration becomes partial when it builds.
    /// </summary>
    public partial class TDownLoadURL
    {
    }
}
