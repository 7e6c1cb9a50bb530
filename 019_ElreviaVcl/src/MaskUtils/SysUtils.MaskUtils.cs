/*
 * Classifies the characters of an edit mask and uses that to lay out text for masked input.
 * MaskGetCharType classifies one 1-based mask position, and the other methods are built on it:
 * MaskGetCurrentDirectives collects the case and reverse flags, MaskTextUpTo and the offset
 * converters map mask positions to positions in the edited text, and MaskGetMaskSave,
 * MaskGetMaskBlank and MaskGetFldSeparator read the optional trailing fields that
 * MaskFieldSeparator marks in the last four mask characters. FormatMaskText chooses between two
 * paths by the save flag: PadInputLiterals aligns text that already holds the literals, while
 * MaskDoFormatText inserts the literals into bare input.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.MaskUtils
{
	public class Unit
	{
	  public const char mDirReverse='!';
	  public const char mDirUpperCase='>';
	  public const char mDirLowerCase='<';
	  public const char mDirLiteral='\\';
	  public const char mMskAlpha='L';
	  public const char mMskAlphaOpt='l';
	  public const char mMskAlphaNum='A';
	  public const char mMskAlphaNumOpt='a';
	  public const char mMskAscii='C';
	  public const char mMskAsciiOpt='c';
	  public const char mMskNumeric='0';
	  public const char mMskNumericOpt='9';
	  public const char mMskNumSymOpt='#';
	  public const char mMskTimeSeparator=':';
	  public const char mMskDateSeparator='/';
	  /// <summary>
	  /// These three are mutable statics, so changing MaskFieldSeparator changes how
	  /// MaskGetCharType finds the trailing fields for all later calls; MaskNoSave is the
	  /// save-field value that makes MaskGetMaskSave return false.
	  /// </summary>
	  public static char DefaultBlank='_';
	  public static char MaskFieldSeparator=';';
	  public static char MaskNoSave='0';
	  
	  static Unit()
	  {
	    // Forces the System and SysUtils unit classes to run their static constructors before
	    // InitializeUnit is called.
	    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
	    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
	    InitializeUnit();
	  }
	  
	  /// <summary>
	  /// Checks run in priority order: past the end gives mcNone; a character right after an
	  /// unescaped backslash is a literal; within the last four characters, a MaskFieldSeparator is
	  /// mcFieldSeparator and the character after one is mcField; '/' and ':' are mcIntlLiteral;
	  /// then directives and placeholders; anything else stays mcLiteral. For "!99/99;1;_" (length
	  /// 10), positions 7 and 9 are separators and 8 and 10 are fields, while a ';' earlier in the
	  /// mask is a plain literal.
	  /// </summary>
	  public static TMaskCharType MaskGetCharType([In]string EditMask, int MaskOffset)
	  {
	    TMaskCharType charType;
	    char maskChar;
	    charType=TMaskCharType.mcLiteral;
	    maskChar='\0';
	    if (MaskOffset<=(EditMask?.Length ?? 0))
	      maskChar=EditMask[MaskOffset-1];
	    if (MaskOffset>(EditMask?.Length ?? 0))
	      charType=TMaskCharType.mcNone;
	    else if (((MaskOffset>1)&&(EditMask[MaskOffset-1-1]=='\\'))&&((MaskOffset<=2)||(EditMask[MaskOffset-2-1]!='\\')))
	      charType=TMaskCharType.mcLiteral;
	    else if (((maskChar==MaskFieldSeparator)&&((EditMask?.Length ?? 0)>=4))&&(MaskOffset>(EditMask?.Length ?? 0)-4))
	      charType=TMaskCharType.mcFieldSeparator;
	    else if ((((EditMask?.Length ?? 0)>=4)&&(MaskOffset>(EditMask?.Length ?? 0)-4))&&(((MaskOffset>1)&&(EditMask[MaskOffset-1-1]==MaskFieldSeparator))&&((MaskOffset<=2)||(EditMask[MaskOffset-2-1]!='\\'))))
	      charType=TMaskCharType.mcField;
	    else if ((maskChar==mMskDateSeparator)||(maskChar==mMskTimeSeparator))
	      charType=TMaskCharType.mcIntlLiteral;
	    else
	      switch (maskChar)
	    {
	      // The backslash itself counts as a directive, so MaskTextUpTo and OffsetToMaskOffset do
	      // not give it a text position.
	      case mDirReverse:
	      case mDirLowerCase:
	      case mDirUpperCase:
	      case mDirLiteral:
	        charType=TMaskCharType.mcDirective;
	        break;
	      case mMskNumericOpt:
	      case mMskNumSymOpt:
	      case mMskAlphaNumOpt:
	      case mMskAsciiOpt:
	      case mMskAlphaOpt:
	        charType=TMaskCharType.mcMaskOpt;
	        break;
	      case mMskNumeric:
	      case mMskAlphaNum:
	      case mMskAscii:
	      case mMskAlpha:
	        charType=TMaskCharType.mcMask;
	        break;
	    }
	    return charType;
	  }
	  /// <summary>
	  /// '!' anywhere in the mask sets mdReverseDir, but '&gt;' and '&lt;' count only before
	  /// MaskOffset, and a later one replaces an earlier one. A '&gt;' right after '&lt;' clears
	  /// lower case without setting upper case, so "&lt;&gt;" switches conversion off. Called with
	  /// MaskOffset 1, as MaskDoFormatText and PadSubField do, only mdReverseDir and possibly
	  /// mdLiteralChar can be set.
	  /// </summary>
	  public static TMaskDirectives MaskGetCurrentDirectives([In]string EditMask, int MaskOffset)
	  {
	    int i;
	    char maskChar;
	    TMaskDirectives directives;
	    directives=default(TMaskDirectives);
	    for (i=1;i<=(EditMask?.Length ?? 0);i++)
	    {
	      maskChar=EditMask[i-1];
	      if (maskChar==mDirReverse)
	        directives|=TMaskDirectives.mdReverseDir;
	      else if ((maskChar==mDirUpperCase)&&(i<MaskOffset))
	      {
	        directives&=~TMaskDirectives.mdLowerCase;
	        if ((i<=1)||(EditMask[i-1-1]!=mDirLowerCase))
	          directives|=TMaskDirectives.mdUpperCase;
	      }
	      else if ((maskChar==mDirLowerCase)&&(i<MaskOffset))
	      {
	        directives&=~TMaskDirectives.mdUpperCase;
	        directives|=TMaskDirectives.mdLowerCase;
	      }
	    }
	    if (MaskGetCharType(EditMask,MaskOffset)==TMaskCharType.mcLiteral)
	      directives|=TMaskDirectives.mdLiteralChar;
	    return directives;
	  }
	  /// <summary>
	  /// The mask's date and time separator characters stand for the locale's separators.
	  /// </summary>
	  public static char MaskIntlLiteralToChar(char IChar)
	  {
	    char result;
	    result=IChar;
	    if (IChar==mMskDateSeparator)
	      result=Elrevia.Vcl.Units.SysUtils.DateSeparator;
	    else if (IChar==mMskTimeSeparator)
	      result=Elrevia.Vcl.Units.SysUtils.TimeSeparator;
	    return result;
	  }
	  
	  /// <summary>
	  /// Walks the mask and inserts each literal at the current text position; placeholders beyond
	  /// the text are filled with Blank. With '/' as the date separator, "99/99" and "12" with
	  /// Blank '_' give "12/__". Under '!' the walk runs from the end: literals go after the
	  /// current position and missing placeholders are prepended, so "!99/99" and "123" give
	  /// "_1/23".
	  /// </summary>
	  public static string MaskDoFormatText([In] string EditMask, [In] string Value, char Blank)
	  {
	    int maskOffset;
	    TMaskCharType charType;
	    int valueOffset;
	    string result;
	    TMaskDirectives directives;
	    result=Value;
	    directives=MaskGetCurrentDirectives(EditMask, 1);
	    if ((directives&TMaskDirectives.mdReverseDir)==0)
	    {
	      valueOffset=1;
	      for(maskOffset=1;maskOffset<=(EditMask?.Length ?? 0);maskOffset++)
	      {
	        charType=MaskGetCharType(EditMask,maskOffset);
	        if ((charType==TMaskCharType.mcLiteral)||(charType==TMaskCharType.mcIntlLiteral))
	        {
	          result=string.Concat(Elrevia.Delphi.Units.System.Copy(result, 1, valueOffset-1), Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(MaskIntlLiteralToChar(EditMask[maskOffset-1])), Elrevia.Delphi.Units.System.Copy(result, valueOffset, (result?.Length ?? 0)-valueOffset+1));
	          valueOffset++;
	        }
	        else if ((charType==TMaskCharType.mcMask)||(charType==TMaskCharType.mcMaskOpt))
	        {
	          if (valueOffset>(result?.Length ?? 0))
	            result+=Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(Blank);
	          valueOffset++;
	        }
	      }
	    }
	    else
	    {
	      valueOffset=result?.Length ?? 0;
	      for(maskOffset=EditMask?.Length ?? 0;maskOffset>=1;maskOffset--)
	      {
	        charType=MaskGetCharType(EditMask,maskOffset);
	        if ((charType==TMaskCharType.mcLiteral)||(charType==TMaskCharType.mcIntlLiteral))
	          result=string.Concat(Elrevia.Delphi.Units.System.Copy(result, 1, valueOffset), Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(MaskIntlLiteralToChar(EditMask[maskOffset-1])), Elrevia.Delphi.Units.System.Copy(result, valueOffset+1, (result?.Length ?? 0)-valueOffset));
	        else if ((charType==TMaskCharType.mcMask)||(charType==TMaskCharType.mcMaskOpt))
	          if (valueOffset<1)
	            result=string.Concat(Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(Blank), result);
	          else
	            valueOffset--;
	      }
	    }
	    return result;
	  }
	  /// <summary>
	  /// The save flag is the character after the earlier of the two trailing separators, or after
	  /// the only one. "99/99;0;_" gives false because position 7 holds MaskNoSave, "99/99;1;_"
	  /// gives true, and a mask shorter than four characters, without separators, or ending in its
	  /// separator keeps true.
	  /// </summary>
	  public static bool MaskGetMaskSave([In] string EditMask)
	  {
	    int i, separator, firstSeparator;
	    bool result;
	    result=true;
	    if ((EditMask?.Length ?? 0)>=4)
	    {
	      firstSeparator=-1;
	      separator=-1;
	      i=EditMask?.Length ?? 0;
	      
	      do
	      {
	        if (MaskGetCharType(EditMask,i)==TMaskCharType.mcFieldSeparator)
	          if (firstSeparator<0)
	            firstSeparator=i;
	          else
	            separator=i;
	        i--;
	        if (i<=0)
	          break;
	      }
	      while((i>=(EditMask?.Length ?? 0)-4)&&(separator<0));
	      if (separator<0)
	        separator=firstSeparator;
	      if (separator>0)
	        if (separator!=(EditMask?.Length ?? 0))
	          result=EditMask[separator+1-1]!=MaskNoSave;
	    }
	    return result;
	  }
	  /// <summary>
	  /// For "99/99;1;_" positions 8 and 6 are separators, so the blank is '_'; otherwise
	  /// DefaultBlank is returned.
	  /// </summary>
	  public static char MaskGetMaskBlank([In]string EditMask)
	  {
	    char result;
	    result=DefaultBlank;
	    if ((EditMask?.Length ?? 0)>=4)
	      if (MaskGetCharType(EditMask, (EditMask?.Length ?? 0)-1)==TMaskCharType.mcFieldSeparator)
	        if ((MaskGetCharType(EditMask, (EditMask?.Length ?? 0)-2)==TMaskCharType.mcFieldSeparator)||(MaskGetCharType(EditMask, (EditMask?.Length ?? 0)-3)==TMaskCharType.mcFieldSeparator))
	          result=EditMask[(EditMask?.Length ?? 0)-1];
	    return result;
	  }
	  /// <summary>
	  /// Scans positions length-3 to length and returns the first separator's 1-based position, 6
	  /// for "99/99;1;_", or -1.
	  /// </summary>
	  public static int MaskGetFldSeparator([In]string EditMask)
	  {
	    int i;
	    int result;
	    result=-1;
	    if ((EditMask?.Length ?? 0)>=4)
	    {
	      for (i=(EditMask?.Length ?? 0)-3;i<=(EditMask?.Length ?? 0);i++)
	      {
	        if (MaskGetCharType(EditMask,i)==TMaskCharType.mcFieldSeparator)
	        {
	          result=i;
	          break;
	        }
	      }
	    }
	    return result;
	  }
	  /// <summary>
	  /// Keeps only mask characters that occupy a place in the edited text, dropping directives,
	  /// escaping backslashes, separators and field characters. For "!99/99;1;_", MaskOffset 4
	  /// gives "99/" and the full length gives "99/99".
	  /// </summary>
	  internal static string MaskTextUpTo([In]string EditMask, int MaskOffset)
	  {
	    int i;
	    TMaskCharType charType;
	    string result;
	    result="";
	    for (i=1;i<=MaskOffset;i++)
	    {
	      charType=MaskGetCharType(EditMask,i);
	      if (charType!=TMaskCharType.mcDirective)
	        if ((charType!=TMaskCharType.mcFieldSeparator)&&(charType!=TMaskCharType.mcField))
	          result+=Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(EditMask[i-1]);
	    }
	    return result;
	  }
	  public static int MaskOffsetToOffset([In]string EditMask, int MaskOffset)
	  {
	    string maskText;
	    maskText=MaskTextUpTo(EditMask,MaskOffset);
	    return maskText?.Length ?? 0;
	  }
	  public static int MaskOffsetToWideOffset([In]string EditMask, int MaskOffset)
	  {
	    string maskText;
	    maskText=MaskTextUpTo(EditMask,MaskOffset);
	    return maskText?.Length ?? 0;
	  }
	  /// <summary>
	  /// Offset is 0-based: the loop counts non-directive mask characters until one more than
	  /// Offset has been seen. For "!99/99", Offset 2 passes '!' and both '9's and stops on '/',
	  /// returning 4. An offset past the text length gives -1; if the loop finishes without passing
	  /// Offset, the result is the mask length.
	  /// </summary>
	  public static int OffsetToMaskOffset([In]string EditMask, int Offset)
	  {
	    int i;
	    int result, remaining;
	    if (Offset>(MaskOffsetToOffset(EditMask,EditMask?.Length ?? 0)))
	      result=-1;
	    else
	    {
	      result=0;
	      remaining=Offset;
	      for (i=1;i<=(EditMask?.Length ?? 0);i++)
	      {
	        result++;
	        if (TMaskCharType.mcDirective!=MaskGetCharType(EditMask,i))
	        {
	          remaining--;
	          if (remaining<0)
	            break;
	        }
	      }
	    }
	    return result;
	  }
	  /// <summary>
	  /// Takes a 0-based text offset and returns true only for literal or locale-separator
	  /// positions.
	  /// </summary>
	  public static bool IsLiteralChar([In]string EditMask, int Offset)
	  {
	    int maskOffset;
	    TMaskCharType charType;
	    bool result;
	    result=false;
	    maskOffset=OffsetToMaskOffset(EditMask,Offset);
	    if (maskOffset>=0)
	    {
	      charType=MaskGetCharType(EditMask,maskOffset);
	      if ((charType==TMaskCharType.mcLiteral)||(charType==TMaskCharType.mcIntlLiteral))
	        result=true;
	    }
	    return result;
	  }
	  /// <summary>
	  /// Resizes the field at Value positions StartFld up to StopFld (exclusive) to Len characters.
	  /// A short field gets blanks at its end, or at its start under '!', so "1/34" with 1, 2, Len
	  /// 2 and Blank '_' becomes "1_/34" or "_1/34". A long field keeps its first Len characters,
	  /// or its last Len under '!'.
	  /// </summary>
	  internal static string PadSubField([In]string EditMask, [In]string Value, int StartFld, int StopFld, int Len, char Blank)
	  {
	    int i, insertPos;
	    TMaskDirectives directives;
	    string result;
	    if ((StopFld-StartFld)<Len)
	    {
	      directives=MaskGetCurrentDirectives(EditMask,1);
	      insertPos=StopFld-1;
	      if ((directives&TMaskDirectives.mdReverseDir)!=0)
	        insertPos=StartFld-1;
	      result=Elrevia.Delphi.Units.System.Copy(Value, 1, insertPos);
	      for (i=1;i<=Len-(StopFld-StartFld);i++)
	        result+=Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(Blank);
	      result+=Elrevia.Delphi.Units.System.Copy(Value, insertPos+1, Value?.Length ?? 0);
	    }
	    else if ((StopFld-StartFld)>Len)
	    {
	      directives=MaskGetCurrentDirectives(EditMask,1);
	      if ((directives&TMaskDirectives.mdReverseDir)!=0)
	        result=string.Concat(Elrevia.Delphi.Units.System.Copy(Value, 1, StartFld-1), Elrevia.Delphi.Units.System.Copy(Value, StopFld-Len, Value?.Length ?? 0));
	      else
	        result=string.Concat(Elrevia.Delphi.Units.System.Copy(Value, 1, StartFld+Len-1), Elrevia.Delphi.Units.System.Copy(Value, StopFld, Value?.Length ?? 0));
	    }
	    else
	      result=Value;
	    return result;
	  }
	  /// <summary>
	  /// For each mask literal, finds that character in the text after the previous field,
	  /// appending it if absent, then pads or trims the field before it to the text positions the
	  /// mask allots. After a last pass for the trailing field, spaces outside literals become
	  /// Blank. Mask "99/99" turns "1/2" into "1 /2 ".
	  /// </summary>
	  public static string PadInputLiterals([In]string EditMask, [In]string Value, char Blank)
	  {
	    int i, maskOffset, offset;
	    string result;
	    int prevOffset;
	    TMaskCharType charType;
	    int literalPos, textLength;
	    prevOffset=0;
	    result=Value;
	    for (maskOffset=1;maskOffset<=(EditMask?.Length ?? 0);maskOffset++)
	    {
	      charType=MaskGetCharType(EditMask,maskOffset);
	      if ((charType==TMaskCharType.mcLiteral)||(charType==TMaskCharType.mcIntlLiteral))
	      {
	        offset=MaskOffsetToOffset(EditMask,maskOffset);
	        literalPos=(result?.Length ?? 0)+1;
	        for (i=prevOffset+1;i<=(result?.Length ?? 0);i++)
	        {
	          if (result[i-1]==MaskIntlLiteralToChar(EditMask[maskOffset-1]))
	          {
	            literalPos=i;
	            break;
	          }
	        }
	        if (literalPos>(result?.Length ?? 0))
	          result+=Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(MaskIntlLiteralToChar(EditMask[maskOffset-1]));
	        result=PadSubField(EditMask,result,prevOffset+1,literalPos,offset-(prevOffset+1),Blank);
	        prevOffset=offset;
	      }
	    }
	    textLength=MaskOffsetToOffset(EditMask, EditMask?.Length ?? 0);
	    if ((result?.Length ?? 0)!=textLength)
	      result=PadSubField(EditMask,result,prevOffset+1,(result?.Length ?? 0)+1,textLength-prevOffset,Blank);
	    for (i=1;i<=(result?.Length ?? 0);i++)
	    {
	      if ((result[i-1]==' ')&&(IsLiteralChar(EditMask,i-1)==false))
	        Elrevia.Delphi.Units.System.SetStringChar(ref result, i-1, Blank);
	    }
	    return result;
	  }
	  /// <summary>
	  /// Both paths pass a space as the blank, not the mask's own blank character.
	  /// </summary>
	  public static string FormatMaskText([In]string EditMask, [In]string Value)
	  {
	    string result;
	    if (MaskGetMaskSave(EditMask))
	      result=PadInputLiterals(EditMask,Value,' ');
	    else
	      result=MaskDoFormatText(EditMask,Value,' ');
	    return result;
	  }
	  
	  public static void InitializeUnit()
	  {
	  }
	}
}
