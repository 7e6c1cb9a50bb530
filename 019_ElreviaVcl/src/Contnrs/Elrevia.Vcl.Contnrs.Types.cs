/*
 * Declares the bucket-list size choice and two callback delegates for the container classes.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Contnrs
{
/// <summary>
/// Ordinal n selects 2^(n+1) buckets. For example, bl16 is 3, giving 2^4 = 16.
/// </summary>
public enum TBucketListSizes : byte
{
  bl2 = 0,
  bl4 = 1,
  bl8 = 2,
  bl16 = 3,
  bl32 = 4,
  bl64 = 5,
  bl128 = 6,
  bl256 = 7,
}

/// <summary>
/// AContinue is out, so every handler must assign it before returning.
/// </summary>
public delegate void TBucketProc(object AInfo, object AItem, object AData, out bool AContinue);

internal delegate void TComponentListNexusEvent(object Sender, Component AComponent);

} // Elrevia.Vcl.Contnrs
