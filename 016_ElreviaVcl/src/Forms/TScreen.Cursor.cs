using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Forms
{
    public partial class TScreen
    {
        internal TCursor FCursor;

        /// <summary>The cursor the whole application shows over its own cursors (a drag's, a wait); crDefault lets each control show its own.</summary>
        public TCursor Cursor
        {
            get { return FCursor; }
            set { FCursor = value; }
        }
    }
}
