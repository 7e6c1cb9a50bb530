/*
 * String helpers that mirror a Pascal-style string unit: substring and prefix/suffix tests,
 * replacement, lookup of a text in a list of values, slicing with 1-based positions, word-aware
 * searching in a character buffer, and Soundex phonetic codes. Each case-insensitive "Text" method
 * first tries an exact comparison and, only if that fails, repeats it on upper-cased copies of
 * both arguments. The "Ansi" overloads convert their D.AnsiString arguments to strings with
 * __Assign, call the matching plain method, and wrap any string result back into a new AnsiString.
 * The only shared mutable state is the ResemblesProc hook, which ResemblesText consults.
 */
using System;
using System.Runtime.InteropServices;
using D = Elrevia.Delphi;
using System.Text;

namespace Elrevia.Vcl.StrUtils
{
     
        /// <summary>Represents the class for module Elrevia.Vcl.StrUtils</summary>
        
        public class Unit 
        {
            
            /// <summary>
            /// Pluggable similarity test for ResemblesText and AnsiResemblesText; SoundexProc has a
            /// matching (string, string) to bool shape and can be stored here.
            /// </summary>
            public static TCompareTextProc ResemblesProc;
            
            internal static byte[] CharTable;
            
            // 'A' to 'z': vowels and Y score 0, H and W -1, the six characters between Z and a 0,
            // and a lower-case letter as its capital.
            internal static readonly sbyte[] SoundexTable = {
                0, 1, 2, 3, 0, 1, 2, -1, 0, 2, 2, 4, 5, 5, 0, 1, 2, 6, 2, 3, 0, 1, -1, 2, 0, 2,
                0, 0, 0, 0, 0, 0,
                0, 1, 2, 3, 0, 1, 2, -1, 0, 2, 2, 4, 5, 5, 0, 1, 2, 6, 2, 3, 0, 1, -1, 2, 0, 2 };
            
            /// <summary>Provides the function ResemblesText</summary>
            
            public static bool ResemblesText([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] string AOther)
            {
                // Stays false while no ResemblesProc is stored, so two texts only count as
                // resembling once a comparison has been plugged in.
                bool Result = false;
                if (ResemblesProc != null) 
                    Result = ResemblesProc(AText, AOther);
                return Result;
            }
            
            
            /// <summary>Provides the function ContainsText</summary>
            
            public static bool ContainsText([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] string ASubText)
            {
                bool Result;
                // A positive Pos result counts as found; this exact pass spares the two upper-case
                // copies when the text already matches as written.
                Result = (D.Units.System.Pos(ASubText, AText) > 0);
                
                // Upper-casing both sides makes the second pass ignore case, e.g. "Ab" within
                // "xaBy" fails the first pass and succeeds here.
                if (! Result) 
                    Result = (D.Units.System.Pos(Elrevia.Vcl.Units.SysUtils.UpperCase(ASubText), Elrevia.Vcl.Units.SysUtils.UpperCase(AText)) > 0);
                return Result;
            }
            
            
            /// <summary>Provides the function ContainsStr</summary>
            
            public static bool ContainsStr([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] string ASubText)
            {
                bool Result;
                // Case-sensitive counterpart of ContainsText: one Pos call with no upper-case
                // fallback.
                Result = (D.Units.System.Pos(ASubText, AText) > 0);
                return Result;
            }
            
            
            /// <summary>Provides the function StartsText</summary>
            
            public static bool StartsText([System.Runtime.InteropServices.In] string ASubText, [System.Runtime.InteropServices.In] string AText)
            {
                bool Result;
                // Exact prefix test first; the upper-cased retry runs only when it fails, so a
                // case-exact prefix costs one comparison.
                Result = StartsStr(ASubText, AText);
                
                if (! Result) 
                    Result = StartsStr(Elrevia.Vcl.Units.SysUtils.UpperCase(ASubText), Elrevia.Vcl.Units.SysUtils.UpperCase(AText));
                return Result;
            }
            
            
            /// <summary>Provides the function StartsStr</summary>
            
            public static bool StartsStr([System.Runtime.InteropServices.In] string ASubText, [System.Runtime.InteropServices.In] string AText)
            {
                bool Result;
                // An empty or null AText is never a match, even for an empty ASubText, so
                // StartsStr("", "") is false; otherwise the answer is AText.StartsWith(ASubText).
                if (((AText?.Length ?? 0) == 0) || (! AText.StartsWith(ASubText))) 
                    Result = false;
                else 
                    Result = true;
                return Result;
            }
            
            
            /// <summary>Provides the function EndsText</summary>
            
            public static bool EndsText([System.Runtime.InteropServices.In] string ASubText, [System.Runtime.InteropServices.In] string AText)
            {
                bool Result;
                // Same two-pass scheme as StartsText, applied to the end of the text through
                // EndsStr.
                Result = EndsStr(ASubText, AText);
                
                if (! Result) 
                    Result = EndsStr(Elrevia.Vcl.Units.SysUtils.UpperCase(ASubText), Elrevia.Vcl.Units.SysUtils.UpperCase(AText));
                return Result;
            }
            
            
            /// <summary>Provides the function EndsStr</summary>
            
