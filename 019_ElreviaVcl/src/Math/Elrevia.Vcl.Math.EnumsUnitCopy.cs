/*
 * Declares a payment-timing choice and two sbyte subranges that name only their bounds:
 * TRoundToRange runs from -37 to 37 and TValueSign from -1 to 1.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.RtlConsts;
using Elrevia.Vcl.Classes;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Math
{
public enum TPaymentTime : byte
{
  ptEndOfPeriod = 0,
  ptStartOfPeriod = 1,
}

[TSubrange(), TSignedSubrange(-37, 37, typeof(sbyte))]
public enum TRoundToRange : sbyte
{
  MinValue = -37,
  MaxValue = 37,
}

[TSignedSubrange(-1, 1, typeof(sbyte)), TSubrange()]
public enum TValueSign : sbyte
{
  MinValue = -1,
  MaxValue = 1,
}

} // Elrevia.Vcl.Math
