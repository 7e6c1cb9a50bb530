/*
 * Declares a search direction enum and the match options, where TSearchTypes stores each
 * TSearchType member as one bit.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public enum TSearchDirection : byte
    {
        sdLeft,
        sdRight,
        sdAbove,
        sdBelow,
        sdAll
    }

    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public enum TSearchType : byte
    {
        stWholeWord,
        stMatchCase
    }

    [TUnitName("Elrevia.Vcl.ComCtrls")]
    [TSetElementType(typeof(TSearchType))]
    [System.Serializable]
    [System.Flags]
    public enum TSearchTypes : byte
    {
        /// <summary>
        /// Each bit is 1 shifted by the ordinal of the same-named TSearchType member; stMatchCase,
        /// ordinal 1, gives 0x2.
        /// </summary>
        stWholeWord = 0x1,
        stMatchCase = 0x2
    }
}
