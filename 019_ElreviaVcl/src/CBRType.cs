namespace Elrevia.Vcl
{
    /// <summary>A callback's answer (the DB unit's CBRType): use the default handling, or go on.</summary>
    public enum CBRType
    {
        cbrUSEDEF,
        cbrCONTINUE
    }
}