            public static bool EndsStr([System.Runtime.InteropServices.In] string ASubText, [System.Runtime.InteropServices.In] string AText)
            {
                bool Result;
                // As in StartsStr, an empty or null AText always yields false before EndsWith is
                // consulted.
                if (((AText?.Length ?? 0) == 0) || (! AText.EndsWith(ASubText))) 
                    Result = false;
                else 
                    Result = true;
                return Result;
            }
            
            
            /// <summary>Provides the function ReplaceText</summary>
            
            public static string ReplaceText([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] string AFromText, [System.Runtime.InteropServices.In] string AToText)
            {
                string Result;
                // Replaces every occurrence regardless of case by combining the replace-all and
                // ignore-case flags in one StringReplace call.
                Result = Elrevia.Vcl.Units.SysUtils.StringReplace(AText, AFromText, AToText, (Elrevia.Vcl.SysUtils.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.SysUtils.TReplaceFlags.rfIgnoreCase));
                return Result;
            }
            
            
            /// <summary>Provides the function ReplaceStr</summary>
            
            public static string ReplaceStr([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] string AFromText, [System.Runtime.InteropServices.In] string AToText)
            {
                string Result;
                // Only the replace-all flag is passed, so matching here is case-sensitive.
                Result = Elrevia.Vcl.Units.SysUtils.StringReplace(AText, AFromText, AToText, Elrevia.Vcl.SysUtils.TReplaceFlags.rfReplaceAll);
                return Result;
            }
            
            
            /// <summary>Provides the function MatchText</summary>
            
            public static bool MatchText([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] params string[] AValues)
            {
                bool Result;
                // True exactly when IndexText finds some position, so it shares IndexText's
                // case-insensitive SameText comparison.
                Result = (StrUtils.Unit.IndexText(AText, AValues) != -1);
                return Result;
            }
            
            
            /// <summary>Provides the function MatchStr</summary>
            
            public static bool MatchStr([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] params string[] AValues)
            {
                bool Result;
                // Uses IndexStr, so the match is case-sensitive through SameStr.
                Result = (StrUtils.Unit.IndexStr(AText, AValues) != -1);
                return Result;
            }
            
            
            /// <summary>Provides the function IndexText</summary>
            
            public static int IndexText([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] params string[] AValues)
            {
                int Result;
                // Linear scan that returns the first index whose value equals AText ignoring case,
                // or -1 when nothing matches.
                int I = 0;
                int Last = 0;
                
                Result = -1;
                
                I = 0;
                // A null or empty AValues gives Last = -1, so the loop is skipped and -1 is
                // returned; with duplicate values the lowest index wins because the loop breaks at
                // the first hit.
                Last = ((AValues?.Length ?? 0) - 1);
                if (I <= Last) 
                {
                    // Stop is one past the last index, so the do-while visits indexes 0 to Last
                    // inclusive, e.g. three values give I = 0, 1, 2.
                    int Stop = (Last + 1);
                    do 
                    {
                        if (Elrevia.Vcl.Units.SysUtils.SameText(AText, AValues[I])) 
                        {
                            Result = I;
                            break;
                        }
                        I += 1;
                    }
                    while (I != Stop);
                }
                return Result;
            }
            
            
            /// <summary>Provides the function IndexStr</summary>
            
