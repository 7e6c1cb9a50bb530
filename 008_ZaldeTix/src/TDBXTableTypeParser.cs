/*
 * Turns a comma-separated list of table type names into a bit mask of TDBXTableTypeFlag values.
 * Each token is trimmed and compared ordinally with the TDBXTableType strings. A match ORs in its
 * bit, an empty token is skipped, and any other text raises TDBXMetaDataError. A nil input, or a
 * list that names no type, yields All. Other members forward to TObjectHelper, and the static
 * constructor first runs DBXMetaDataReader's class constructor.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXMetaDataReader")]
    public class TDBXTableTypeParser
    {
        /// <summary>
        /// Example: "TABLE, VIEW" gives 1 | 2 = 3. "VIEW,VIEW" gives 2, because a repeated type
        /// only sets the same bit again.
        /// </summary>
        public static int ParseTableTypes([In]string TableTypes)
        {
            int result = 0;
            // A nil string skips tokenizing and falls through to the default below.
            if (!DBXPlatformUtil.StringIsNil(TableTypes))
            {
                TDBXTokenizer tokens = new TDBXTokenizer(TableTypes, ",");
                {
                    string type;
                    while (tokens.HasMoreTokens())
                    {
                        // Trimming lets spaces around commas pass, so " VIEW" matches VIEW.
                        type = SysUtils.Trim(tokens.NextToken());
                        // The comparison is ordinal and case-sensitive, so only the exact
                        // upper-case forms match.
                        if (System.String.Compare(type, TDBXTableType.Table, System.StringComparison.Ordinal) == 0)
                        {
                            result |= TDBXTableTypeFlag.Table;
                        }
                        else if (System.String.Compare(type, TDBXTableType.SystemTable, System.StringComparison.Ordinal) == 0)
                        {
                            result |= TDBXTableTypeFlag.SystemTable;
                        }
                        else if (System.String.Compare(type, TDBXTableType.View, System.StringComparison.Ordinal) == 0)
                        {
                            result |= TDBXTableTypeFlag.View;
                        }
                        else if (System.String.Compare(type, TDBXTableType.Synonym, System.StringComparison.Ordinal) == 0)
                        {
                            result |= TDBXTableTypeFlag.Synonym;
                        }
                        else if (System.String.Compare(type, TDBXTableType.SystemView, System.StringComparison.Ordinal) == 0)
                        {
                            result |= TDBXTableTypeFlag.SystemView;
                        }
                        else if ((type?.Length ?? 0) > 0)
                        {
                            // The message is the loaded resource string followed directly by the
                            // offending token.
                            throw new TDBXMetaDataError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SUnknownTableType") + type);
                        }
                    }
                }
                {
                    // The tokenizer is freed once the loop has run over every token.
                    object obj = tokens;
                    SysUtils.FreeAndNil(ref obj);
                    tokens = obj as TDBXTokenizer;
                }
            }

            // Default
            if (result == 0)
            {
                // A result of 0 means no type was named, as with "" or " , ". In that case every
                // type is included rather than none.
                result = TDBXTableTypeFlag.All;
            }
            return result;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4u)]
        public static string ClassName(TClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(TClass Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(TClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(TClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(TClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(TClass Self, [In]string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(TClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TDBXTableTypeParser()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        }

    }
}
