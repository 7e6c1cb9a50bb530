/*
 * Declares the kinds of character found in an edit mask and the set of mask directives.
 * TMaskDirectives is a flags enum whose bit for each directive is 1 shifted by that directive's
 * TMaskDirectivesElement ordinal; for example, mdLowerCase is ordinal 2 and bit 0x4.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
namespace Elrevia.Vcl.MaskUtils
{
public enum TMaskCharType : byte
{
  mcNone = 0,
  mcLiteral = 1,
  mcIntlLiteral = 2,
  mcDirective = 3,
  mcMask = 4,
  mcMaskOpt = 5,
  mcFieldSeparator = 6,
  mcField = 7,
}

/// <summary>
/// The ordinals of TMaskDirectives' bits.
/// </summary>
public enum TMaskDirectivesElement : byte
{
  mdReverseDir = 0,
  mdUpperCase = 1,
  mdLowerCase = 2,
  mdLiteralChar = 3,
}

[Serializable, Flags()]
[TSetElementType(typeof(TMaskDirectivesElement))]
public enum TMaskDirectives : byte
{
  mdReverseDir = 0x1,
  mdUpperCase = 0x2,
  mdLowerCase = 0x4,
  mdLiteralChar = 0x8,
}

} // Elrevia.Vcl.MaskUtils
