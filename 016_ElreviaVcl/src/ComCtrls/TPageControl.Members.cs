namespace Elrevia.Vcl.ComCtrls
{
    /// <summary>The page control's fields under the hashed names its members use, written from them.</summary>
    public partial class TPageControl
    {
        internal Elrevia.Vcl.Classes.TList bhj;   // the pages, in page order
        internal TTabSheet bhk;                   // the active page
        internal TTabSheet bhl;                   // the page a docking client is put on (while it docks)
        internal TTabSheet bhm;                   // the page an undocked client left (freed after)
        internal bool bhn;                        // SetActivePage is running
    }
}
