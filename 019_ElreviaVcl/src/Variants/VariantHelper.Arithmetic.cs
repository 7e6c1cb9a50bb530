/*
 * Does arithmetic on loosely typed values through chains of fallbacks. Each binary operation first
 * tries a narrow numeric reading of both operands, using checked arithmetic where the operator can
 * overflow. Any exception sends the same operands to the next wider method: Int32 to Int64 to
 * Decimal to Double, or UInt32 to UInt64 to Decimal to Double. The Double methods end the chains
 * by passing the failure and the operation's name to UnhandledOperationException and yielding
 * Unassigned, except that a failed add retries as concatenation when either operand has VarType
 * code 8 or 22. CheckFinite turns NaN and infinite doubles into OverflowException so they take the
 * same path. Every catch block stores its exception in the shared
 * Elrevia.Delphi.Units.System.CurrentException while its fallback runs and sets it back to null
 * afterwards, so nested handlers overwrite and clear that one value in turn.
 */
namespace Elrevia.Vcl.Variants
{

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;


public partial class VariantHelper : Elrevia.Delphi.TClassHelperBase
{
    
    /// <summary>
    /// Converts a loosely typed value to targetType by way of double. Values that are already
    /// double go straight to a. Anything else is first copied to double and then to the target
    /// type. If either copy throws, a is given the original value, not the half-converted one.
    /// </summary>
    [return: Variant]
    private static object ConvertViaDouble([In, Variant] object value, [In] global::System.@Type targetType)
    {
        object result;
        // The type test matches only a boxed double. A boxed float, decimal or integer takes the
        // two-step path below even though it is already numeric.
        if (value is double)
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.a(value, targetType);
        }
        else
        {
            try
            {
                result = Elrevia.Vcl.Variants.@VariantHelper.@CopyAsSystemType(value, typeof(double), false);
                // The second copy starts from the double made by the first, not from value, so any
                // precision lost in the first step carries into the target type.
                result = Elrevia.Vcl.Variants.@VariantHelper.@CopyAsSystemType(result, targetType, false);
            }
            catch (Exception ex)
            {
                object error;
                // Code that throws a non-Exception object reaches C# wrapped in
                // RuntimeWrappedException. The wrapped object itself is what gets stored, which is
                // why error is typed object here and in the other fallback handlers.
                error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
                Elrevia.Delphi.Units.System.CurrentException = error;
                // The original value is passed on here, so a sees the input exactly as the caller
                // gave it.
                result = Elrevia.Vcl.Variants.@VariantHelper.a(value, targetType);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
        }
        return result;
    }
    
    /// <summary>
    /// Negates value as a double, and CheckFinite rejects a NaN or infinite result. If the double
    /// route throws, the value is read as a boolean, turned into an integer by BoolToInt, negated
    /// and stored as a byte. Only when that also throws is the failure reported under the name
    /// Negative, with Unassigned as the result.
    /// </summary>
    [return: Variant]
    private static object NegateDouble([In, Variant] object value)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.CheckFinite(-Elrevia.Vcl.Variants.@VariantHelper.AsDouble(value)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            try
            {
                // The checked scope covers only the integer negation. The cast to byte sits
                // outside it, so converting a negative result follows the project's default
                // overflow context.
                result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit((byte) checked(-Elrevia.Vcl.Variants.@VariantHelper.BoolToInt(Elrevia.Vcl.Variants.@VariantHelper.AsBoolean(value))));
            }
            catch (Exception innerEx)
            {
                // Unlike the outer handler, this inner one stores the exception exactly as caught,
                // without unwrapping it.
                Elrevia.Delphi.Units.System.CurrentException = innerEx;
                System.Exception innerError;
                innerError = innerEx;
                Elrevia.Vcl.Variants.@VariantHelper.@UnhandledOperationException(innerError, "Negative", value);
                // This line is reached only if UnhandledOperationException returns instead of
                // throwing.
                result = Elrevia.Vcl.Variants.@VariantHelper.@Unassigned();
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            // If the inner handler ran, it has already cleared CurrentException. This line clears
            // the value the outer handler set when the boolean route succeeded.
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Negates a whole-number value. It has no catch of its own, so an exception from the
    /// conversions, from CheckFinite or from the checked negation reaches the caller unchanged.
    /// </summary>
    [return: Variant]
    private static object NegateInteger([In, Variant] object value)
    {
        object result;
        // A value above long.MaxValue has no Int64 form to negate, so it is negated as a double
        // instead and loses digits beyond double precision.
        if (Elrevia.Vcl.Variants.@VariantHelper.op_GreaterThan(value, Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(long.MaxValue)))
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.CheckFinite(-Elrevia.Vcl.Variants.@VariantHelper.AsDouble(value)));
        }
        else
        {
            // long.MinValue has no positive Int64 counterpart, so negating -9223372036854775808
            // throws OverflowException from the checked block.
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(checked(-Elrevia.Vcl.Variants.@VariantHelper.AsInt64(value)));
        }
        return result;
    }
    
