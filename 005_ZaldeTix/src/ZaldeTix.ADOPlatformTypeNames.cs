/*
 * Translates an integer data-type code into the full name of a .NET type, such as "System.Int32",
 * using a single switch over the code. The IsUnsigned argument is never read, so signedness comes
 * from the code alone: 29 gives System.Byte and 28 gives System.SByte. Code 0 and any unlisted
 * code throw an exception whose message is loaded from a resource string.
 */
namespace ZaldeTix
{
    using System;
    
    
    public  class TADOPlatformTypeNames : TDBXPlatformTypeNames
    {
        
        public override string GetPlatformTypeName(int DataType, bool IsUnsigned)
        {
            string @string;
            switch (DataType)
            {
                
                case 29:
                    @string = "System.Byte";
                    break;
                
                case 28:
                    @string = "System.SByte";
                    break;
                
                case 12:
                    @string = "System.UInt16";
                    break;
                
                case 5:
                    @string = "System.Int16";
                    break;
                
                case 6:
                    @string = "System.Int32";
                    break;
                
                case 18:
                    @string = "System.Int64";
                    break;
                
                case 4:
                    @string = "System.Boolean";
                    break;
                
                // Codes 2, 10 and 24 all give the DateTime name, so a caller cannot tell them
                // apart from the result.
                case 2:
                
                case 10:
                
                case 24:
                    @string = "System.DateTime";
                    break;

                case 36:
                    @string = "System.DateTimeOffset";
                    break;

                case 32:
                    @string = "System.TimeSpan";
                    break;
                
                case 1:
                
                case 26:
                    @string = "System.String";
                    break;
                
                case 8:
                    @string = "System.Decimal";
                    break;
                
                case 27:
                    @string = "System.Single";
                    break;
                
                case 7:
                    @string = "System.Double";
                    break;
                
                // Codes 3, 9 and 15 all give the byte-array name.
                case 3:
                
                case 9:
                
                case 15:
                    @string = "System.Byte[]";
                    break;
                
                case 30:
                    @string = "System.Object";
                    break;
                
                // Code 0 is listed only so that it falls into default and throws, the same as an
                // unknown code.
                case 0:
                
                default:
                    throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUnknownDataType"));
            }
            return @string;
        }
    }

}
