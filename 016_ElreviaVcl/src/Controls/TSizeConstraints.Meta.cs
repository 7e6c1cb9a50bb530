namespace Elrevia.Vcl.Controls
{
    public partial class TSizeConstraints
    {
        public partial class gt
        {
            /// <summary>The class reference's one instance, set by its static constructor.</summary>
            public static gt clt;
        }
    }
}