    /// <summary>
    /// Joins the AsString forms of both operands, so operands whose strings are 12 and 3 give 123,
    /// not 15. It is the last step for a string add: a failure here is reported as Add and the
    /// result is Unassigned.
    /// </summary>
    [return: Variant]
    private static object AddStrings([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.AsString(left) + Elrevia.Vcl.Variants.@VariantHelper.AsString(right));
        }
        catch (Exception ex)
        {
            // The variable is typed Exception here because UnhandledOperationException receives
            // it, so no RuntimeWrappedException unwrapping takes place.
            Exception error;
            error = ex;
            Elrevia.Delphi.Units.System.CurrentException = error;
            Elrevia.Vcl.Variants.@VariantHelper.@UnhandledOperationException(error, "Add", left, right);
            result = Elrevia.Vcl.Variants.@VariantHelper.@Unassigned();
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Final numeric step of both add chains, reached from AddDecimal. The sum must be finite:
    /// 1E308 + 1E308 overflows to infinity, CheckFinite throws, and the handler then chooses
    /// between concatenation and reporting the failure.
    /// </summary>
    [return: Variant]
    private static object AddDouble([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.CheckFinite(Elrevia.Vcl.Variants.@VariantHelper.AsDouble(left) + Elrevia.Vcl.Variants.@VariantHelper.AsDouble(right)));
        }
        catch (Exception ex)
        {
            Elrevia.Delphi.Units.System.CurrentException = ex;
            System.Exception error;
            error = ex;
            bool isString;
            // Type codes 8 and 22 set the flag the code calls isString. The right operand's type
            // is read only when the left one does not match.
            int leftType = Elrevia.Vcl.Variants.@VariantHelper.VarType(left);
            if (leftType == 8 || leftType == 22)
            {
                isString = true;
            }
            else
            {
                int rightType = Elrevia.Vcl.Variants.@VariantHelper.VarType(right);
                isString = rightType == 8 || rightType == 22;
            }
            // A numeric failure with such an operand falls back to AddStrings, which has its own
            // handler. Any other failure is reported as Add and yields Unassigned.
            if (isString)
                result = Elrevia.Vcl.Variants.@VariantHelper.AddStrings(left, right);
            else
            {
                Elrevia.Vcl.Variants.@VariantHelper.@UnhandledOperationException(error, "Add", left, right);
                result = Elrevia.Vcl.Variants.@VariantHelper.@Unassigned();
            }
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Adds as decimal. On overflow, such as decimal.MaxValue + 1, or when an operand cannot be
    /// read as decimal, the sum is retried as double, where that example gives about 7.9228E28.
    /// </summary>
    [return: Variant]
    private static object AddDecimal([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.AsDecimal(left) + Elrevia.Vcl.Variants.@VariantHelper.AsDecimal(right));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.AddDouble(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Checked Int64 add. Adding 9223372036854775807 + 1 throws OverflowException, and AddDecimal
    /// then returns 9223372036854775808 as a decimal.
    /// </summary>
    [return: Variant]
    private static object AddInt64([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(checked(Elrevia.Vcl.Variants.@VariantHelper.AsInt64(left) + Elrevia.Vcl.Variants.@VariantHelper.AsInt64(right)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.AddDecimal(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Unsigned add that skips Int64 and falls straight to AddDecimal. For example,
    /// 18446744073709551615 + 1 overflows here and comes back as the decimal 18446744073709551616.
    /// </summary>
    [return: Variant]
    private static object AddUInt64([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(checked(Elrevia.Vcl.Variants.@VariantHelper.AsUInt64(left) + Elrevia.Vcl.Variants.@VariantHelper.AsUInt64(right)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.AddDecimal(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Entry of the signed add chain. 2147483647 + 1 overflows the checked Int32 add, and AddInt64
    /// returns 2147483648. A sum that fits comes back as Int32, so the type of the result depends
    /// on the size of the sum.
    /// </summary>
    [return: Variant]
    private static object AddInt32([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(checked(Elrevia.Vcl.Variants.@VariantHelper.AsInt32(left) + Elrevia.Vcl.Variants.@VariantHelper.AsInt32(right)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.AddInt64(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Entry of the unsigned add chain. 4294967295 + 1 overflows here, and AddUInt64 returns
    /// 4294967296.
    /// </summary>
    [return: Variant]
    private static object AddUInt32([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(checked(Elrevia.Vcl.Variants.@VariantHelper.AsUInt32(left) + Elrevia.Vcl.Variants.@VariantHelper.AsUInt32(right)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.AddUInt64(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Final step of the subtract chains. A non-finite difference such as -1E308 - 1E308, or an
    /// operand that cannot be read as double, is reported as Subtract and yields Unassigned.
    /// </summary>
    [return: Variant]
    private static object SubtractDouble([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.CheckFinite(Elrevia.Vcl.Variants.@VariantHelper.AsDouble(left) - Elrevia.Vcl.Variants.@VariantHelper.AsDouble(right)));
        }
        catch (Exception ex)
        {
            Exception error;
            error = ex;
            Elrevia.Delphi.Units.System.CurrentException = error;
            Elrevia.Vcl.Variants.@VariantHelper.@UnhandledOperationException(error, "Subtract", left, right);
            result = Elrevia.Vcl.Variants.@VariantHelper.@Unassigned();
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Subtracts as decimal. Overflow past the decimal range, or an operand that cannot be read as
    /// decimal, retries the subtraction as double.
    /// </summary>
    [return: Variant]
    private static object SubtractDecimal([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.AsDecimal(left) - Elrevia.Vcl.Variants.@VariantHelper.AsDecimal(right));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.SubtractDouble(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Checked Int64 subtract. -9223372036854775808 - 1 overflows, and SubtractDecimal returns
    /// -9223372036854775809.
    /// </summary>
    [return: Variant]
    private static object SubtractInt64([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(checked(Elrevia.Vcl.Variants.@VariantHelper.AsInt64(left) - Elrevia.Vcl.Variants.@VariantHelper.AsInt64(right)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.SubtractDecimal(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// An unsigned result cannot go below zero, so 1 - 2 throws in the checked block, and
    /// SubtractDecimal returns -1.
    /// </summary>
    [return: Variant]
    private static object SubtractUInt64([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(checked(Elrevia.Vcl.Variants.@VariantHelper.AsUInt64(left) - Elrevia.Vcl.Variants.@VariantHelper.AsUInt64(right)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.SubtractDecimal(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Checked Int32 subtract. -2147483648 - 1 overflows, and SubtractInt64 returns -2147483649.
    /// </summary>
    [return: Variant]
    private static object SubtractInt32([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(checked(Elrevia.Vcl.Variants.@VariantHelper.AsInt32(left) - Elrevia.Vcl.Variants.@VariantHelper.AsInt32(right)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.SubtractInt64(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// A negative difference fails twice. 2 - 3 overflows here and again in SubtractUInt64, so the
    /// result -1 comes from SubtractDecimal, two steps further down.
    /// </summary>
    [return: Variant]
    private static object SubtractUInt32([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(checked(Elrevia.Vcl.Variants.@VariantHelper.AsUInt32(left) - Elrevia.Vcl.Variants.@VariantHelper.AsUInt32(right)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.SubtractUInt64(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Final step of the multiply chains. 1E200 * 1E200 is infinite, CheckFinite throws, and the
    /// failure is reported as Multiply with Unassigned as the result.
    /// </summary>
    [return: Variant]
    private static object MultiplyDouble([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.CheckFinite(Elrevia.Vcl.Variants.@VariantHelper.AsDouble(left) * Elrevia.Vcl.Variants.@VariantHelper.AsDouble(right)));
        }
        catch (Exception ex)
        {
            Exception error;
            error = ex;
            Elrevia.Delphi.Units.System.CurrentException = error;
            Elrevia.Vcl.Variants.@VariantHelper.@UnhandledOperationException(error, "Multiply", left, right);
            result = Elrevia.Vcl.Variants.@VariantHelper.@Unassigned();
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Multiplies as decimal. decimal.MaxValue * 2 overflows, and MultiplyDouble returns about
    /// 1.5846E29.
    /// </summary>
    [return: Variant]
    private static object MultiplyDecimal([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.AsDecimal(left) * Elrevia.Vcl.Variants.@VariantHelper.AsDecimal(right));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.MultiplyDouble(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Checked Int64 multiply. 4294967296 * 4294967296 = 18446744073709551616 does not fit in Int64
    /// and is retried by MultiplyDecimal, where it fits.
    /// </summary>
    [return: Variant]
    private static object MultiplyInt64([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(checked(Elrevia.Vcl.Variants.@VariantHelper.AsInt64(left) * Elrevia.Vcl.Variants.@VariantHelper.AsInt64(right)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.MultiplyDecimal(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Unsigned products too large for UInt64 skip straight to MultiplyDecimal.
    /// </summary>
    [return: Variant]
    private static object MultiplyUInt64([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(checked(Elrevia.Vcl.Variants.@VariantHelper.AsUInt64(left) * Elrevia.Vcl.Variants.@VariantHelper.AsUInt64(right)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.MultiplyDecimal(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Checked Int32 multiply. 65536 * 65536 = 4294967296 overflows, and MultiplyInt64 returns it
    /// as Int64.
    /// </summary>
    [return: Variant]
    private static object MultiplyInt32([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(checked(Elrevia.Vcl.Variants.@VariantHelper.AsInt32(left) * Elrevia.Vcl.Variants.@VariantHelper.AsInt32(right)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.MultiplyInt64(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// 65536 * 65536 overflows UInt32 here, and MultiplyUInt64 returns 4294967296.
    /// </summary>
    [return: Variant]
    private static object MultiplyUInt32([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(checked(Elrevia.Vcl.Variants.@VariantHelper.AsUInt32(left) * Elrevia.Vcl.Variants.@VariantHelper.AsUInt32(right)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.MultiplyUInt64(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Final step of the divide chains. It checks the divisor before dividing, so every zero
    /// divisor that reaches this point ends in the catch.
    /// </summary>
    [return: Variant]
    private static object DivideDouble([In, Variant] object left, [In, Variant] object right)
    {
        double divisor;
        object result;
        try
        {
            divisor = Elrevia.Vcl.Variants.@VariantHelper.AsDouble(right);
            // The float literal widens to 0.0, and -0.0 also compares equal to it, so both signs
            // of zero are caught.
            if (divisor == 0f)
            {
                // Whether this call throws or returns, a zero divisor lands in the catch below.
                // Returning would let the division produce infinity or NaN, which CheckFinite
                // rejects.
                Elrevia.Vcl.Variants.@VariantHelper.@VarDivideByZeroError();
            }
            // CheckFinite still guards against overflow from non-zero divisors, for example 1E308
            // / 1E-10.
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.CheckFinite(Elrevia.Vcl.Variants.@VariantHelper.AsDouble(left) / divisor));
        }
        catch (Exception ex)
        {
            Elrevia.Delphi.Units.System.CurrentException = ex;
            System.Exception error;
            error = ex;
            Elrevia.Vcl.Variants.@VariantHelper.@UnhandledOperationException(error, "Divide", left, right);
            result = Elrevia.Vcl.Variants.@VariantHelper.@Unassigned();
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Decimal division throws DivideByZeroException on a zero divisor and OverflowException when
    /// the quotient is beyond the decimal range. Either one sends the operands to DivideDouble.
    /// </summary>
    [return: Variant]
    private static object DivideDecimal([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.AsDecimal(left) / Elrevia.Vcl.Variants.@VariantHelper.AsDecimal(right));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.DivideDouble(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Divides as doubles, so the quotient keeps its fraction: 7 / 2 gives 3.5, not 3. Every Int64
    /// becomes a finite double, so in the arithmetic only the outer check can fail. For 7 / 0 that
    /// check sees infinity, DivideDecimal then throws DivideByZeroException, and DivideDouble's
    /// zero check ends the chain.
    /// </summary>
    [return: Variant]
    private static object DivideInt64([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.CheckFinite(Elrevia.Vcl.Variants.@VariantHelper.CheckFinite((double) Elrevia.Vcl.Variants.@VariantHelper.AsInt64(left)) / Elrevia.Vcl.Variants.@VariantHelper.CheckFinite((double) Elrevia.Vcl.Variants.@VariantHelper.AsInt64(right))));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.DivideDecimal(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Converting to double rounds large values first. 18446744073709551615 becomes
    /// 18446744073709551616.0 before dividing, so the quotient can differ slightly from the exact
    /// one.
    /// </summary>
    [return: Variant]
    private static object DivideUInt64([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.CheckFinite(Elrevia.Vcl.Variants.@VariantHelper.CheckFinite((double) Elrevia.Vcl.Variants.@VariantHelper.AsUInt64(left)) / Elrevia.Vcl.Variants.@VariantHelper.CheckFinite((double) Elrevia.Vcl.Variants.@VariantHelper.AsUInt64(right))));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.DivideDecimal(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Int32 values convert to double exactly. A failure here comes from reading the operands or
    /// from a zero divisor, which passes through DivideInt64, DivideDecimal and DivideDouble before
    /// it is reported.
    /// </summary>
    [return: Variant]
    private static object DivideInt32([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.CheckFinite((double) Elrevia.Vcl.Variants.@VariantHelper.AsInt32(left) / (double) Elrevia.Vcl.Variants.@VariantHelper.AsInt32(right)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.DivideInt64(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Unsigned counterpart of DivideInt32. A failure moves on to DivideUInt64 and from there to
    /// DivideDecimal.
    /// </summary>
    [return: Variant]
    private static object DivideUInt32([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.CheckFinite((double) Elrevia.Vcl.Variants.@VariantHelper.AsUInt32(left) / (double) Elrevia.Vcl.Variants.@VariantHelper.AsUInt32(right)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.DivideUInt64(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Final step of the whole-number division chains. The quotient goes through Round, while
    /// IntDivideDecimal truncates. So a quotient of -3.5 gives -3 on the decimal path and whatever
    /// Round returns on this one.
    /// </summary>
    [return: Variant]
    private static object IntDivideDouble([In, Variant] object left, [In, Variant] object right)
    {
        double divisor;
        object result;
        try
        {
            divisor = Elrevia.Vcl.Variants.@VariantHelper.AsDouble(right);
            if (divisor == 0f)
            {
                Elrevia.Vcl.Variants.@VariantHelper.@VarDivideByZeroError();
            }
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Delphi.Units.System.Round(Elrevia.Vcl.Variants.@VariantHelper.AsDouble(left) / divisor));
        }
        catch (Exception ex)
        {
            Elrevia.Delphi.Units.System.CurrentException = ex;
            Exception error;
            error = ex;
            Elrevia.Vcl.Variants.@VariantHelper.@UnhandledOperationException(error, "IntDivide", left, right);
            result = Elrevia.Vcl.Variants.@VariantHelper.@Unassigned();
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// decimal.Truncate drops the fraction toward zero: 7 / 2 gives 3 and -7 / 2 gives -3. A zero
    /// divisor throws and falls to IntDivideDouble, which reports the failure.
    /// </summary>
    [return: Variant]
    private static object IntDivideDecimal([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(decimal.Truncate(Elrevia.Vcl.Variants.@VariantHelper.AsDecimal(left) / Elrevia.Vcl.Variants.@VariantHelper.AsDecimal(right)));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.IntDivideDouble(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Long division in C# already truncates toward zero. A zero divisor throws
    /// DivideByZeroException, and -9223372036854775808 / -1 throws OverflowException. Both go to
    /// IntDivideDecimal, which returns 9223372036854775808 for the second case.
    /// </summary>
    [return: Variant]
    private static object IntDivideInt64([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.AsInt64(left) / Elrevia.Vcl.Variants.@VariantHelper.AsInt64(right));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.IntDivideDecimal(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Unsigned whole-number division. Only a zero divisor or an operand that cannot be read as
    /// UInt64 sends the operands to IntDivideDecimal.
    /// </summary>
    [return: Variant]
    private static object IntDivideUInt64([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.AsUInt64(left) / Elrevia.Vcl.Variants.@VariantHelper.AsUInt64(right));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.IntDivideDecimal(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// -2147483648 / -1 has no Int32 result and throws, and IntDivideInt64 then returns 2147483648.
    /// </summary>
    [return: Variant]
    private static object IntDivideInt32([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.AsInt32(left) / Elrevia.Vcl.Variants.@VariantHelper.AsInt32(right));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.IntDivideInt64(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// A failure in unsigned 32-bit division is retried by IntDivideUInt64.
    /// </summary>
    [return: Variant]
    private static object IntDivideUInt32([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.AsUInt32(left) / Elrevia.Vcl.Variants.@VariantHelper.AsUInt32(right));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.IntDivideUInt64(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Final step of the modulus chains. Zero divisors are checked first, as in DivideDouble.
    /// </summary>
    [return: Variant]
    private static object ModulusDouble([In, Variant] object left, [In, Variant] object right)
    {
        double divisor;
        object result;
        try
        {
            divisor = Elrevia.Vcl.Variants.@VariantHelper.AsDouble(right);
            if (divisor == 0f)
            {
                Elrevia.Vcl.Variants.@VariantHelper.@VarDivideByZeroError();
            }
            // IEEERemainder subtracts the divisor times the rounded quotient, so IEEERemainder(7,
            // 4) is 7 - 4 * 2 = -1. The % used by the integer and decimal steps gives 3 for the
            // same operands.
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(global::System.@Math.@IEEERemainder(Elrevia.Vcl.Variants.@VariantHelper.AsDouble(left), divisor));
        }
        catch (Exception ex)
        {
            Elrevia.Delphi.Units.System.CurrentException = ex;
            Exception error;
            error = ex;
            Elrevia.Vcl.Variants.@VariantHelper.@UnhandledOperationException(error, "IntDivide", left, right);
            result = Elrevia.Vcl.Variants.@VariantHelper.@Unassigned();
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Decimal % keeps the sign of the dividend: -7 % 3 gives -1. A zero divisor throws and falls
    /// to ModulusDouble.
    /// </summary>
    [return: Variant]
    private static object ModulusDecimal([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.AsDecimal(left) % Elrevia.Vcl.Variants.@VariantHelper.AsDecimal(right));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.ModulusDouble(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// The C# % gives the dividend's sign. A zero divisor throws DivideByZeroException, and
    /// -9223372036854775808 % -1 throws OverflowException in C#. ModulusDecimal then returns 0 for
    /// the second case.
    /// </summary>
    [return: Variant]
    private static object ModulusInt64([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.AsInt64(left) % Elrevia.Vcl.Variants.@VariantHelper.AsInt64(right));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.ModulusDecimal(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Unsigned remainder. A zero divisor, or an operand that cannot be read as UInt64, goes to
    /// ModulusDecimal.
    /// </summary>
    [return: Variant]
    private static object ModulusUInt64([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.AsUInt64(left) % Elrevia.Vcl.Variants.@VariantHelper.AsUInt64(right));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.ModulusDecimal(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// -2147483648 % -1 throws OverflowException, and ModulusInt64 throws for the same reason. The
    /// result 0 therefore comes from ModulusDecimal.
    /// </summary>
    [return: Variant]
    private static object ModulusInt32([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.AsInt32(left) % Elrevia.Vcl.Variants.@VariantHelper.AsInt32(right));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.ModulusInt64(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// A failure in unsigned 32-bit remainder is retried by ModulusUInt64.
    /// </summary>
    [return: Variant]
    private static object ModulusUInt32([In, Variant] object left, [In, Variant] object right)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(Elrevia.Vcl.Variants.@VariantHelper.AsUInt32(left) % Elrevia.Vcl.Variants.@VariantHelper.AsUInt32(right));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.ModulusUInt64(left, right);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Negates the AsBoolean reading of the value. It is the last step behind BitwiseNotInt64:
    /// failure is reported as LogicalNot and the result is Unassigned.
    /// </summary>
    [return: Variant]
    private static object LogicalNot([In, Variant] object value)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(!Elrevia.Vcl.Variants.@VariantHelper.AsBoolean(value));
        }
        catch (Exception ex)
        {
            Exception error;
            error = ex;
            Elrevia.Delphi.Units.System.CurrentException = error;
            Elrevia.Vcl.Variants.@VariantHelper.@UnhandledOperationException(error, "LogicalNot", value);
            result = Elrevia.Vcl.Variants.@VariantHelper.@Unassigned();
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Complements all 64 bits: ~5 is -6 and ~0 is -1. A value AsInt64 cannot read goes to
    /// LogicalNot, so an operand that converts only to boolean is logically negated instead.
    /// </summary>
    [return: Variant]
    private static object BitwiseNotInt64([In, Variant] object value)
    {
        object result;
        try
        {
            result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(~Elrevia.Vcl.Variants.@VariantHelper.AsInt64(value));
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            result = Elrevia.Vcl.Variants.@VariantHelper.LogicalNot(value);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Picks the width of the complement from varType so the result keeps the operand's size. Code
    /// 2 reads the value as Int16, code 3 as Int32 and code 16 as Byte, and any other code goes to
    /// BitwiseNotInt64.
    /// </summary>
    [return: Variant]
    private static object BitwiseNot([In, Variant] object value, int varType)
    {
        object result;
        try
        {
            switch (varType)
            {
                case 2:
                {
                    // The ~ operator works on the int the short is promoted to. The cast back is
                    // exact because the complement of any short lies in the short range, for
                    // example ~5 is -6.
                    result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit((short) ~Elrevia.Vcl.Variants.@VariantHelper.AsInt16(value));
                }
                    break;
                case 3:
                {
                    result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit(~Elrevia.Vcl.Variants.@VariantHelper.AsInt32(value));
                }
                    break;
                default:
                {
                    if (varType == 16)
                    {
                        // The byte is widened to uint before ~, so 15 becomes 4294967280. The byte
                        // cast keeps the low eight bits, 240, only in an unchecked context. In a
                        // checked one it throws, and the catch falls to BitwiseNotInt64.
                        result = Elrevia.Vcl.Variants.@VariantHelper.op_Implicit((byte) ~(uint) Elrevia.Vcl.Variants.@VariantHelper.AsByte(value));
                    }
                    else
                    {
                        result = Elrevia.Vcl.Variants.@VariantHelper.BitwiseNotInt64(value);
                    }
                }
                    break;
            }
        }
        catch (Exception ex)
        {
            object error;
            error = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex);
            Elrevia.Delphi.Units.System.CurrentException = error;
            // BitwiseNotInt64 handles its own failures. When the default branch already called it,
            // this runs it a second time only if it let an exception out.
            result = Elrevia.Vcl.Variants.@VariantHelper.BitwiseNotInt64(value);
            Elrevia.Delphi.Units.System.CurrentException = null;
        }
        return result;
    }
    
    /// <summary>
    /// Double arithmetic signals overflow and invalid operations with infinities and NaN rather
    /// than exceptions. This turns both into OverflowException so callers' catch blocks treat them
    /// like checked integer overflow. Finite values, including zero, are returned unchanged.
    /// </summary>
    private static double CheckFinite(double value)
    {
        if (double.IsNaN(value) || double.IsInfinity(value))
            throw new System.OverflowException();
        return value;
    }
}

}
