/*
 * Declares the delegate that converts one double into another.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl.ConvUtils
{
public delegate double TConversionProc(double AValue);
} // Elrevia.Vcl.ConvUtils