            public static int IndexStr([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] params string[] AValues)
            {
                int Result;
                int I = 0;
                int Last = 0;
                
                // Starts at -1 so that a scan that finds no match, or an empty list, reports -1.
                Result = -1;
                
                I = 0;
                // Same bounds handling as IndexText; null or empty AValues returns -1 without any
                // comparison.
                Last = ((AValues?.Length ?? 0) - 1);
                if (I <= Last) 
                {
                    int Stop = (Last + 1);
                    do 
                    {
                        // SameStr makes this the case-sensitive twin of IndexText.
                        if (Elrevia.Vcl.Units.SysUtils.SameStr(AText, AValues[I])) 
                        {
                            Result = I;
                            break;
                        }
                        I += 1;
                    }
                    while (I != Stop);
                }
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiResemblesText</summary>
            
            public static bool AnsiResemblesText([System.Runtime.InteropServices.In] D.AnsiString AText, [System.Runtime.InteropServices.In] D.AnsiString AOther)
            {
                bool Result;
                // Both AnsiString payloads are turned into strings with __Assign before
                // delegating, so the resemblance check runs through the same ResemblesProc hook as
                // the string overload.
                Result = ResemblesText(D.Units.System.__Assign(AText.Data), D.Units.System.__Assign(AOther.Data));
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiResemblesText</summary>
            
            public static bool AnsiResemblesText([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] string AOther)
            {
                bool Result;
                Result = ResemblesText(AText, AOther);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiContainsText</summary>
            
            public static bool AnsiContainsText([System.Runtime.InteropServices.In] D.AnsiString AText, [System.Runtime.InteropServices.In] D.AnsiString ASubText)
            {
                bool Result;
                // Converts both arguments and reuses ContainsText's exact-then-upper-case logic.
                Result = ContainsText(D.Units.System.__Assign(AText.Data), D.Units.System.__Assign(ASubText.Data));
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiContainsText</summary>
            
            public static bool AnsiContainsText([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] string ASubText)
            {
                bool Result;
                Result = ContainsText(AText, ASubText);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiStartsText</summary>
            
            public static bool AnsiStartsText([System.Runtime.InteropServices.In] D.AnsiString ASubText, [System.Runtime.InteropServices.In] D.AnsiString AText)
            {
                bool Result;
                // Note the argument order: the prefix comes first, then the text, matching
                // StartsText.
                Result = StartsText(D.Units.System.__Assign(ASubText.Data), D.Units.System.__Assign(AText.Data));
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiStartsText</summary>
            
            public static bool AnsiStartsText([System.Runtime.InteropServices.In] string ASubText, [System.Runtime.InteropServices.In] string AText)
            {
                bool Result;
                Result = StartsText(ASubText, AText);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiEndsText</summary>
            
            public static bool AnsiEndsText([System.Runtime.InteropServices.In] D.AnsiString ASubText, [System.Runtime.InteropServices.In] D.AnsiString AText)
            {
                bool Result;
                // Argument order is suffix first, then text, as in EndsText.
                Result = EndsText(D.Units.System.__Assign(ASubText.Data), D.Units.System.__Assign(AText.Data));
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiEndsText</summary>
            
            public static bool AnsiEndsText([System.Runtime.InteropServices.In] string ASubText, [System.Runtime.InteropServices.In] string AText)
            {
                bool Result;
                Result = EndsText(ASubText, AText);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiReplaceStr</summary>
            
            public static D.AnsiString AnsiReplaceStr([System.Runtime.InteropServices.In] D.AnsiString AText, [System.Runtime.InteropServices.In] D.AnsiString AFromText, [System.Runtime.InteropServices.In] D.AnsiString AToText)
            {
                D.AnsiString Result = new D.AnsiString();
                
                // The string result of ReplaceStr is converted back with __Assign and stored in
                // the Data of a freshly created AnsiString.
                Result.Data = D.Units.System.__Assign(ReplaceStr(D.Units.System.__Assign(AText.Data), D.Units.System.__Assign(AFromText.Data), D.Units.System.__Assign(AToText.Data)));
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiReplaceStr</summary>
            
            public static string AnsiReplaceStr([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] string AFromText, [System.Runtime.InteropServices.In] string AToText)
            {
                string Result;
                Result = ReplaceStr(AText, AFromText, AToText);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiReplaceText</summary>
            
            public static D.AnsiString AnsiReplaceText([System.Runtime.InteropServices.In] D.AnsiString AText, [System.Runtime.InteropServices.In] D.AnsiString AFromText, [System.Runtime.InteropServices.In] D.AnsiString AToText)
            {
                D.AnsiString Result = new D.AnsiString();
                
                // Same round trip as AnsiReplaceStr, but through the case-insensitive ReplaceText.
                Result.Data = D.Units.System.__Assign(ReplaceText(D.Units.System.__Assign(AText.Data), D.Units.System.__Assign(AFromText.Data), D.Units.System.__Assign(AToText.Data)));
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiReplaceText</summary>
            
            public static string AnsiReplaceText([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] string AFromText, [System.Runtime.InteropServices.In] string AToText)
            {
                string Result;
                Result = ReplaceText(AText, AFromText, AToText);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiMatchText</summary>
            
            public static bool AnsiMatchText([System.Runtime.InteropServices.In] D.AnsiString AText, [System.Runtime.InteropServices.In] params string[] AValues)
            {
                bool Result;
                // Only AText needs converting; the candidate values are already strings and are
                // passed on unchanged.
                Result = MatchText(D.Units.System.__Assign(AText.Data), AValues);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiMatchText</summary>
            
            public static bool AnsiMatchText([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] params string[] AValues)
            {
                bool Result;
                Result = MatchText(AText, AValues);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiIndexText</summary>
            
            public static int AnsiIndexText([System.Runtime.InteropServices.In] D.AnsiString AText, [System.Runtime.InteropServices.In] params string[] AValues)
            {
                int Result;
                // Returns the index from IndexText, so -1 still means no case-insensitive match.
                Result = IndexText(D.Units.System.__Assign(AText.Data), AValues);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiIndexText</summary>
            
            public static int AnsiIndexText([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] params string[] AValues)
            {
                int Result;
                Result = IndexText(AText, AValues);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiContainsStr</summary>
            
            public static bool AnsiContainsStr([System.Runtime.InteropServices.In] D.AnsiString AText, [System.Runtime.InteropServices.In] D.AnsiString ASubText)
            {
                bool Result;
                // Case-sensitive containment after converting both AnsiString arguments.
                Result = ContainsStr(D.Units.System.__Assign(AText.Data), D.Units.System.__Assign(ASubText.Data));
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiContainsStr</summary>
            
            public static bool AnsiContainsStr([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] string ASubText)
            {
                bool Result;
                Result = ContainsStr(AText, ASubText);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiStartsStr</summary>
            
            public static bool AnsiStartsStr([System.Runtime.InteropServices.In] D.AnsiString ASubText, [System.Runtime.InteropServices.In] D.AnsiString AText)
            {
                bool Result;
                // Converted prefix and text go to StartsStr, so an empty text still gives false.
                Result = StartsStr(D.Units.System.__Assign(ASubText.Data), D.Units.System.__Assign(AText.Data));
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiStartsStr</summary>
            
            public static bool AnsiStartsStr([System.Runtime.InteropServices.In] string ASubText, [System.Runtime.InteropServices.In] string AText)
            {
                bool Result;
                Result = StartsStr(ASubText, AText);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiEndsStr</summary>
            
            public static bool AnsiEndsStr([System.Runtime.InteropServices.In] D.AnsiString ASubText, [System.Runtime.InteropServices.In] D.AnsiString AText)
            {
                bool Result;
                // Converted suffix and text go to EndsStr with the same empty-text rule.
                Result = EndsStr(D.Units.System.__Assign(ASubText.Data), D.Units.System.__Assign(AText.Data));
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiEndsStr</summary>
            
            public static bool AnsiEndsStr([System.Runtime.InteropServices.In] string ASubText, [System.Runtime.InteropServices.In] string AText)
            {
                bool Result;
                Result = EndsStr(ASubText, AText);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiMatchStr</summary>
            
            public static bool AnsiMatchStr([System.Runtime.InteropServices.In] D.AnsiString AText, [System.Runtime.InteropServices.In] params string[] AValues)
            {
                bool Result;
                // Case-sensitive list match on the converted text via MatchStr.
                Result = MatchStr(D.Units.System.__Assign(AText.Data), AValues);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiMatchStr</summary>
            
            public static bool AnsiMatchStr([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] params string[] AValues)
            {
                bool Result;
                Result = MatchStr(AText, AValues);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiIndexStr</summary>
            
            public static int AnsiIndexStr([System.Runtime.InteropServices.In] D.AnsiString AText, [System.Runtime.InteropServices.In] params string[] AValues)
            {
                int Result;
                // Case-sensitive index lookup on the converted text via IndexStr.
                Result = IndexStr(D.Units.System.__Assign(AText.Data), AValues);
                return Result;
            }
            
            
            /// <summary>Provides the function AnsiIndexStr</summary>
            
            public static int AnsiIndexStr([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] params string[] AValues)
            {
                int Result;
                Result = IndexStr(AText, AValues);
                return Result;
            }
            
            
            /// <summary>Provides the function DupeString</summary>
            
            public static string DupeString([System.Runtime.InteropServices.In] string AText, int ACount)
            {
                string Result = "";
                // Capacity is sized up front as length times count, e.g. DupeString("ab", 3)
                // reserves 6 characters and returns "ababab"; a count of zero or less gives
                // capacity 0 and an empty result.
                StringBuilder Builder = new StringBuilder(ACount > 0 ? ((AText?.Length ?? 0)) * ACount : 0);
                // The do-while appends AText exactly ACount times; a null AText appends nothing,
                // so the result is "".
                if (ACount > 0) 
                {
                    do 
                    {
                        Builder.Append(AText);
                        ACount -= 1;
                    }
                    while (ACount > 0);
                }
                Result = Builder.ToString();
                return Result;
            }
            
            
            /// <summary>Provides the function ReverseString</summary>
            
            public static string ReverseString([System.Runtime.InteropServices.In] string AText)
            {
                string Result = "";
                int I;
                // Walks from the last character down to the first, appending each UTF-16 code
                // unit, e.g. "abc" yields "cba"; null or empty input returns "".
                StringBuilder Builder = new StringBuilder((AText?.Length ?? 0));
                I = AText?.Length ?? 0;
                if (I >= 1) 
                {
                    do 
                    {
                        Builder.Append(AText[I - 1]);
                        I -= 1;
                    }
                    while (I != 0);
                }
                Result = Builder.ToString();
                return Result;
            }
            
            
            /// <summary>Provides the function StuffString</summary>
            
            public static string StuffString([System.Runtime.InteropServices.In] string AText, uint AStart, uint ALength, [System.Runtime.InteropServices.In] string ASubText)
            {
                string Result;
                // AStart is 1-based: the AStart - 1 leading characters are kept, ASubText is
                // inserted, and copying resumes at AStart + ALength, e.g. StuffString("abcdef", 2,
                // 3, "X") gives "a" + "X" + "ef" = "aXef".
                Result = string.Concat(D.Units.System.Copy(AText, 1, (int)AStart - 1), ASubText, D.Units.System.Copy(AText, (int)(AStart + ALength), int.MaxValue));
                return Result;
            }
            
            
            /// <summary>Provides the function RandomFrom</summary>
            
            public static string
            RandomFrom([System.Runtime.InteropServices.In] params string[] AValues)
            {
                string Result;
                // Picks one element using D.Units.System.Random with the array length as the
                // bound.
                Result = AValues[D.Units.System.Random(AValues?.Length ?? 0)];
                return Result;
            }
            
            
            /// <summary>Provides the function IfThen</summary>
            
            public static string
            IfThen(bool AValue, [System.Runtime.InteropServices.In] string ATrue, [Optional, DefaultParameterValue("")] string AFalse)
            {
                string Result;
                // AFalse defaults to "", so IfThen(false, "x") returns an empty string.
                if (AValue) 
                    Result = ATrue;
                else 
                    Result = AFalse;
                return Result;
            }
            
            
            /// <summary>Provides the function LeftStr</summary>
            
            public static string
            LeftStr([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] int ACount)
            {
                string Result;
                // Copy from position 1, so LeftStr uses the same 1-based positions as MidStr.
                Result = D.Units.System.Copy(AText, 1, ACount);
                return Result;
            }
            
            
            /// <summary>Provides the function RightStr</summary>
            
            public static string
            RightStr([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] int ACount)
            {
                string Result;
                // Start position is Length + 1 - ACount, e.g. "abcdef" with ACount 2 starts at 5
                // and returns "ef".
                Result = D.Units.System.Copy(AText, ((AText?.Length ?? 0) + 1) - ACount, ACount);
                return Result;
            }
            
            
            /// <summary>Provides the function MidStr</summary>
            
            public static string
            MidStr([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] int AStart, [System.Runtime.InteropServices.In] int ACount)
            {
                string Result;
                // Thin wrapper over Copy with a 1-based AStart and a character count.
                Result = D.Units.System.Copy(AText, AStart, ACount);
                return Result;
            }
            
            /// <summary>Provides the function IsWordDelimiter</summary>

            internal static bool
            IsWordDelimiter([System.Runtime.InteropServices.In] char Ch)
            {
                bool Result;
                // Only ASCII digits (48-57), upper-case letters (65-90) and lower-case letters
                // (97-122) count as word characters; every other char, including '_', space and
                // any non-ASCII letter, is a delimiter.
                if (Ch < 48 ||
                        Ch >= 58 && 
                        (Ch < 65 ||
                            Ch >= 91 && (
                            Ch < 97 ||
                                Ch >= 123))) 
                    Result = true;
                else 
                    Result = false;
                return Result;
            }

            /// <summary>Provides the function SearchBuf</summary>

            public static int SearchBuf(string Buf, int SelStart, int SelLength, string SearchString, [Optional, DefaultParameterValue(TStringSearchOptions.soDown)] TStringSearchOptions Options)
            {
                int Result;
                // Converts the caller's 1-based SelStart to the 0-based start the char-array
                // overload expects, e.g. SelStart 1 becomes 0.
                Result = SearchBuf(CharArrayOf(Buf), Buf?.Length ?? 0, SelStart - 1, SelLength, SearchString, Options);
                // A found 0-based index is shifted back to 1-based; -1 for "not found" is left
                // unchanged.
                if (Result >= 0) 
                    Result += 1;
                return Result;
            }

            /// <summary>Provides the function Normalize</summary>

            internal static char
            Normalize([System.Runtime.InteropServices.In] char Ch, TStringSearchOptions Options)
            {
                char Result;
                // Upper-cases the buffer character unless soMatchCase is set; SearchBuf
                // upper-cases the search string once under the same condition, so both sides
                // agree.
                if ((Options & TStringSearchOptions.soMatchCase) == 0) 
                    Result = D.Units.System.UpCase(Ch);
                else 
                    Result = Ch;
                return Result;
            }

            /// <summary>Provides the function FindSearchItem</summary>

            internal static bool FindSearchItem(char[] Buf, ref int pos, ref int BufLen, ref sbyte SearchStep)
            {
                bool Result;
                // With step 1 this skips the rest of the current word (non-delimiters); with step
                // -1 the XOR flips and it skips delimiters instead.
                while ((BufLen > 0) && ((SearchStep == 1) ^ IsWordDelimiter(Buf[pos]))) 
                {
                    pos = pos + SearchStep;
                    BufLen -= 1;
                }
                // Second phase with the opposite test: forward it skips delimiters to land on the
                // next word's first character, backward it skips word characters until it reaches
                // the delimiter before the word.
                while ((BufLen > 0) && ((SearchStep == -1) ^ IsWordDelimiter(Buf[pos]))) 
                {
                    pos = pos + SearchStep;
                    BufLen -= 1;
                }
                // BufLen is the caller's remaining count of candidate positions, passed by ref, so
                // each skipped character also uses up one position of SearchBuf's loop; success
                // means positions are left.
                Result = (BufLen > 0);
                // Going backward the scan stops one character before the word, so one step forward
                // (and one position returned to the count) puts pos on the word's first character.
                if (SearchStep == -1) 
                {
                    pos = pos - SearchStep;
                    BufLen += 1;
                }
                return Result;
            }

            /// <summary>Provides the function SearchBuf</summary>

            public static int SearchBuf(char[] Buf, int BufLen, int SelStart, int SelLength, string SearchString, [Optional, DefaultParameterValue(TStringSearchOptions.soDown)] TStringSearchOptions Options)
            {
                int Result;
                int I = 0;
                int n;
                sbyte step = 0;

                // -1 is returned for an empty buffer and for every path that ends without a match.
                Result = -1;
                if (BufLen > 0) 
                {
                    // soDown searches forward starting right after the current selection;
                    // otherwise the search goes backward and ignores SelLength.
                    if ((Options & TStringSearchOptions.soDown) != 0) 
                    {
                        step = 1;
                        SelStart += SelLength;
                        // n counts candidate start positions, e.g. BufLen 10, SelStart 2,
                        // SelLength 3 and a 2-character search give SelStart 5 and n = 10 - 5 - 2
                        // + 1 = 4, i.e. starts 5 to 8.
                        n = BufLen - SelStart - (SearchString?.Length ?? 0) + 1;
                        // n < 0 means the remaining text is shorter than the search string; since
                        // SelStart + n = BufLen - length + 1, the second test is true only for an
                        // empty SearchString.
                        if (n < 0 || SelStart + n > BufLen) 
                            return Result;
                    }
                    else 
                    {
                        // Backward search starts where a match would end just before SelStart,
                        // e.g. SelStart 6 and a 2-character search start at 4 with n = 5
                        // candidates, 4 down to 0.
                        step = -1;
                        SelStart -= SearchString?.Length ?? 0;
                        n = SelStart + 1;
                    }
                    // A start outside the buffer, such as a backward search longer than the text
                    // before SelStart, skips the loop and returns -1.
                    if (SelStart >= 0 && 
                            SelStart < BufLen) 
                    {
                        Result = SelStart;
                        // Upper-casing the pattern once here lets the inner loop compare it
                        // directly against Normalize'd buffer characters.
                        if ((Options & TStringSearchOptions.soMatchCase) == 0) 
                            SearchString = Elrevia.Vcl.Units.SysUtils.UpperCase(SearchString);
                        while (n > 0) 
                        {
                            // In whole-word mode every candidate after the first is moved to a
                            // word start by FindSearchItem; the first position, SelStart itself,
                            // is tried without that alignment, and running out of positions ends
                            // the search.
                            if ((Options & TStringSearchOptions.soWholeWord) != 0 && 
                                    Result != SelStart && 
                                    !FindSearchItem(Buf, ref Result, ref n, ref step)) 
                                break;
                            I = 0;
                            while ((Normalize(Buf[Result + I], Options)) == ((SearchString[(((I)) + 1) - 1]))) 
                            {
                                I += 1;
                                if (I >= (SearchString?.Length ?? 0)) 
                                {
                                    // A full match is returned at once unless whole-word mode is
                                    // on; then it is accepted only when n is 0, the match reaches
                                    // the buffer end, or a delimiter follows it.
                                    if ((Options & TStringSearchOptions.soWholeWord) == 0 || 
                                            n == 0 ||
                                                Result + I >= BufLen ||
                                                    IsWordDelimiter(Buf[Result + I]))
                                        return Result;
                                    // A full match that fails the word-end test is abandoned and
                                    // the scan moves to the next candidate.
                                    break;
                                }
                            }
                            // Advances one position in the search direction and uses up one
                            // candidate.
                            Result = Result + step;
                            n -= 1;
                        }
                        // The loop ran out of candidates without returning, so no match exists.
                        Result = -1;
                    }
                }
                return Result;
            }
            
            
            /// <summary>Provides the function PosEx</summary>
            
            public static int PosEx([System.Runtime.InteropServices.In] string SubStr, [System.Runtime.InteropServices.In] string S, [System.Runtime.InteropServices.In,  Optional,  DefaultParameterValue(1)] int Offset)
            {
                int Result;
                // Offset is 1-based; an Offset of zero or less, an empty S, or an Offset past the
                // end returns 0 without searching.
                if (Offset <= 0 || 
                    (S?.Length ?? 0) == 0 ||
                        Offset > (S?.Length ?? 0))
                    Result = 0;
                else
                    Result = S.IndexOf(SubStr, Offset - 1) + 1;
                return Result;
            }
            
            
            /// <summary>Provides the function SoundexValue</summary>
            
            internal static int
            SoundexValue(int Ch)
            {
                int Result;
                Result = 0;
                // Characters outside 'A'..'z' score 0; inside, the code is read from SoundexTable
                // at offset Ch - 'A', so the table must keep one entry for each character in that
                // range.
                if (Ch >= 'A' && Ch <= 'z') Result = SoundexTable[Ch - 'A'];
                return Result;
            }
            
            
            /// <summary>Provides the function Soundex</summary>
            
            public static string Soundex([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In, Optional, DefaultParameterValue(TSoundexLength.slFour)] TSoundexLength ALength)
            {
                string Result;
                int Code=0, Stop=0, I=0, LastCode=0;
                
                Result = "";
                
                // Empty or null text yields "", with no padding.
                if ((AText?.Length ?? 0) != 0) 
                {
                    // The code always starts with the first character upper-cased, and that
                    // character's own value seeds LastCode, so a second letter with the same code
                    // is not appended.
                    Result = char.ToString(D.Units.System.UpCase(AText[0]));
                    LastCode = SoundexValue(AText[0]);
                    int First = 2;
                    Stop = (AText.Length);
                    I = First;
                    if (I <= Stop) 
                    {
                        Stop += 1;
                        do 
                        {
                            Code = SoundexValue(AText[I - 1]);
                            // Only positive codes that differ from the previous one are appended,
                            // so adjacent letters with the same code produce one digit; the loop
                            // stops as soon as the code reaches the length given by ALength's
                            // integer value.
                            if (Code > 0 && Code != LastCode) 
                            {
                                Result += (Elrevia.Vcl.Units.SysUtils.IntToStr(Code));
                                if ((Result.Length) == ((int) ALength))
                                {
                                    break;
                                }
                            }
                            // A -1 leaves LastCode as it was, so equal codes separated by such a
                            // character still merge; a 0 resets it, so a repeated code after a
                            // 0-scoring character is appended again.
                            if (Code != -1) LastCode = Code;
                            I += 1;
                        }
                        while (I != Stop);
                    }
                    // Short codes are padded with '0' up to the requested length, e.g. a
                    // one-letter text "a" at length 4 becomes "A" + "0000" cut to "A000".
                    if ((Result.Length) < ((int) ALength))
                        Result = D.Units.System.Copy(Result + DupeString("0", ((int) ALength)), 1, ((int) ALength));
                }
                return Result;
            }
            
            
            /// <summary>Provides the function SoundexInt</summary>
            
            public static int SoundexInt([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In,  Optional,  DefaultParameterValue((TSoundexIntLength)4)] TSoundexIntLength ALength)
            {
                int Result;
                string s;
                int Stop=0, I=0;
                // AText must be non-empty: the code read from Soundex is empty for empty text, and
                // s[0] is then out of range.
                s = Soundex(AText, (TSoundexLength)(byte) ALength);
                
                // Letter index with 'A' = 0, e.g. 'B' gives 1.
                Result = s[0] - 65;
                if ((byte) ALength > 1) 
                {
                    // Packs the second character with base 26 and each later one with base 7, e.g.
                    // code "B12" at length 3: 1 * 26 + 1 = 27, then 27 * 7 + 2 = 191.
                    Result = Result * 26 + Elrevia.Vcl.Units.SysUtils.StrToInt(char.ToString(s[1]));
                    int First = 3;
                    Stop = (byte) ALength;
                    I = First;
                    if (I <= Stop) 
                    {
                        Stop += 1;
                        do 
                        {
                            Result = Result * 7 + Elrevia.Vcl.Units.SysUtils.StrToInt(char.ToString(s[I - 1]));
                            I += 1;
                        }
                        while (I != Stop);
                    }
                }
                // The length (below 9) goes into the lowest base-9 digit so DecodeSoundexInt can
                // recover it; continuing the example, 191 * 9 + 3 = 1722. A length of 1 gives
                // letter * 9 + 1.
                Result = Result * 9 + (byte) ALength;
                return Result;
            }
            
            
            /// <summary>Provides the function DecodeSoundexInt</summary>
            
            public static string DecodeSoundexInt(int AValue)
            {
                string Result;
                int i=0;
                int Size=0;
                
                // Unpacks SoundexInt's value in reverse order: length from the base-9 digit, then
                // base-7 digits right to left, then the base-26 digit, then the letter. E.g. 1722
                // gives Size 3 and 191, then digit 191 % 7 = 2 leaving 27, then 27 % 26 = 1
                // leaving 1, then 'B', i.e. "B12".
                Result = "";
                
                {   Size = AValue % 9;
                    AValue /= 9;
                    i = Size;
                    // Positions Size down to 3 each take one base-7 digit, prepended so they end
                    // up in left-to-right order; sizes 1 and 2 skip this.
                    if (i >= 3) 
                    {
                        do 
                        {
                            Result = Elrevia.Vcl.Units.SysUtils.IntToStr(AValue % 7) + Result;
                            AValue /= 7;
                            i -= 1;
                        }
                        while (i != 2);
                    }
                    // Only codes longer than one character carry the base-26 second digit.
                    if (Size > 1)
                    {
                        Result = Elrevia.Vcl.Units.SysUtils.IntToStr(AValue % 26) + Result;
                        AValue /= 26;
                    }
                    // Whatever is left is the letter index, turned back into 'A'..'Z' by adding
                    // 65.
                    Result = char.ToString((char)(AValue + 65)) + Result;
                }
                return Result;
            }
            
            
            /// <summary>Provides the function SoundexWord</summary>
            
            public static ushort SoundexWord([System.Runtime.InteropServices.In] string AText)
            {
                ushort Result;
                string s;
                
                // Fixed four-character code packed into a ushort as letter, base 26, base 7, base
                // 7, with no length digit; as with SoundexInt, AText must be non-empty so that
                // s[0] exists.
                s = Soundex(AText, TSoundexLength.slFour);
                Result = (ushort)(s[0] - 65);
                // E.g. "B123": 1 * 26 + 1 = 27, 27 * 7 + 2 = 191, 191 * 7 + 3 = 1340.
                Result = (ushort)(Result * 26 + Elrevia.Vcl.Units.SysUtils.StrToInt(char.ToString(s[1])));
                Result = (ushort)(Result * 7 + Elrevia.Vcl.Units.SysUtils.StrToInt(char.ToString(s[2])));
                Result = (ushort)(Result * 7 + Elrevia.Vcl.Units.SysUtils.StrToInt(char.ToString(s[3])));
                return Result;
            }
            
            
            /// <summary>Provides the function DecodeSoundexWord</summary>
            
            public static string DecodeSoundexWord(ushort AValue)
            {
                string Result;
                
                // Reverses SoundexWord by peeling digits off the low end and prepending them, e.g.
                // 1340 gives 3 (leaving 191), 2 (leaving 27), 1 (leaving 1), then 'B', rebuilding
                // "B123".
                Result = "";
                
                {   Result = Elrevia.Vcl.Units.SysUtils.IntToStr((int)((AValue % 7))) + Result;
                    AValue = (ushort)(AValue / 7);
                    Result = Elrevia.Vcl.Units.SysUtils.IntToStr((int)((AValue % 7))) + Result;
                    AValue = (ushort)(AValue / 7);
                    Result = Elrevia.Vcl.Units.SysUtils.IntToStr((int)((AValue % 26))) + Result;
                    AValue = (ushort)(AValue / 26);
                    Result = char.ToString((char)(AValue + 65)) + Result;
                }
                return Result;
            }
            
            
            /// <summary>Provides the function SoundexSimilar</summary>
            
            public static bool SoundexSimilar([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] string AOther, [System.Runtime.InteropServices.In, Optional, DefaultParameterValue(TSoundexLength.slFour)] TSoundexLength ALength)
            {
                bool Result;
                // Ordinal equality of the two codes at the same length, so two texts are similar
                // exactly when their Soundex strings are identical.
                Result = (string.CompareOrdinal(
                        Soundex(AText, ALength),
                        Soundex(AOther, ALength)) == 0);
                return Result;
            }
            
            
            /// <summary>Provides the function SoundexCompare</summary>
            
            public static int SoundexCompare([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] string AOther, [System.Runtime.InteropServices.In, Optional, DefaultParameterValue(TSoundexLength.slFour)] TSoundexLength ALength)
            {
                int Result;
                // Returns the sign-style ordering of the two Soundex codes from AnsiCompareStr
                // rather than raw text order.
                Result = Elrevia.Vcl.Units.SysUtils.AnsiCompareStr(Soundex(AText, ALength), Soundex(AOther, ALength));
                return Result;
            }
            
            
            /// <summary>Provides the function SoundexProc</summary>
            
            public static bool SoundexProc([System.Runtime.InteropServices.In] string AText, [System.Runtime.InteropServices.In] string AOther)
            {
                bool Result;
                // Fixed at slFour with the (string, string) to bool shape, so it can be stored in
                // ResemblesProc.
                Result = SoundexSimilar(AText, AOther, TSoundexLength.slFour);
                return Result;
            }
			
			public static char[] CharArrayOf([In] string AText)
			{
			    // Never returns null: null or empty text gives a zero-length array, which lets the
			    // string SearchBuf overload pass the result straight on.
			    char[] Result = null;
			    if ((AText?.Length ?? 0) != 0)
			        Result = AText.ToCharArray();
			    else
			        Result = new char[0];
			    return Result;
			}
			
			public static Int32 FindDelimiter([In] string Delimiters, [In] string S)
			{
				// Default search starts at the first character (1-based offset 1).
				return FindDelimiter(Delimiters, S, 1);
			}
			
			public static Int32 FindDelimiter([In] string Delimiters, [In] string S, Int32 Offset)
			{
				if ((S?.Length ?? 0) != 0)
				{
					// Offsets below 1 are raised to 1, so a zero or negative offset searches the
					// whole string.
					if (Offset < 1) Offset = 1;
					// Returns the 1-based position of the first character of S that appears in
					// Delimiters, or 0 when none does, e.g. delimiters ",;" in "a;b" give 2; null
					// Delimiters become an empty set and give 0.
					return S.IndexOfAny(CharArrayOf(Delimiters), Offset-1)+1;
				}
				else
					return 0;
			}
			
			public static void Finalization()
			{
			}
		    
        }
     
}
