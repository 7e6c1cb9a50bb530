namespace Elrevia.Vcl.Controls
{
    public partial class Unit
    {
        
        public static bool NewStyleControls = false;
    }
}
