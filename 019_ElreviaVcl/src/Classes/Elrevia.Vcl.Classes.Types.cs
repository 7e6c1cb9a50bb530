/*
 * Declares the enumerations and delegate types used by the component, streaming, list, string-list
 * and thread code; none of them carry behaviour of their own. Several flags enums are paired
 * through TSetElementType with an element enum, so each bit stands for one ordinal of that element
 * type. Subrange enums such as THelpContext name only MinValue and MaxValue, and any value between
 * those bounds is valid through a cast. Delegates with ref or out parameters let a handler hand
 * values back to whoever raises the event.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using TRect = Elrevia.Vcl.Types.TRect;
namespace Elrevia.Vcl.Classes
{
public enum TCollectionNotification : byte
{
  cnAdded = 0,
  cnExtracting = 1,
  cnDeleting = 2,
}

/// <summary>
/// Each member is a distinct power of two, so states combine with bitwise OR. The highest, 0x800,
/// needs 12 bits, which is why the base type is ushort rather than byte.
/// </summary>
[Serializable, Flags()]
[TSetElementType(typeof(TComponentStateElement))]
public enum TComponentState : ushort
{
 csLoading = 0x1,
 csReading = 0x2,
 csWriting = 0x4,
 csDestroying = 0x8,
 csDesigning = 0x10,
 csAncestor = 0x20,
 csUpdating = 0x40,
 csFixups = 0x80,
 csFreeNotification = 0x100,
 csInline = 0x200,
 csDesignInstance = 0x400,
 csNotificationSent = 0x800
}

[Serializable, Flags()]
[TSetElementType(typeof(TComponentStyleElement))]
public enum TComponentStyle : byte
{
  csInheritable = 0x1,
  csCheckPropAvail = 0x2,
  csSubComponent = 0x4,
  csTransient = 0x8,
}

public enum TDuplicates : byte
{
  dupIgnore = 0,
  dupAccept = 1,
  dupError = 2,
}

public enum TFilerFlag : byte
{
  ffInherited = 0,
  ffChildPos = 1,
  ffInline = 2,
}

/// <summary>
/// Each bit equals 1 shifted left by the matching TFilerFlag ordinal. For example, ffChildPos is
/// ordinal 1 there and 0x2 here, and ffInline is ordinal 2 there and 0x4 here.
/// </summary>
[Serializable, Flags()]
[TSetElementType(typeof(TFilerFlag))]
public enum TFilerFlags : byte
{
  ffInherited = 0x1,
  ffChildPos = 0x2,
  ffInline = 0x4,
}

/// <summary>
/// Ancestor and RootAncestor are ref, so a handler can replace either one and the caller sees the
/// new value.
/// </summary>
public delegate void TFindAncestorEvent(Elrevia.Vcl.Classes.TWriter Writer, Component Component, string Name, ref Component Ancestor, ref Component RootAncestor);

public delegate void TFindComponentInstanceEvent(Elrevia.Vcl.Classes.TReader Reader, string Name, ref object Instance);

public delegate Component TFindGlobalComponent(string Name);

/// <summary>
/// Address and Error are ref, so the handler reports both the found member and whether lookup
/// failed.
/// </summary>
public delegate void TFindMethodEvent(Elrevia.Vcl.Classes.TReader Reader, string MethodName, ref System.Reflection.MemberInfo Address, ref bool Error);

public delegate void TFindMethodInstanceEvent(Elrevia.Vcl.Classes.TReader Reader, string MethodName, ref Elrevia.Delphi.TMethod Method, ref bool Error);

public delegate void TFindMethodNameEvent(Elrevia.Vcl.Classes.TWriter Writer, Elrevia.Delphi.TMethod Method, ref string MethodName);

public delegate void TGetChildProc(Component Child);

public delegate void TGetLookupInfoEvent(ref System.MarshalByRefObject Ancestor, ref Component Root, ref Component LookupRoot, ref Component RootAncestor);

public delegate void TGetModuleProc(string FileName, string UnitName, string FormName, string DesignClass, Elrevia.Vcl.Classes.TStrings CoClasses);

public delegate void TGetStrProc(string S);

/// <summary>
/// Only the bounds are named; the range stops one above int.MinValue, so -2147483648 lies outside
/// it.
/// </summary>
[TSubrange(), TSignedSubrange(-2147483647, 2147483647, typeof(int))]
public enum THelpContext : Int32
{
  MinValue = -2147483647,
  MaxValue = 2147483647,
}

public enum THelpType : byte
{
  htKeyword = 0,
  htContext = 1,
}

/// <summary>
/// The bool result says whether a mapping was found; the converted value comes back through Int.
/// </summary>
public delegate bool TIdentToInt(string Ident, ref int Int);

public delegate bool TIntToIdent(int Int, ref string Ident);

public delegate bool TIsUniqueGlobalComponentName(string Name);

/// <summary>
/// Per its attribute, its values 0 and 1 form a subrange of TAlignment.
/// </summary>
[TSubrange(), TUnsignedSubrange(0, 1, typeof(TAlignment))]
public enum TLeftRight : byte
{
  taLeftJustify = 0,
  taRightJustify = 1,
}

public enum TListAssignOp : byte
{
  laCopy = 0,
  laAnd = 1,
  laOr = 2,
  laXor = 3,
  laSrcUnique = 4,
  laDestUnique = 5,
}

public enum TListNotification : byte
{
  lnAdded = 0,
  lnExtracted = 1,
  lnDeleted = 2,
}

public delegate int TListSortCompare(object Item1, object Item2);

public delegate void TNotifyEvent(object Sender);

internal delegate void TObjectTextConvertProc(Elrevia.Vcl.Classes.TStream Input, Elrevia.Vcl.Classes.TStream Output);

public enum TOperation : byte
{
  opInsert = 0,
  opRemove = 1,
}

public delegate void TReadComponentsProc(Component Component);

public delegate void TReaderError(Elrevia.Vcl.Classes.TReader Reader, string Message, ref bool Handled);

public delegate void TReaderProc(Elrevia.Vcl.Classes.TReader Reader);

public delegate void TReferenceNameEvent(Elrevia.Vcl.Classes.TReader Reader, ref string Name);

public enum TSeekOrigin : byte
{
  soBeginning = 0,
  soCurrent = 1,
  soEnd = 2,
}

public delegate void TSetNameEvent(Elrevia.Vcl.Classes.TReader Reader, Component Component, ref string Name);

/// <summary>
/// Seven single-bit flags whose highest is 0x40, so any combination fits in a byte.
/// </summary>
[Serializable, Flags()]
[TSetElementType(typeof(TShiftStateElement))]
public enum TShiftState : byte
{
  ssShift = 0x1,
  ssAlt = 0x2,
  ssCtrl = 0x4,
  ssLeft = 0x8,
  ssRight = 0x10,
  ssMiddle = 0x20,
  ssDouble = 0x40,
}

public enum TStreamOriginalFormat : byte
{
  sofUnknown = 0,
  sofBinary = 1,
  sofText = 2,
}

public enum TStreamOwnership : byte
{
  soReference = 0,
  soOwned = 1,
}

public delegate void TStreamProc(Elrevia.Vcl.Classes.TStream Stream);

/// <summary>
/// Unlike TListSortCompare, this comparer receives the list and two indices rather than the items
/// themselves.
/// </summary>
public delegate int TStringListSortCompare(Elrevia.Vcl.Classes.TStringList List, int Index1, int Index2);

[Serializable, Flags()]
[TSetElementType(typeof(TStringsDefinedElement))]
public enum TStringsDefined : byte
{
  sdDelimiter = 0x1,
  sdQuoteChar = 0x2,
  sdNameValueSeparator = 0x4,
  sdLineBreak = 0x8,
}

public delegate void TThreadMethod();

public enum TThreadPriority : byte
{
  tpLowest = 0,
  tpLower = 1,
  tpNormal = 2,
  tpHigher = 3,
  tpHighest = 4,
}

/// <summary>
/// Its two values match the first two of TVerticalAlignment below, so a cast between them keeps its
/// meaning; taVerticalCenter (2) lies outside the range.
/// </summary>
[TSubrange(), TUnsignedSubrange(0, 1, typeof(TVerticalAlignment))]
public enum TTopBottom : byte
{
  taAlignTop = 0,
  taAlignBottom = 1,
}

/// <summary>
/// Each member has an explicit number and the base type is a byte tag, so renumbering one changes
/// which value kind that byte maps to.
/// </summary>
public enum TValueType : byte
{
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


public enum TVerticalAlignment : byte
{
  taAlignTop = 0,
  taAlignBottom = 1,
  taVerticalCenter = 2,
}

public delegate void TWriterProc(Elrevia.Vcl.Classes.TWriter Writer);

} // Elrevia.Vcl.Classes
