/*
 * Pairs ordinal parse options with a byte flags enum whose bits follow the same order, so any mix
 * of options fits in ParseOptions.
 */
using System;

namespace Elrevia.Vcl.XmlIntf
{
    /// <summary>
    /// TParseOption
    /// </summary>
    public enum TParseOption : byte
    {
        poResolveExternals,
        poValidateOnParse,
        poPreserveWhiteSpace,
        poAsyncLoad
    }

    /// <summary>
    /// TParseOption
    /// </summary>
    [Serializable]
    [Flags]
    [Elrevia.Delphi.TSetElementType(typeof(TParseOption))]
    public enum TParseOptions : byte
    {
        /// <summary>
        /// Values double at each step so flags combine: poValidateOnParse with poAsyncLoad stores
        /// 10.
        /// </summary>
        poResolveExternals = 1,
        poValidateOnParse = 2,
        poPreserveWhiteSpace = 4,
        poAsyncLoad = 8
    }
}
