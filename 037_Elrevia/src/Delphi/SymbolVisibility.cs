namespace Elrevia.Delphi
{
    /// <summary>
    /// Several values share codes: SV_STRICT and SV_CLASS_PRIVATE are 0x8, SV_CLR and SV_EXTERNAL
    /// are 0x20, SV_DATA_IMPORT and SV_TYPEDTYPE are 0x80.
    /// </summary>
    public enum SymbolVisibility
    {
        SV_PRIVATE =        0x000000000,
        SV_PUBLIC =			0x000000001,
        SV_PROTECTED =		0x000000002,
        SV_PUBLISHED =		0x000000005,
        SV_STRICT =			0x000000008,
        SV_CLASS_PRIVATE =		0x000000008,
        SV_CLASS_PROTECTED =	0x00000000A,
        SV_ASSEMBLY_PUBLIC =	0x000000009,
        SV_AUTOMATED =		0x00000000D,
        /// <summary>
        /// Low four bits hold the access level; mask with this before comparing, e.g. 0x15 &amp;
        /// 0xF = 0x5 (SV_PUBLISHED) with SV_CLASS_STATIC set.
        /// </summary>
        SV_VIS_MASK =		0x00000000F,
        SV_PUBLISHED_MASK =	0x00000000B,
        SV_CLASS_STATIC =		0x000000010,
        /// <summary>
        /// Must be combined with SV_PUBLIC, giving 0x21.
        /// </summary>
        SV_CLR =				0x000000020, // type or mebmer is public or visible from other CLR .NET languages, must be combined with SV_PUBLIC
        SV_EXTERNAL =		0x000000020,
        SV_DLL_ALIAS =		0x000000040,
        SV_DATA_IMPORT =		0x000000080,
        SV_TYPEDTYPE =		0x000000080
    }
}
