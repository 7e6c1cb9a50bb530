/*
 * Declares the registry data kinds. rdUnknown is ordinal zero, so a default-initialized
 * TRegDataType reads as rdUnknown.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Registry
{
public enum TRegDataType : byte
{
  rdUnknown = 0,
  rdString = 1,
  rdExpandString = 2,
  rdInteger = 3,
  rdBinary = 4,
}

} // Elrevia.Vcl.Registry
