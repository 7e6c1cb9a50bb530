namespace Elrevia.Vcl.Design.DSDesign
{
    /// <summary>The DSDesign unit, in no file; DsnDb's start runs it first.</summary>
    public class Unit
    {
    }
}
