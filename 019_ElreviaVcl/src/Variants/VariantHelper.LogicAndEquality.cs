/*
 * Implements the Variant Not, And, Or, Xor, shift, equality and less-than operations as chains of
 * typed attempts. Each stage converts the operands to one type and applies the C# operator. If the
 * conversion or the operation throws, it calls the next stage with the same operands. While that
 * fallback runs, the caught exception is stored in Elrevia.Delphi.Units.System.CurrentException,
 * and it is set back to null afterwards. Each chain ends in a stage that reports the failure
 * through UnhandledOperationException and yields Unassigned() or false. The Not chain is the
 * exception: it ends in LogicalNot.
 */
namespace Elrevia.Vcl.Variants {
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    public partial class VariantHelper : Elrevia.Delphi.TClassHelperBase {
        
        /// <summary>
        /// This complements the value as a whole and is the last bitwise stage of the Not chain.
        /// Any exception from the conversion or the complement sends the value to LogicalNot instead of
        /// propagating.
        /// </summary>
        [return: Variant]
        private static object NotUInt64([In, Variant] object value) {
            // Reached from NotByVarType, both from its default case and from its catch. Example:
            // if AsUInt64 returns 5, ~5 gives 18446744073709551610, with every one of the 64 bits
            // flipped.
            object result;
            try {
                result = op_Implicit(~AsUInt64(value));
            }
            catch (System.Exception unhandledErrorException1) {
                // A catch of System.Exception sees an object that is not an Exception as a
                // RuntimeWrappedException. Unwrapping it stores the object that was actually
                // thrown in CurrentException.
                object errorValue1 = unhandledErrorException1;
                if ((errorValue1 is RuntimeWrappedException)) {
                    errorValue1 = ((RuntimeWrappedException)(errorValue1)).WrappedException;
                }
                // CurrentException holds the failure only for the length of the fallback call.
                Elrevia.Delphi.Units.System.CurrentException = errorValue1;
                result = LogicalNot(value);
                // Each nested stage sets and clears CurrentException itself. So when the fallback
                // went more than one stage deep, the value is already null before this reset.
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Picks the width of the complement from varType, so the result keeps a narrow unsigned
        /// width. Code 17 uses 8 bits, 18 uses 16, 19 uses 32, and any other code goes to
        /// NotUInt64. A throw in any case, including from a conversion, is retried through
        /// NotUInt64, which in turn falls back to LogicalNot.
        /// </summary>
        [return: Variant]
        private static object NotByVarType([In, Variant] object value, int varType) {
            object result;
            try {
                switch (varType) {
                    case 17:
                        // Casting to byte keeps the low 8 bits of the complement, so the result
                        // carries an unsigned 8-bit value.
                        result = op_Implicit((byte)~AsByte(value));
                        break;
                    case 18:
                        // The operand is widened to uint before ~ and then cut to ushort, which
                        // keeps the low 16 bits. Example: 5 becomes 0xFFFFFFFA, then 0xFFFA, which
                        // is 65530.
                        result = op_Implicit((ushort)~(uint)AsUInt16(value));
                        break;
                    case 19:
                        // ~ on a uint stays 32 bits wide, so no cast is needed. Example: 5 gives
                        // 4294967290.
                        result = op_Implicit(~AsUInt32(value));
                        break;
                    default:
                        // Every varType other than 17, 18 and 19 is complemented as a 64-bit
                        // unsigned value.
                        result = NotUInt64(value);
                        break;
                }
            }
            catch (System.Exception unhandledErrorException2) {
                object errorValue2 = unhandledErrorException2;
                if ((errorValue2 is RuntimeWrappedException)) {
                    errorValue2 = ((RuntimeWrappedException)(errorValue2)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue2;
                // The 64-bit stage is the retry for a failure in any width, including a failure of
                // NotUInt64 in the default case.
                result = NotUInt64(value);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Final stage of the And chain, reached from AndInt64 after all four integer stages have
        /// thrown. &amp;&amp; skips AsBoolean(right) when left converts to false, so an
        /// unconvertible right operand causes no error in that case. On failure, the error is
        /// reported under the name LogicalAnd and the result is Unassigned().
        /// </summary>
        [return: Variant]
        private static object AndLogical([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsBoolean(left) && AsBoolean(right));
            }
            catch (System.Exception unhandledErrorException3) {
                // The terminal stages store the exception as caught, without the
                // RuntimeWrappedException unwrapping that the intermediate stages apply.
                Elrevia.Delphi.Units.System.CurrentException = unhandledErrorException3;
                System.Exception operationError = unhandledErrorException3;
                UnhandledOperationException(operationError, "LogicalAnd", left, right);
                result = Unassigned();
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Fourth stage of the And chain, after AndInt32. It reads both operands as signed 64-bit
        /// values, and a throw falls to Boolean logic in AndLogical. Example: -1 &amp; 6 gives 6,
        /// because -1 has every bit set.
        /// </summary>
        [return: Variant]
        private static object AndInt64([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsInt64(left) & AsInt64(right));
            }
            catch (System.Exception unhandledErrorException4) {
                object errorValue4 = unhandledErrorException4;
                if ((errorValue4 is RuntimeWrappedException)) {
                    errorValue4 = ((RuntimeWrappedException)(errorValue4)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue4;
                result = AndLogical(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Third stage, reached when AndUInt64 throws; a throw here moves on to AndInt64. Example:
        /// -4 &amp; 7 gives 4, since -4 is ...11111100 in two's complement.
        /// </summary>
        [return: Variant]
        private static object AndInt32([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsInt32(left) & AsInt32(right));
            }
            catch (System.Exception unhandledErrorException5) {
                object errorValue5 = unhandledErrorException5;
                if ((errorValue5 is RuntimeWrappedException)) {
                    errorValue5 = ((RuntimeWrappedException)(errorValue5)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue5;
                result = AndInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Second stage, reached from AndUInt32. On failure the chain switches from unsigned to
        /// signed reading through AndInt32. Example: 240 &amp; 60, that is 0xF0 &amp; 0x3C, gives
        /// 0x30, which is 48.
        /// </summary>
        [return: Variant]
        private static object AndUInt64([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsUInt64(left) & AsUInt64(right));
            }
            catch (System.Exception unhandledErrorException6) {
                object errorValue6 = unhandledErrorException6;
                if ((errorValue6 is RuntimeWrappedException)) {
                    errorValue6 = ((RuntimeWrappedException)(errorValue6)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue6;
                result = AndInt32(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// First stage of the And chain; no other stage here calls it. Failures run through UInt64,
        /// Int32, Int64 and then Boolean logic. Example: 12 &amp; 10, binary 1100 &amp; 1010, gives
        /// 1000, which is 8.
        /// </summary>
        [return: Variant]
        private static object AndUInt32([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsUInt32(left) & AsUInt32(right));
            }
            catch (System.Exception unhandledErrorException7) {
                object errorValue7 = unhandledErrorException7;
                if ((errorValue7 is RuntimeWrappedException)) {
                    errorValue7 = ((RuntimeWrappedException)(errorValue7)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue7;
                result = AndUInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Final stage of the Or chain, reached from OrInt64. || skips AsBoolean(right) when left
        /// converts to true, so only the left operand must convert in that case. On failure, the
        /// error is reported as LogicalOr and the result is Unassigned().
        /// </summary>
        [return: Variant]
        private static object OrLogical([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsBoolean(left) || AsBoolean(right));
            }
            catch (System.Exception unhandledErrorException8) {
                Elrevia.Delphi.Units.System.CurrentException = unhandledErrorException8;
                System.Exception operationError = unhandledErrorException8;
                UnhandledOperationException(operationError, "LogicalOr", left, right);
                result = Unassigned();
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Fourth stage of the Or chain, using signed 64-bit values; a throw falls to OrLogical.
        /// Example: -1 | 12 gives -1, because every bit is already set.
        /// </summary>
        [return: Variant]
        private static object OrInt64([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsInt64(left) | AsInt64(right));
            }
            catch (System.Exception unhandledErrorException9) {
                object errorValue9 = unhandledErrorException9;
                if ((errorValue9 is RuntimeWrappedException)) {
                    errorValue9 = ((RuntimeWrappedException)(errorValue9)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue9;
                result = OrLogical(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Third stage, after OrUInt64; a throw moves on to OrInt64. Example: -8 | 3, that is
        /// ...11111000 | 011, gives ...11111011, which is -5.
        /// </summary>
        [return: Variant]
        private static object OrInt32([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsInt32(left) | AsInt32(right));
            }
            catch (System.Exception unhandledErrorException10) {
                object errorValue10 = unhandledErrorException10;
                if ((errorValue10 is RuntimeWrappedException)) {
                    errorValue10 = ((RuntimeWrappedException)(errorValue10)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue10;
                result = OrInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Second stage, after OrUInt32; a throw switches to signed reading in OrInt32. Example:
        /// 256 | 1 gives 257.
        /// </summary>
        [return: Variant]
        private static object OrUInt64([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsUInt64(left) | AsUInt64(right));
            }
            catch (System.Exception unhandledErrorException11) {
                object errorValue11 = unhandledErrorException11;
                if ((errorValue11 is RuntimeWrappedException)) {
                    errorValue11 = ((RuntimeWrappedException)(errorValue11)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue11;
                result = OrInt32(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// First stage of the Or chain; no other stage here calls it. It runs through UInt64,
        /// Int32, Int64 and Boolean in turn. Example: 12 | 3, binary 1100 | 0011, gives 15.
        /// </summary>
        [return: Variant]
        private static object OrUInt32([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsUInt32(left) | AsUInt32(right));
            }
            catch (System.Exception unhandledErrorException12) {
                object errorValue12 = unhandledErrorException12;
                if ((errorValue12 is RuntimeWrappedException)) {
                    errorValue12 = ((RuntimeWrappedException)(errorValue12)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue12;
                result = OrUInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Final stage of the Xor chain. Unlike &amp;&amp; and ||, ^ on bools always evaluates both
        /// AsBoolean calls, so both operands must convert. Example: true ^ true gives false. On
        /// failure, the error is reported as LogicalXor and the result is Unassigned().
        /// </summary>
        [return: Variant]
        private static object XorLogical([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsBoolean(left) ^ AsBoolean(right));
            }
            catch (System.Exception unhandledErrorException13) {
                Elrevia.Delphi.Units.System.CurrentException = unhandledErrorException13;
                System.Exception operationError = unhandledErrorException13;
                UnhandledOperationException(operationError, "LogicalXor", left, right);
                result = Unassigned();
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Fourth stage of the Xor chain, using signed 64-bit values; a throw falls to XorLogical.
        /// Example: -8 ^ 3 flips the two low bits of ...11111000, giving -5.
        /// </summary>
        [return: Variant]
        private static object XorInt64([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsInt64(left) ^ AsInt64(right));
            }
            catch (System.Exception unhandledErrorException14) {
                object errorValue14 = unhandledErrorException14;
                if ((errorValue14 is RuntimeWrappedException)) {
                    errorValue14 = ((RuntimeWrappedException)(errorValue14)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue14;
                result = XorLogical(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Third stage, after XorUInt64; a throw moves on to XorInt64. Example: -1 ^ 5 gives -6,
        /// which is the complement of 5.
        /// </summary>
        [return: Variant]
        private static object XorInt32([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsInt32(left) ^ AsInt32(right));
            }
            catch (System.Exception unhandledErrorException15) {
                object errorValue15 = unhandledErrorException15;
                if ((errorValue15 is RuntimeWrappedException)) {
                    errorValue15 = ((RuntimeWrappedException)(errorValue15)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue15;
                result = XorInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Second stage, after XorUInt32; a throw switches to signed reading in XorInt32. Example:
        /// 255 ^ 15 gives 240, because the low four bits are cleared.
        /// </summary>
        [return: Variant]
        private static object XorUInt64([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsUInt64(left) ^ AsUInt64(right));
            }
            catch (System.Exception unhandledErrorException16) {
                object errorValue16 = unhandledErrorException16;
                if ((errorValue16 is RuntimeWrappedException)) {
                    errorValue16 = ((RuntimeWrappedException)(errorValue16)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue16;
                result = XorInt32(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// First stage of the Xor chain; no other stage here calls it. Failures pass through
        /// UInt64, Int32, Int64 and Boolean. Example: 12 ^ 10, binary 1100 ^ 1010, gives 0110,
        /// which is 6.
        /// </summary>
        [return: Variant]
        private static object XorUInt32([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsUInt32(left) ^ AsUInt32(right));
            }
            catch (System.Exception unhandledErrorException17) {
                object errorValue17 = unhandledErrorException17;
                if ((errorValue17 is RuntimeWrappedException)) {
                    errorValue17 = ((RuntimeWrappedException)(errorValue17)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue17;
                result = XorUInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Last stage of the left-shift chain, which has no Boolean stage. For a long, C# uses only
        /// the low 6 bits of the count, so a count of 65 shifts by 1 and 3 &lt;&lt; 65 gives 6.
        /// Bits pushed past bit 63 are dropped. On failure, the error is reported as LeftShift and
        /// the result is Unassigned().
        /// </summary>
        [return: Variant]
        private static object ShiftLeftInt64([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsInt64(left) << AsInt32(right));
            }
            catch (System.Exception unhandledErrorException18) {
                Elrevia.Delphi.Units.System.CurrentException = unhandledErrorException18;
                System.Exception operationError = unhandledErrorException18;
                UnhandledOperationException(operationError, "LeftShift", left, right);
                result = Unassigned();
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Third stage; a throw retries at 64 bits in ShiftLeftInt64. For an int the count is
        /// masked to 5 bits, so 1 &lt;&lt; 33 gives 2. Shifting into bit 31 makes the value
        /// negative: 1 &lt;&lt; 31 is -2147483648.
        /// </summary>
        [return: Variant]
        private static object ShiftLeftInt32([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsInt32(left) << AsInt32(right));
            }
            catch (System.Exception unhandledErrorException19) {
                object errorValue19 = unhandledErrorException19;
                if ((errorValue19 is RuntimeWrappedException)) {
                    errorValue19 = ((RuntimeWrappedException)(errorValue19)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue19;
                result = ShiftLeftInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Second stage; a throw moves on to ShiftLeftInt32. The unsigned value is cast to long
        /// before the shift, so the result is signed. Example: 1 &lt;&lt; 63 yields long.MinValue,
        /// not 9223372036854775808.
        /// </summary>
        [return: Variant]
        private static object ShiftLeftUInt64([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit((long)AsUInt64(left) << AsInt32(right));
            }
            catch (System.Exception unhandledErrorException20) {
                object errorValue20 = unhandledErrorException20;
                if ((errorValue20 is RuntimeWrappedException)) {
                    errorValue20 = ((RuntimeWrappedException)(errorValue20)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue20;
                result = ShiftLeftInt32(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// First stage of the left-shift chain, with the count always read by AsInt32. uint
        /// &lt;&lt; int stays uint and masks the count to 5 bits. Example: 1 &lt;&lt; 31 is
        /// 2147483648, and 3 &lt;&lt; 31 gives the same value because the upper bit of 3 falls off.
        /// </summary>
        [return: Variant]
        private static object ShiftLeftUInt32([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsUInt32(left) << AsInt32(right));
            }
            catch (System.Exception unhandledErrorException21) {
                object errorValue21 = unhandledErrorException21;
                if ((errorValue21 is RuntimeWrappedException)) {
                    errorValue21 = ((RuntimeWrappedException)(errorValue21)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue21;
                result = ShiftLeftUInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Last stage of the right-shift chain; on failure the error is reported as RightShift with
        /// an Unassigned() result. The long is reinterpreted as ulong, so &gt;&gt; fills with zeros
        /// instead of copying the sign bit. Example: -8 &gt;&gt; 1, that is 0xFFFFFFFFFFFFFFF8
        /// &gt;&gt; 1, gives 0x7FFFFFFFFFFFFFFC, which is 9223372036854775804, not -4.
        /// </summary>
        [return: Variant]
        private static object ShiftRightInt64([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit((long)((ulong)AsInt64(left) >> AsInt32(right)));
            }
            catch (System.Exception unhandledErrorException22) {
                Elrevia.Delphi.Units.System.CurrentException = unhandledErrorException22;
                System.Exception operationError = unhandledErrorException22;
                UnhandledOperationException(operationError, "RightShift", left, right);
                result = Unassigned();
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Third stage; a throw moves on to ShiftRightInt64. The same zero-filling trick is applied
        /// at 32 bits. Example: (uint)-8 &gt;&gt; 1 gives 0x7FFFFFFC, which is 2147483644 when cast
        /// back to int.
        /// </summary>
        [return: Variant]
        private static object ShiftRightInt32([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit((int)((uint)AsInt32(left) >> AsInt32(right)));
            }
            catch (System.Exception unhandledErrorException23) {
                object errorValue23 = unhandledErrorException23;
                if ((errorValue23 is RuntimeWrappedException)) {
                    errorValue23 = ((RuntimeWrappedException)(errorValue23)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue23;
                result = ShiftRightInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Second stage; a throw moves on to ShiftRightInt32. The unsigned shift result is cast to
        /// long, so the value carried is signed 64-bit. Example: 40 &gt;&gt; 3 gives 5.
        /// </summary>
        [return: Variant]
        private static object ShiftRightUInt64([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit((long)(AsUInt64(left) >> AsInt32(right)));
            }
            catch (System.Exception unhandledErrorException24) {
                object errorValue24 = unhandledErrorException24;
                if ((errorValue24 is RuntimeWrappedException)) {
                    errorValue24 = ((RuntimeWrappedException)(errorValue24)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue24;
                result = ShiftRightInt32(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// First stage of the right-shift chain. uint &gt;&gt; int is already a zero-filling shift
        /// and keeps a uint result. Example: 0x80000000 &gt;&gt; 31 gives 1. Because the count is
        /// masked to 5 bits, a count of 32 leaves the value unchanged.
        /// </summary>
        [return: Variant]
        private static object ShiftRightUInt32([In, Variant] object left, [In, Variant] object right) {
            object result;
            try {
                result = op_Implicit(AsUInt32(left) >> AsInt32(right));
            }
            catch (System.Exception unhandledErrorException25) {
                object errorValue25 = unhandledErrorException25;
                if ((errorValue25 is RuntimeWrappedException)) {
                    errorValue25 = ((RuntimeWrappedException)(errorValue25)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue25;
                result = ShiftRightUInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Last stage of the Equal chain. Both operands are converted with AsString and are equal
        /// when CompareStr returns 0. On failure, the error is reported as Equal and the result is
        /// false, so a pair that cannot be converted at all counts as unequal.
        /// </summary>
        private static bool EqualVariant([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(Elrevia.Delphi.Units.System.CompareStr(AsString(left), AsString(right)) == 0));
            }
            catch (System.Exception unhandledErrorException26) {
                Elrevia.Delphi.Units.System.CurrentException = unhandledErrorException26;
                System.Exception operationError = unhandledErrorException26;
                UnhandledOperationException(operationError, "Equal", left, right);
                result = false;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Fifth stage of the Equal chain, after EqualDecimal, with the string comparison as its
        /// fallback. Under IEEE rules NaN == NaN is false. Since no exception occurs in that case,
        /// the string stage is not tried.
        /// </summary>
        private static bool EqualDouble([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsDouble(left) == AsDouble(right)));
            }
            catch (System.Exception unhandledErrorException27) {
                object errorValue27 = unhandledErrorException27;
                if ((errorValue27 is RuntimeWrappedException)) {
                    errorValue27 = ((RuntimeWrappedException)(errorValue27)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue27;
                result = EqualVariant(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Shared fallback of both 64-bit stages, so the signed and unsigned paths join here and
        /// continue to EqualDouble. Decimal equality compares values regardless of scale, so 1.0m
        /// == 1.00m is true.
        /// </summary>
        private static bool EqualDecimal([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsDecimal(left) == AsDecimal(right)));
            }
            catch (System.Exception unhandledErrorException28) {
                object errorValue28 = unhandledErrorException28;
                if ((errorValue28 is RuntimeWrappedException)) {
                    errorValue28 = ((RuntimeWrappedException)(errorValue28)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue28;
                result = EqualDouble(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Third stage of the signed path that starts at EqualInt32; a throw moves on to
        /// EqualDecimal. Example: -1 == -1 is true at this width.
        /// </summary>
        private static bool EqualInt64([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsInt64(left) == AsInt64(right)));
            }
            catch (System.Exception unhandledErrorException29) {
                object errorValue29 = unhandledErrorException29;
                if ((errorValue29 is RuntimeWrappedException)) {
                    errorValue29 = ((RuntimeWrappedException)(errorValue29)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue29;
                result = EqualDecimal(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Second stage of the unsigned path that starts at EqualUInt32; a throw moves on to
        /// EqualDecimal, the same stage used by EqualInt64.
        /// </summary>
        private static bool EqualUInt64([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsUInt64(left) == AsUInt64(right)));
            }
            catch (System.Exception unhandledErrorException30) {
                object errorValue30 = unhandledErrorException30;
                if ((errorValue30 is RuntimeWrappedException)) {
                    errorValue30 = ((RuntimeWrappedException)(errorValue30)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue30;
                result = EqualDecimal(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Start of the signed Equal path; no other stage here calls it. The path runs Int32,
        /// Int64, Decimal, Double and then string comparison.
        /// </summary>
        private static bool EqualInt32([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsInt32(left) == AsInt32(right)));
            }
            catch (System.Exception unhandledErrorException31) {
                object errorValue31 = unhandledErrorException31;
                if ((errorValue31 is RuntimeWrappedException)) {
                    errorValue31 = ((RuntimeWrappedException)(errorValue31)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue31;
                result = EqualInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Start of the unsigned Equal path: UInt32, UInt64, Decimal, Double, then string
        /// comparison. It differs from the EqualInt32 path only in its first two stages.
        /// </summary>
        private static bool EqualUInt32([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsUInt32(left) == AsUInt32(right)));
            }
            catch (System.Exception unhandledErrorException32) {
                object errorValue32 = unhandledErrorException32;
                if ((errorValue32 is RuntimeWrappedException)) {
                    errorValue32 = ((RuntimeWrappedException)(errorValue32)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue32;
                result = EqualUInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Last stage of the NotEqual chain: the operands differ when CompareStr of their string
        /// forms is nonzero. On failure, the error is reported as NotEqual and the result is false.
        /// So a pair that cannot be compared at all gives false from both the Equal and the
        /// NotEqual chains.
        /// </summary>
        private static bool NotEqualVariant([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(Elrevia.Delphi.Units.System.CompareStr(AsString(left), AsString(right)) != 0));
            }
            catch (System.Exception unhandledErrorException33) {
                Elrevia.Delphi.Units.System.CurrentException = unhandledErrorException33;
                System.Exception operationError = unhandledErrorException33;
                UnhandledOperationException(operationError, "NotEqual", left, right);
                result = false;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Fifth stage, after NotEqualDecimal. Under IEEE rules NaN != NaN is true, so two NaN
        /// values count as unequal without reaching the string stage.
        /// </summary>
        private static bool NotEqualDouble([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsDouble(left) != AsDouble(right)));
            }
            catch (System.Exception unhandledErrorException34) {
                object errorValue34 = unhandledErrorException34;
                if ((errorValue34 is RuntimeWrappedException)) {
                    errorValue34 = ((RuntimeWrappedException)(errorValue34)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue34;
                result = NotEqualVariant(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Shared fallback of NotEqualInt64 and NotEqualUInt64, continuing to NotEqualDouble.
        /// Decimal values that differ only in scale, such as 2.0m and 2.00m, give false.
        /// </summary>
        private static bool NotEqualDecimal([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsDecimal(left) != AsDecimal(right)));
            }
            catch (System.Exception unhandledErrorException35) {
                object errorValue35 = unhandledErrorException35;
                if ((errorValue35 is RuntimeWrappedException)) {
                    errorValue35 = ((RuntimeWrappedException)(errorValue35)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue35;
                result = NotEqualDouble(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Third stage of the signed NotEqual path from NotEqualInt32; a throw moves on to
        /// NotEqualDecimal.
        /// </summary>
        private static bool NotEqualInt64([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsInt64(left) != AsInt64(right)));
            }
            catch (System.Exception unhandledErrorException36) {
                object errorValue36 = unhandledErrorException36;
                if ((errorValue36 is RuntimeWrappedException)) {
                    errorValue36 = ((RuntimeWrappedException)(errorValue36)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue36;
                result = NotEqualDecimal(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Second stage of the unsigned NotEqual path from NotEqualUInt32; a throw also moves on to
        /// NotEqualDecimal.
        /// </summary>
        private static bool NotEqualUInt64([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsUInt64(left) != AsUInt64(right)));
            }
            catch (System.Exception unhandledErrorException37) {
                object errorValue37 = unhandledErrorException37;
                if ((errorValue37 is RuntimeWrappedException)) {
                    errorValue37 = ((RuntimeWrappedException)(errorValue37)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue37;
                result = NotEqualDecimal(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Start of the signed NotEqual path; no other stage here calls it. The path runs Int32,
        /// Int64, Decimal, Double and then string comparison.
        /// </summary>
        private static bool NotEqualInt32([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsInt32(left) != AsInt32(right)));
            }
            catch (System.Exception unhandledErrorException38) {
                object errorValue38 = unhandledErrorException38;
                if ((errorValue38 is RuntimeWrappedException)) {
                    errorValue38 = ((RuntimeWrappedException)(errorValue38)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue38;
                result = NotEqualInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Start of the unsigned NotEqual path: UInt32, UInt64, Decimal, Double, then string
        /// comparison.
        /// </summary>
        private static bool NotEqualUInt32([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsUInt32(left) != AsUInt32(right)));
            }
            catch (System.Exception unhandledErrorException39) {
                object errorValue39 = unhandledErrorException39;
                if ((errorValue39 is RuntimeWrappedException)) {
                    errorValue39 = ((RuntimeWrappedException)(errorValue39)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue39;
                result = NotEqualUInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Last stage of the LessThan chain: left is less when CompareStr of the string forms
        /// returns a negative value. On failure, the error is reported as LessThan and the result
        /// is false.
        /// </summary>
        private static bool LessThanVariant([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(Elrevia.Delphi.Units.System.CompareStr(AsString(left), AsString(right)) < 0));
            }
            catch (System.Exception unhandledErrorException40) {
                Elrevia.Delphi.Units.System.CurrentException = unhandledErrorException40;
                System.Exception operationError = unhandledErrorException40;
                UnhandledOperationException(operationError, "LessThan", left, right);
                result = false;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Fifth stage, after LessThanDecimal. Any comparison with NaN is false and throws nothing,
        /// so such a pair never reaches the string stage.
        /// </summary>
        private static bool LessThanDouble([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsDouble(left) < AsDouble(right)));
            }
            catch (System.Exception unhandledErrorException41) {
                object errorValue41 = unhandledErrorException41;
                if ((errorValue41 is RuntimeWrappedException)) {
                    errorValue41 = ((RuntimeWrappedException)(errorValue41)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue41;
                result = LessThanVariant(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Shared fallback of both 64-bit stages, continuing to LessThanDouble. Example: -1.5m &lt;
        /// -1m is true.
        /// </summary>
        private static bool LessThanDecimal([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsDecimal(left) < AsDecimal(right)));
            }
            catch (System.Exception unhandledErrorException42) {
                object errorValue42 = unhandledErrorException42;
                if ((errorValue42 is RuntimeWrappedException)) {
                    errorValue42 = ((RuntimeWrappedException)(errorValue42)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue42;
                result = LessThanDouble(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Third stage of the signed LessThan path from LessThanInt32; a throw moves on to
        /// LessThanDecimal. Example: -1 &lt; 0 is true at this signed width.
        /// </summary>
        private static bool LessThanInt64([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsInt64(left) < AsInt64(right)));
            }
            catch (System.Exception unhandledErrorException43) {
                object errorValue43 = unhandledErrorException43;
                if ((errorValue43 is RuntimeWrappedException)) {
                    errorValue43 = ((RuntimeWrappedException)(errorValue43)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue43;
                result = LessThanDecimal(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Second stage of the unsigned LessThan path from LessThanUInt32; a throw moves on to
        /// LessThanDecimal. Example: 3 &lt; 4294967296 is true.
        /// </summary>
        private static bool LessThanUInt64([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsUInt64(left) < AsUInt64(right)));
            }
            catch (System.Exception unhandledErrorException44) {
                object errorValue44 = unhandledErrorException44;
                if ((errorValue44 is RuntimeWrappedException)) {
                    errorValue44 = ((RuntimeWrappedException)(errorValue44)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue44;
                result = LessThanDecimal(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Start of the signed LessThan path; no other stage here calls it. The path runs Int32,
        /// Int64, Decimal, Double and then string comparison.
        /// </summary>
        private static bool LessThanInt32([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsInt32(left) < AsInt32(right)));
            }
            catch (System.Exception unhandledErrorException45) {
                object errorValue45 = unhandledErrorException45;
                if ((errorValue45 is RuntimeWrappedException)) {
                    errorValue45 = ((RuntimeWrappedException)(errorValue45)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue45;
                result = LessThanInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Start of the unsigned LessThan path: UInt32, UInt64, Decimal, Double, then string
        /// comparison. Example: 2 &lt; 7 is true at the first stage.
        /// </summary>
        private static bool LessThanUInt32([In, Variant] object left, [In, Variant] object right) {
            bool result;
            try {
                result = ((bool)(AsUInt32(left) < AsUInt32(right)));
            }
            catch (System.Exception unhandledErrorException46) {
                object errorValue46 = unhandledErrorException46;
                if ((errorValue46 is RuntimeWrappedException)) {
                    errorValue46 = ((RuntimeWrappedException)(errorValue46)).WrappedException;
                }
                Elrevia.Delphi.Units.System.CurrentException = errorValue46;
                result = LessThanUInt64(left, right);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }
    }
}
