namespace Elrevia.Vcl.Grids
{
    public partial class TCustomDrawGrid
    {
        public partial class rp
        {
            /// <summary>The class reference's one instance, which its static constructor makes.</summary>
            public static rp cwh;
        }
    }
}
