/*
 * An abstract ini-file base leaves raw string access and section handling to subclasses and builds
 * typed accessors on top of them. Integers, booleans, floats, dates, times and binary streams are
 * all converted to and from text through ReadString and WriteString. Reads fall back to the
 * caller's default when the stored text is empty, and for dates, times and floats also when
 * conversion fails. Section names nest through a separator, and InternalReadSections filters the
 * full ReadSections list to find the names under a given prefix. Static constructors force the
 * IniFiles unit's class constructor to run before these types are used.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using MetaClass = Elrevia.Delphi.ClassReference;
using TClass = Elrevia.Delphi.ClassReference;
using TFloatFormat = Elrevia.Vcl.SysUtils.TFloatFormat;
using ExceptionHelper = Elrevia.Vcl.SysUtils.ExceptionHelper;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;


namespace Elrevia.Vcl
{
	[Delphi.TUnitName("Elrevia.Vcl.IniFiles")]
	public partial class EIniFileException : Exception
	{

		/// <summary>
		/// These class-level factories take the metaclass as Self and forward it with the message
		/// arguments to ExceptionHelper, which builds the exception.
		/// </summary>
		[TMethod(4)]						  public static Exception CreateFmt(MetaClass Self, [In] string Msg, [In] params object[] Args)
		  {
		    Exception result;
		    result = ExceptionHelper.CreateFmt(Self, Msg, Args);return result;
		  }

		  // CreateFmt
		  [TMethod(4)]						  public static Exception CreateHelp(MetaClass Self, [In] string Msg, int AHelpContext)
		  {
		    Exception result;
		    result = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);return result;
		  }

		  // CreateHelp
		  [TMethod(4)]						  public static Exception CreateFmtHelp(MetaClass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
		  {
		    Exception result;
		    result = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);return result;
		  }

		  // CreateFmtHelp
		  [TMethod(4)]						  public static Exception CreateRes(MetaClass Self, [In] string Msg)
		  {
		    Exception result;
		    result = ExceptionHelper.CreateRes(Self, Msg);return result;
		  }

		  // CreateRes
		  [TMethod(4)]						  public static Exception CreateResFmt(MetaClass Self, [In] string Msg, [In] params object[] Args)
		  {
		    Exception result;
		    result = ExceptionHelper.CreateResFmt(Self, Msg, Args);return result;
		  }

		  // CreateResFmt
		  public void Free()
		  {
		    // Free and the class-introspection members below all delegate to TObjectHelper with
		    // this instance or the given metaclass.
		    TObjectHelper.Free(this);
		    ; 
		  }
		  // Free
		  [return: TAliasType(typeof(TClass))]
		  public TClass ClassType()
		  {
		    TClass result;
		    result = TObjectHelper.ClassType(this);
		    return result;
		  }

		  // ClassType
		  [TMethod(4)]						  public static string ClassName(MetaClass Self)
		  {
		    string result;
		    result = TObjectHelper.ClassName(Self);
		    return result;
		  }

		  // ClassName
		  [TMethod(4)]						  public static bool ClassNameIs(MetaClass Self, [In] string Name)
		  {
		    bool result;
		    result = TObjectHelper.ClassNameIs(Self, Name);
		    return result;
		  }

		  // ClassNameIs
		  [TMethod(4)]
		  [return: TAliasType(typeof(TClass))]
		  public static TClass ClassParent(MetaClass Self)
		  {
		    TClass result;
		    result = TObjectHelper.ClassParent(Self);
		    return result;
		  }

		  // ClassParent
		  [TMethod(4)]						  public static Type ClassInfo(MetaClass Self)
		  {
		    Type result;
		    result = TObjectHelper.ClassInfo(Self);
		    return result;
		  }

		  // ClassInfo
		  [TMethod(4)]						  public static bool InheritsFrom(MetaClass Self, TClass AClass)
		  {
		    bool result;
		    result = TObjectHelper.InheritsFrom(Self, AClass);
		    return result;
		  }

		  // InheritsFrom
		  [TMethod(4)]						  public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		  {
		    MemberInfo result;
		    result = TObjectHelper.MethodAddress(Self, AName);
		    return result;
		  }

		  // MethodAddress
		  [TMethod(4)]						  public static string MethodName(MetaClass Self, MemberInfo ACode)
		  {
		    string result;
		    result = TObjectHelper.MethodName(Self, ACode);
		    return result;
		  }

		  // MethodName
		  public object FieldAddress([In] string AName)
		  {
		    object result;
		    result = TObjectHelper.FieldAddress(this, AName);return result;
		  }

		  // FieldAddress
		  public void Dispatch(ref object Message)
		  {
		    TObjectHelper.Dispatch(this, ref Message);
		    ; 
		  }

		  // Dispatch
		
			static EIniFileException()
			{
				// Makes the IniFiles unit's class constructor run before this type is first used.
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IniFiles).TypeHandle);
			}

		  public EIniFileException()
		  {
		  }

		  public EIniFileException(string message) : base(message)
		  {
		  }

		  public EIniFileException(string message, Exception innerException) : base(message, innerException)
		  {
		  }
	}

	// EIniFileException

}

namespace Elrevia.Vcl.IniFiles
{
	using Elrevia.Vcl.Classes;

	[Delphi.TUnitName("Elrevia.Vcl.IniFiles")]
	public abstract partial class TCustomIniFile
	{

    /// <summary>
    /// Set only by the constructor and exposed read-only through FileName.
    /// </summary>
    internal string FFileName;

		  /// <summary>
		  /// Assigned a single backslash in the static constructor; InternalReadSections uses it to
		  /// split nested section names.
		  /// </summary>
		  protected internal static string SectionNameSeparator;
		  public abstract string ReadString([In] string Section, [In] string Ident, [In] string Default);
		  public abstract void WriteString([In] string Section, [In] string Ident, [In] string Value);
		  public abstract void ReadSection([In] string Section, TStrings Strings);
		  public abstract void ReadSections(TStrings Strings);
		  public abstract void ReadSectionValues([In] string Section, TStrings Strings);
		  public abstract void EraseSection([In] string Section);
		  public abstract void DeleteKey([In] string Section, [In] string Ident);
		  public abstract void UpdateFile();
			/// <summary>
			/// Lists the section names under the prefix Section, using the full list from the
			/// abstract ReadSections(TStrings). SubSectionNamesOnly adds each name relative to the
			/// prefix instead of the full name. Recurse also keeps deeper descendants, not just
			/// direct children.
			/// </summary>
			protected internal virtual void InternalReadSections([In] string Section, TStrings Strings, bool SubSectionNamesOnly, bool Recurse)
		  {
		    int lLen = 0, I = 0, Pos = 0, SectionLen = 0;
		    string S;
		    string Section1 = default;
		    TStringList SectionNames = new TStringList();
		    try
		    {
					ReadSections((TStrings) SectionNames);
		      // Section is reused inside the loop to hold each name's remainder, so the original
		      // prefix is kept in Section1.
		      Section1 = Section;
		      SectionLen = Section1?.Length ?? 0;
		      // Pos is the 1-based start of the remainder after the prefix and its separator.
		      // Example: prefix "A" gives Pos 3. An empty prefix gives Pos 1, so the remainder is
		      // the whole name.
		      Pos = SectionLen + 1 + (SectionLen > 0 ? 1 : 0);
		      // Updates are batched on the caller's list; the inner finally guarantees EndUpdate
		      // even if Add throws.
		      Strings.BeginUpdate();
		      try
		      {
		        for (I = 0; I <= SectionNames.Count - 1; I++)
		        {
		          S = SectionNames.get_Strings(I);
		          lLen = S?.Length ?? 0;
		          // An empty Section matches every name. Otherwise the first SectionLen characters
		          // must equal Section, ignoring case, and the next character must be the separator.
		          if (SectionLen == 0 || lLen > SectionLen && Vcl.Units.SysUtils.CompareText(Section1, Delphi.Units.System.strSubscript(S, 1, SectionLen)) == 0 && Delphi.Units.System.strEQU(Delphi.Units.System.strSubscript(S, SectionLen + 1, 1), SectionNameSeparator))
		          {
		            // Example: prefix "A" and name "A\B\C" give Pos 3 and length 5+1-3 = 3, so the
		            // remainder is "B\C".
		            Section = Delphi.Units.System.strSubscript(S, Pos, lLen + 1 - Pos);
		            // Without Recurse, only remainders with no further separator are kept. For
		            // prefix "A", "A\B" passes but "A\B\C" does not. With an empty prefix this
		            // keeps only top-level names.
		            if (Recurse || (Delphi.Units.System.Pos(SectionNameSeparator, Section) == 0))
		            {
		              if (SubSectionNamesOnly)
		              {
		                // Replaces the full name with the remainder, so "A\B" is added as "B".
		                S = Section;
		              }
		              ; // if 
		              Strings.Add(S);
		            }
		            ; // if 
		          }
		          ; // if 
		        }
		      }
		      finally
		      {
		        Strings.EndUpdate();
		      }
		      ; 
		    }
		    finally
		    {
		      // The temporary list of all section names is freed even if reading or adding throws.
		      SectionNames.Free();
		    }
		    ; 
		  }

		  public TCustomIniFile([In] string FileName)
		  {
		    FFileName = FileName;
		  }

		  public bool SectionExists([In] string Section)
		  {
		    bool result;
		    // The result is true only when the subclass's ReadSection adds at least one entry for
		    // this section.
		    TStrings  Strings =  new TStringList();	    ReadSection(Section, Strings);
		    result = Strings.Count > 0;
		    return result;
		  }

		  // SectionExists
		  public virtual int ReadInteger([In] string Section, [In] string Ident, int Default)
		  {
		    int result;
		    string IntStr = default;
		    IntStr = ReadString(Section, Ident, "");
		    // A "0x" or "0X" prefix is rewritten to the Delphi-style "$" hex prefix, so "0x1F"
		    // becomes "$1F" and parses as 31. The length test leaves a bare "0x" unchanged.
		    if (((IntStr?.Length ?? 0) > 2) && (IntStr[0] == '0'))
		    {
		      if ((IntStr[1] == 'X') || (IntStr[1] == 'x'))
		      {
		        IntStr = "$" + Delphi.Units.System.strSubscript(IntStr, 3, int.MaxValue);
		      }
		      ; // if 
		    }
		    ; // if 
		    // Empty or unparsable text, including a missing key read as "", yields Default.
		    result = Vcl.Units.SysUtils.StrToIntDef(IntStr, Default);
		    return result;
		  }

		  // ReadInteger
		  public virtual void WriteInteger([In] string Section, [In] string Ident, int Value)
		  {
		    WriteString(Section, Ident, global::System.Convert.ToString(Value));
		  }

		  // WriteInteger
		  public virtual bool ReadBool([In] string Section, [In] string Ident, bool Default)
		  {
		    bool result;
		    // Default is passed in as 1 or 0 so a missing or unparsable value returns it
		    // unchanged. Any non-zero integer, such as "2" or "-1", reads as true.
		    result = ReadInteger(Section, Ident, Default ? 1 : 0) != 0;
		    return result;
		  }

		  // ReadBool
		  public virtual void WriteBool([In] string Section, [In] string Ident, bool Value)
		  {
		    // Writes the entry of the unit's Values table at index 1 for true and 0 for false.
		    WriteString(Section, Ident, Elrevia.Vcl.Units.IniFiles.Values[Value ? 1 : 0]);
		  }

		  // WriteBool
		  public virtual int ReadBinaryStream([In] string Section, [In] string Name, TStream Value)
		  {
		    int result;
		    TMemoryStream MemStr = default;
		    int OldPos = 0;
		    string Text;
		    Text = ReadString(Section, Name, "");
		    // An empty value returns 0 and leaves the stream untouched.
		    if (Delphi.Units.System.strEQU(Text, ""))
		    {
		      result = 0;
		      return result;
		    }
		    ; // if 
		    // A TMemoryStream target is decoded in place; any other stream receives bytes through
		    // a temporary memory stream that is freed afterward.
		    if (Value is TMemoryStream)
		    {
		      MemStr = (TMemoryStream) (Value as TMemoryStream);
		    }
		    else
		    {
		      MemStr = new TMemoryStream();
		    }
		    ; // if 
		    try
		    {
		      OldPos = (int) MemStr.Position;
		      // Each byte is stored as two hex characters, so the stream grows by half the text
		      // length. Example: "0AFF" adds 2 bytes, which are decoded starting at the current
		      // position.
		      MemStr.SetSize(MemStr.Size + ((Text?.Length ?? 0) / 2));
		      Vcl.Classes.Unit.HexToBin(Delphi.Units.System.BytesOf(Text), 0, MemStr.Memory, (int) MemStr.Position, (Text?.Length ?? 0) / 2);
		      // The position is restored so the copy, or the caller's memory stream, starts at the
		      // newly decoded bytes.
		      MemStr.Position = OldPos;
		      if (!Equals(Value, MemStr))
		      {
		        Value.CopyFrom((TStream) MemStr, (Text?.Length ?? 0) / 2);
		      }
		      ; // if 
		      // The count is the size beyond the starting position; for a fresh temporary stream
		      // this equals the decoded byte count.
		      result = (int)(MemStr.Size - OldPos);
		    }
		    finally
		    {
		      if (!Equals(Value, MemStr))
		      {
		        MemStr.Free();
		      }
		      ; // if 
		    }
		    ; // finally
		    return result;
		  }

		  // ReadBinaryStream
		  public virtual TDateTime ReadDate([In] string Section, [In] string Name, TDateTime Default)
		  {
		    TDateTime result;
		    string DateStr = default;
		    result = Default;
		    DateStr = ReadString(Section, Name, "");
		    if (!Delphi.Units.System.strEQU(DateStr, ""))
		    {
		      try
		      {
		        // If StrToDate raises EConvertError, the exception is swallowed and Default is
		        // returned; any other exception propagates.
		        result = Vcl.Units.SysUtils.StrToDate(DateStr);
		      }
		      catch (EConvertError)
		      {
		      }
		      ; // try
		    }
		    ; // if 
		    return result;
		  }

		  // ReadDate
		  public virtual TDateTime ReadDateTime([In] string Section, [In] string Name, TDateTime Default)
		  {
		    TDateTime result;
		    string DateStr = default;
		    result = Default;
		    DateStr = ReadString(Section, Name, "");
		    if (!Delphi.Units.System.strEQU(DateStr, ""))
		    {
		      try
		      {
		        // As in ReadDate, an EConvertError leaves Default in place.
		        result = Vcl.Units.SysUtils.StrToDateTime(DateStr);
		      }
		      catch (EConvertError)
		      {
		      }
		      ; // try
		    }
		    ; // if 
		    return result;
		  }

		  // ReadDateTime
		  public virtual double ReadFloat([In] string Section, [In] string Name, double Default)
		  {
		    double result;
		    string FloatStr = default;
		    result = Default;
		    FloatStr = ReadString(Section, Name, "");
		    if (!Delphi.Units.System.strEQU(FloatStr, ""))
		    {
		      try
		      {
		        // As in ReadDate, text that StrToFloat rejects leaves Default in place.
		        result = Vcl.Units.SysUtils.StrToFloat(FloatStr);
		      }
		      catch (EConvertError)
		      {
		      }
		      ; // try
		    }
		    ; // if 
		    return result;
		  }

		  // ReadFloat
		  public virtual TDateTime ReadTime([In] string Section, [In] string Name, TDateTime Default)
		  {
		    TDateTime result;
		    string TimeStr = default;
		    result = Default;
		    TimeStr = ReadString(Section, Name, "");
		    if (!Delphi.Units.System.strEQU(TimeStr, ""))
		    {
		      try
		      {
		        // As in ReadDate, an EConvertError from StrToTime leaves Default in place.
		        result = Vcl.Units.SysUtils.StrToTime(TimeStr);
		      }
		      catch (EConvertError)
		      {
		      }
		      ; // try
		    }
		    ; // if 
		    return result;
		  }

		  // ReadTime
		  public virtual void WriteBinaryStream([In] string Section, [In] string Name, TStream Value)
		  {
		    TMemoryStream MemStr = default;
		    string Text;
		    byte[] Buffer;
		    int I;
		    I = (int)((Value.Size - Value.Position) * 2);
		    Text = string.Empty.PadRight(I);
		    if ((Text?.Length ?? 0) > 0)
		    {
		      if (Value is TMemoryStream)
		      {
		        MemStr = (TMemoryStream) (Value as TMemoryStream);
		      }
		      else
		      {
		        MemStr = new TMemoryStream();
		      }
		      ; // if 
		      try
		      {
		        // For a non-memory stream, the remaining bytes are copied into the temporary
		        // stream, which is then rewound to 0. A memory stream is encoded from its own
		        // current position.
		        if (!Equals(MemStr, Value))
		        {
		          MemStr.CopyFrom(Value, Value.Size - Value.Position);
		          MemStr.Position = 0;
		        }
		        ; // if 
		        // The buffer holds two characters per source byte; BinToHex fills it and StringOf
		        // turns it into the text written below.
		        Buffer = new byte[(int)((MemStr.Size - MemStr.Position) * 2)];
		        Vcl.Classes.Unit.BinToHex(MemStr.Memory, (int) MemStr.Position, ref Buffer, 0, (int)(MemStr.Size - MemStr.Position));
		        Text = Delphi.Units.System.StringOf(Buffer);
		      }
		      finally
		      {
		        if (!Equals(Value, MemStr))
		        {
		          MemStr.Free();
		        }
		        ; // if 
		      }
		      ; // finally
		    }
		    ; // if 
		    WriteString(Section, Name, Text);
		  }

		  // WriteBinaryStream
		  public virtual void WriteDate([In] string Section, [In] string Name, TDateTime Value)
		  {
		    string S = default;
		    // Uses ShortDateFormat, matching the StrToDate parse in ReadDate.
		    Vcl.Units.SysUtils.DateTimeToString(ref S, Vcl.Units.SysUtils.ShortDateFormat, Value);
		    WriteString(Section, Name, S);
		  }

		  // WriteDate
		  public virtual void WriteDateTime([In] string Section, [In] string Name, TDateTime Value)
		  {
		    WriteString(Section, Name, Vcl.Units.SysUtils.DateTimeToStr(Value));
		  }

		  // WriteDateTime
		  public virtual void WriteFloat([In] string Section, [In] string Name, double Value)
		  {
		    // The general format with 15 significant digits is what ReadFloat parses back through
		    // StrToFloat.
		    WriteString(Section, Name, Vcl.Units.SysUtils.FloatToStrF(Value, TFloatFormat.ffGeneral, 15, 0));
		  }

		  // WriteFloat
		  public virtual void WriteTime([In] string Section, [In] string Name, TDateTime Value)
		  {
		    string S = default;
		    // Uses LongTimeFormat, matching the StrToTime parse in ReadTime.
		    Vcl.Units.SysUtils.DateTimeToString(ref S, Vcl.Units.SysUtils.LongTimeFormat, Value);
		    WriteString(Section, Name, S);
		  }

		  public virtual void ReadSections([In] string Section, TStrings Strings)
		  {
		    // Returns full names of every nested level under Section.
		    InternalReadSections(Section, Strings, false, true);
		  }

		  // ReadSections
		  public virtual void ReadSubSections([In] string Section, TStrings Strings, [DefaultParameterValue(false)] bool Recurse)
		  {
		    // Returns names relative to Section; only direct children are returned unless Recurse
		    // is set.
		    InternalReadSections(Section, Strings, true, Recurse);
		  }

		  // ReadSubSections
		  public virtual bool ValueExists([In] string Section, [In] string Ident)
		  {
		    bool result;
		    TStrings  Strings =  new TStringList();	    ReadSection(Section, Strings);
		    // Whether Ident matches depends on the comparison used by the list that ReadSection
		    // fills.
		    result = Strings.IndexOf(Ident) > -1;
		    return result;
		  }

		  // ValueExists
		  [BrowsableAttribute(false)]
		  public string FileName { get {  string result = FFileName; return result;} }
			public void Free()
			{
				// Delegates to TObjectHelper, like the other introspection members that follow.
				TObjectHelper.Free(this);
			; 
		}
		// Free
		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			TClass result;
			result = TObjectHelper.ClassType(this);
			return result;
		}

		// ClassType
		[TMethod(4)]						  public static string ClassName(MetaClass Self)
		{
			string result;
			result = TObjectHelper.ClassName(Self);
			return result;
		}

		// ClassName
		[TMethod(4)]						  public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			bool result;
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		// ClassNameIs
		[TMethod(4)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(MetaClass Self)
		{
			TClass result;
			result = TObjectHelper.ClassParent(Self);
			return result;
		}

		// ClassParent
		[TMethod(4)]						  public static Type ClassInfo(MetaClass Self)
		{
			Type result;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		// ClassInfo
		[TMethod(4)]						  public static bool InheritsFrom(MetaClass Self, TClass AClass)
		{
			bool result;
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		// InheritsFrom
		[TMethod(4)]						  public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			MemberInfo result;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		// MethodAddress
		[TMethod(4)]						  public static string MethodName(MetaClass Self, MemberInfo ACode)
		{
			string result;
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		// MethodName
		public object FieldAddress([In] string AName)
		{
			object result;
			result = TObjectHelper.FieldAddress(this, AName);return result;
		}

		// FieldAddress
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
			; 
		}

		// Dispatch

			static TCustomIniFile()
			{
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IniFiles).TypeHandle);
			// Set after the unit's class constructor has run, before any instance can call
			// InternalReadSections.
			SectionNameSeparator = "\\";
		}
		}

	// TCustomIniFile

	[Delphi.TUnitName("Elrevia.Vcl.IniFiles")]
	public class THashedStringList : TStringList
	{
		/// <summary>
		/// Only forwards the change notification to the base list.
		/// </summary>
		protected internal override void Changed()
		{
			base.Changed();
		}
		
		static THashedStringList()
		{
			// Makes the IniFiles unit's class constructor run before this list type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IniFiles).TypeHandle);
		}

		public THashedStringList()
		{
		}

		public THashedStringList(bool OwnsObjects) : base(OwnsObjects)
		{
		}}
}
