/*
 * Maps each browse option, by its ordinal, to the shell BIF_ flag it stands for, and gives
 * TBrowseForFolder a setter that stores the option set unchanged.
 */
using S = Elrevia.Vcl.ShlObj.Unit;

namespace Elrevia.Vcl.StdActns
{
    /// <summary>The StdActns unit's shell flag of each browse option, by the option's ordinal.</summary>
    internal static class cz
    {
        /// <summary>
        /// Sixteen flags indexed by option ordinal, so their order must match the TBrowseOptions
        /// enumeration; an ordinal of 16 or more would fall outside the array.
        /// </summary>
        internal static readonly uint[] a = {
            S.BIF_BROWSEFORCOMPUTER, S.BIF_BROWSEFORPRINTER, S.BIF_BROWSEINCLUDEFILES, S.BIF_BROWSEINCLUDEURLS,
            S.BIF_DONTGOBELOWDOMAIN, S.BIF_EDITBOX, S.BIF_NEWDIALOGSTYLE, S.BIF_NONEWFOLDERBUTTON,
            S.BIF_NOTRANSLATETARGETS, S.BIF_RETURNFSANCESTORS, S.BIF_RETURNONLYFSDIRS, S.BIF_SHAREABLE,
            S.BIF_STATUSTEXT, S.BIF_UAHINT, S.BIF_USENEWUI, S.BIF_VALIDATE };
    }

    public partial class TBrowseForFolder
    {
        /// <summary>BrowseOptions' setter.</summary>
        internal void a(TBrowseOptions Value)
        {
            // Stores the set as given; no flag is looked up here.
            browseOptions = Value;
        }
    }
}
