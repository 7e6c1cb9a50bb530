/*
 * Maps TDBXDataTypes codes to .NET type names. TADOProviderContext forwards its
 * GetPlatformTypeName calls to this class.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitName("ZaldeTix.ADOPlatformTypeNames")]
    public class TADOPlatformTypeNames: TDBXPlatformTypeNames
    {
        /// <summary>
        /// Maps a TDBXDataTypes code to a .NET type name. IsUnsigned selects the unsigned type
        /// for 16, 32 and 64 bit integer codes.
        /// </summary>
        public override string GetPlatformTypeName([In] int DataType, [In] bool IsUnsigned)
        {
            string Result;
            switch (DataType)
            {
                // The 8-bit codes ignore IsUnsigned: UInt8Type always maps to Byte and Int8Type
                // always maps to SByte.
                case TDBXDataTypes.UInt8Type:
                    Result = "System.Byte";
                    break;
                case TDBXDataTypes.Int8Type:
                    Result = "System.SByte";
                    break;
                case TDBXDataTypes.Int16Type:
                    Result = IsUnsigned ? "System.UInt16" : "System.Int16";
                    break;
                case TDBXDataTypes.Int32Type:
                    Result = IsUnsigned ? "System.UInt32" : "System.Int32";
                    break;
                case TDBXDataTypes.Int64Type:
                    Result = IsUnsigned ? "System.UInt64" : "System.Int64";
                    break;
                case TDBXDataTypes.BooleanType:
                    Result = "System.Boolean";
                    break;
                // Date, time and timestamp codes all map to DateTime, so the returned name does
                // not tell them apart.
                case TDBXDataTypes.DateType:
                case TDBXDataTypes.TimeType:
                case TDBXDataTypes.TimeStampType:
                    Result = "System.DateTime";
                    break;
                case TDBXDataTypes.IntervalType:
                    Result = "System.TimeSpan";
                    break;
                // ANSI and wide string codes both map to String, because .NET strings have a
                // single character type.
                case TDBXDataTypes.AnsiStringType:
                case TDBXDataTypes.WideStringType:
                    Result = "System.String";
                    break;
                // BCD values map to Decimal.
                case TDBXDataTypes.BcdType:
                    Result = "System.Decimal";
                    break;
                case TDBXDataTypes.SingleType:
                    Result = "System.Single";
                    break;
                case TDBXDataTypes.DoubleType:
                    Result = "System.Double";
                    break;
                // Blob, fixed-length bytes and variable-length bytes all map to a byte array.
                case TDBXDataTypes.BlobType:
                case TDBXDataTypes.BytesType:
                case TDBXDataTypes.VarBytesType:
                    Result = "System.Byte[]";
                    break;
                case TDBXDataTypes.ObjectType:
                    Result = "System.Object";
                    break;
                // Any code not listed throws an Exception whose message is loaded from the
                // UnknownDataType resource string; no fallback name is returned.
                default:
                    throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.ADOPlatformTypeNames), "ZaldeTix.ADOPlatformTypeNames:UnknownDataType"));
            }
            return Result;
        }
    }
}
