/*
 * Declares Math-unit range and choice types. Both subranges are backed by sbyte and name only
 * their bounds: -37 to 37 for TRoundToRange, and -1 to 1 for TValueRelationship.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Security;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    
    [TSubrange()]
    [TUnitName("Elrevia.Vcl.Math")]
    [TInt32Subrange(-37, 37, typeof(sbyte))]
    public enum TRoundToRange : sbyte { MinValue = -37, MaxValue = 37 }
    
    [TUnitName("Elrevia.Vcl.Math")]
    public enum TPaymentTime : byte
    {
        
        ptEndOfPeriod = 0,
        
        ptStartOfPeriod = 1,
    }
    
    /// <summary>
    /// Its TUnitName names the Types unit rather than the Math unit.
    /// </summary>
    [TSubrange()]
    [TUnitName("Elrevia.Vcl.Types")]
    [TInt32Subrange(-1, 1, typeof(sbyte))]
    public enum TValueRelationship : sbyte { MinValue = -1, MaxValue = 1 }
}
