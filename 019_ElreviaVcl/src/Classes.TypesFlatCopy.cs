/*
 * Declares the enumerations, subrange types and delegate signatures that the Elrevia.Vcl.Classes
 * unit's streaming, list, string-list, thread and input-state code is typed against; nothing here
 * holds state or runs logic. Every type carries a TUnitName attribute naming that unit. Flag sets
 * are [Flags] enums whose element type is named through TSetElementType. Delegates with ref
 * parameters let a handler replace a value that belongs to the caller; a handler that leaves such
 * a parameter alone leaves the caller's incoming value in place.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.RTLConsts;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Security;
    
    /// <summary>
    /// The subrange covers ordinals 0 through 1 of TAlignment, and the two members take exactly
    /// those bounds. C# still accepts a value cast from a larger byte, but that value lies outside
    /// the declared range.
    /// </summary>
    [TSubrange()]
    [TUInt32Subrange(0, 1, typeof(Elrevia.Vcl.TAlignment))]
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum TLeftRight : byte
    {
        
        taLeftJustify = 0,
        
        taRightJustify = 1,
    }
    
    /// <summary>
    /// These are element ordinals 0 to 2, not bit values. TFilerFlags below turns each ordinal n
    /// into the bit 1 &lt;&lt; n.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum TFilerFlag : byte
    {
        
        ffInherited = 0,
        
        ffChildPos = 1,
        
        ffInline = 2,
    }
    
    /// <summary>
    /// This is the set form of TFilerFlag, where each member is 1 shifted left by the element's
    /// ordinal: ffInline, ordinal 2, becomes 1 &lt;&lt; 2 = 4, so ffInherited | ffInline = 5. The
    /// member names match TFilerFlag but the values do not, so a plain cast maps
    /// TFilerFlag.ffChildPos (1) onto TFilerFlags.ffInherited (1); converting between the two takes
    /// a shift.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TUnitName("Elrevia.Vcl.Classes")]
    [TSetElementType(typeof(Elrevia.Vcl.TFilerFlag))]
    public enum TFilerFlags : byte
    {
        
        ffInherited = 1,
        
        ffChildPos = 2,
        
        ffInline = 4,
    }
    
    /// <summary>
    /// Ancestor and RootAncestor are passed by ref, so a handler can replace the components the
    /// writer hands in.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TFindAncestorEvent(TWriter Writer, System.ComponentModel.Component Component, string Name, ref System.ComponentModel.Component Ancestor, ref System.ComponentModel.Component RootAncestor);
    
    /// <summary>
    /// Instance is passed by ref, so a handler can supply the object to use for Name.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TFindComponentInstanceEvent(TReader Reader, string Name, ref object Instance);
    
    /// <summary>
    /// Unlike the event delegates here, this one reports its answer through the return value rather
    /// than a ref parameter.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate System.ComponentModel.Component TFindGlobalComponent(string Name);
    
    /// <summary>
    /// Both Address and Error are ref, so a handler can supply the member and also overwrite the
    /// caller's error flag.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TFindMethodEvent(TReader Reader, string MethodName, ref System.Reflection.MemberInfo Address, ref bool Error);
    
    /// <summary>
    /// This has the same shape as TFindMethodEvent, except that the result is a TMethod rather than
    /// a MemberInfo.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TFindMethodInstanceEvent(TReader Reader, string MethodName, ref Elrevia.Delphi.TMethod Method, ref bool Error);
    
    /// <summary>
    /// Method arrives by value and only MethodName is ref, so the name is the sole thing a handler
    /// can hand back.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TFindMethodNameEvent(TWriter Writer, Elrevia.Delphi.TMethod Method, ref string MethodName);
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TGetChildProc(System.ComponentModel.Component Child);
    
    /// <summary>
    /// All four parameters are ref, so every argument is both input and output.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TGetLookupInfoEvent(ref System.MarshalByRefObject Ancestor, ref System.ComponentModel.Component Root, ref System.ComponentModel.Component LookupRoot, ref System.ComponentModel.Component RootAncestor);
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TGetModuleProc(string FileName, string UnitName, string FormName, string DesignClass, Elrevia.Vcl.TStrings CoClasses);
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TGetStrProc(string S);
    
    /// <summary>
    /// The lower bound -2147483647 is one above int.MinValue, so int.MinValue lies outside the
    /// declared range. Only the two bounds are named members; any other context number is a cast of
    /// an int.
    /// </summary>
    [TSubrange()]
    [TInt32Subrange(-2147483647, 2147483647, typeof(int))]
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum THelpContext : int { MinValue = -2147483647, MaxValue = 2147483647 }
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum THelpType : byte
    {
        
        htKeyword = 0,
        
        htContext = 1,
    }
    
    /// <summary>
    /// The bool return and the ref Int let a converter report success and hand back the number in
    /// one call. TIntToIdent below is the reverse, with a ref Ident.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate bool TIdentToInt(string Ident, ref int Int);
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate bool TIntToIdent(int Int, ref string Ident);
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate bool TIsUniqueGlobalComponentName(string Name);
    
    /// <summary>
    /// There are six single-choice operations numbered 0 to 5 in declaration order; this is not a
    /// [Flags] set, so its values are not combined.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum TListAssignOp : byte
    {
        
        laCopy = 0,
        
        laAnd = 1,
        
        laOr = 2,
        
        laXor = 3,
        
        laSrcUnique = 4,
        
        laDestUnique = 5,
    }
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum TListNotification : byte
    {
        
        lnAdded = 0,
        
        lnExtracted = 1,
        
        lnDeleted = 2,
    }
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate int TListSortCompare(object Item1, object Item2);
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TNotifyEvent(object Sender);
    
    /// <summary>
    /// This is internal, unlike the public delegates around it, so it is visible only inside this
    /// assembly.
    /// </summary>
    internal delegate void TObjectTextConvertProc(Elrevia.Vcl.TStream Input, Elrevia.Vcl.TStream Output);
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum TOperation : byte
    {
        
        opInsert = 0,
        
        opRemove = 1,
    }
    
    /// <summary>
    /// Handled is ref, so a handler can change the caller's flag after seeing Message.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TParserErrorEvent(object Sender, string Message, ref bool Handled);
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TReaderError(Elrevia.Vcl.TReader Reader, string Message, ref bool Handled);
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TReaderProc(Elrevia.Vcl.TReader Reader);
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TReadComponentsProc(System.ComponentModel.Component Component);
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TReferenceNameEvent(TReader Reader, ref string Name);
    
    /// <summary>
    /// The values 0, 1 and 2 line up with System.IO.SeekOrigin's Begin, Current and End, which are
    /// also 0, 1 and 2, so a numeric cast pairs members of matching meaning.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum TSeekOrigin : byte
    {
        
        soBeginning = 0,
        
        soCurrent = 1,
        
        soEnd = 2,
    }
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TSetNameEvent(TReader Reader, System.ComponentModel.Component Component, ref string Name);
    
    /// <summary>
    /// There are nine single bits up to ssPen = 256, which does not fit in a byte, so the
    /// underlying type is ushort. [Flags] makes ToString list the set members: ssShift | ssCtrl = 5
    /// prints "ssShift, ssCtrl".
    /// </summary>
    [System.SerializableAttribute()]
    [TSetElementType(typeof(Elrevia.Vcl.TShiftStateItem))]
    [System.FlagsAttribute()]
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum TShiftState : ushort
    {
        
        ssShift = 1,
        
        ssAlt = 2,
        
        ssCtrl = 4,
        
        ssLeft = 8,
        
        ssRight = 16,
        
        ssMiddle = 32,
        
        ssDouble = 64,
        
        ssTouch = 128,
        
        ssPen = 256,
    }
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum TStreamOriginalFormat : byte
    {
        
        sofUnknown = 0,
        
        sofBinary = 1,
        
        sofText = 2,
        
        sofUTF8Text = 3,
    }
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum TStreamOwnership : byte
    {
        
        soReference = 0,
        
        soOwned = 1,
    }
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TStreamProc(Elrevia.Vcl.TStream Stream);
    
    /// <summary>
    /// The comparer receives the list and two indices rather than the items themselves, so it reads
    /// the entries through List.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate int TStringListSortCompare(Elrevia.Vcl.TStringList List, int Index1, int Index2);
    
    /// <summary>
    /// Five bits from 1 to 16 fit in a byte. For example, sdDelimiter | sdLineBreak = 9.
    /// </summary>
    [System.SerializableAttribute()]
    [TSetElementType(typeof(Elrevia.Vcl.TStringsDefinedItem))]
    [System.FlagsAttribute()]
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum TStringsDefined : byte
    {
        
        sdDelimiter = 1,
        
        sdQuoteChar = 2,
        
        sdNameValueSeparator = 4,
        
        sdLineBreak = 8,
        
        sdStrictDelimiter = 16,
    }
    
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TThreadMethod();
    
    /// <summary>
    /// The members run from tpLowest = 0 to tpHighest = 4 in declaration order, so numeric
    /// comparison ranks the priorities as declared.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum TThreadPriority : byte
    {
        
        tpLowest = 0,
        
        tpLower = 1,
        
        tpNormal = 2,
        
        tpHigher = 3,
        
        tpHighest = 4,
    }
    
    /// <summary>
    /// The subrange covers ordinals 0 through 1 of TVerticalAlignment, and the two members take
    /// exactly those bounds.
    /// </summary>
    [TSubrange()]
    [TUInt32Subrange(0, 1, typeof(Elrevia.Vcl.TVerticalAlignment))]
    [TUnitName("Elrevia.Vcl.Classes")]
    public enum TTopBottom : byte
    {
        
        taAlignTop = 0,
        
        taAlignBottom = 1,
    }
}
