namespace Elrevia.Vcl.Controls
{
    /// <summary>The mouse, moved unchanged out of Unit.cs (its start, InitControls, makes it).</summary>
    public partial class Unit
    {
        public static TMouse Mouse;
    }
}
