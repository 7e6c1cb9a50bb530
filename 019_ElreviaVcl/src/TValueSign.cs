/*
 * Declares a signed subrange, TValueSign, and byte enumerations whose first member is zero, each
 * tied by TUnitName to a unit.
 */
using System;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    #region Enumerations
    /// <summary>TValueSign
    /// LowerLimit: -1; HighLimit: 1
    /// </summary>
    [TUnitName("Elrevia.Vcl.Math")]
    [TInt32Subrange(-1, 1, typeof(sbyte))]
    [TSubrange]
    public enum TValueSign : sbyte
    {
        /// <summary>
        /// Only -1 and 1 have names; 0 lies inside the declared -1 to 1 subrange and is also
        /// default(TValueSign).
        /// </summary>
        MinValue = -1,
        MaxValue = 1,
    }

    /// <summary>TValueType
    /// ENUM : byte
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum TValueType : byte
    {
        /// <summary>
        /// Values run without gaps from 0 to 21, twenty-two members, and the default is vaNull.
        /// </summary>
        vaNull = 0,
        vaList = 1,
        vaInt8 = 2,
        vaInt16 = 3,
        vaInt32 = 4,
        vaExtended = 5,
        vaString = 6,
        vaIdent = 7,
        vaFalse = 8,
        vaTrue = 9,
        vaBinary = 10,
        vaSet = 11,
        vaLString = 12,
        vaNil = 13,
        vaCollection = 14,
        vaSingle = 15,
        vaCurrency = 16,
        vaDate = 17,
        vaWString = 18,
        vaInt64 = 19,
        vaUTF8String = 20,
        vaDouble = 21,
    }

    /// <summary>TVariantRelationship
    /// ENUM : byte
    /// </summary>
    [TUnitName("Elrevia.Vcl.Variants")]
    public enum TVariantRelationship : byte
    {
        /// <summary>
        /// default(TVariantRelationship) is vrEqual because it holds 0.
        /// </summary>
        vrEqual = 0,
        vrLessThan = 1,
        vrGreaterThan = 2,
        vrNotEqual = 3,
    }

    /// <summary>TVerticalAlignment
    /// ENUM : byte
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum TVerticalAlignment : byte
    {
        taAlignTop = 0,
        taAlignBottom = 1,
        /// <summary>
        /// Centre is 2, after bottom, so the numeric order is not top, centre, bottom.
        /// </summary>
        taVerticalCenter = 2,
    }

    /// <summary>TWaitResult
    /// ENUM : byte
    /// </summary>
    [TUnitName("Elrevia.Vcl.SyncObjs")]
    public enum TWaitResult : byte
    {
        /// <summary>
        /// wrSignaled is 0, so an unset TWaitResult field reads as signaled.
        /// </summary>
        wrSignaled = 0,
        wrTimeout = 1,
        wrAbandoned = 2,
        wrError = 3,
    }
    #endregion
}
