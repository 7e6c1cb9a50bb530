/*
 * Adds three more enums to the partial Dccil class. Warning codes and kibitz kinds take implicit
 * consecutive values from 0, so their declaration order is their numeric value. SymFlags is a
 * small bit set.
 */
using System;

namespace Elrevia.Delphi
{
    internal partial class Dccil
    {
        /// <summary>
        /// Members are numbered implicitly, so WARN_SYMBOL_DEPRECATED is 0 and
        /// WARN_OPTION_TRUNCATED is 50. WARN_LAST is therefore 51, the count of real codes, and
        /// WARN_INVALID_WARNING is 52. Inserting a member anywhere shifts every later value.
        /// </summary>
        internal enum WarningCode : int
	    {
		    WARN_SYMBOL_DEPRECATED ,
		    WARN_SYMBOL_LIBRARY,
		    WARN_SYMBOL_PLATFORM,
		    WARN_SYMBOL_EXPERIMENTAL,
		    WARN_UNIT_LIBRARY,
		    WARN_UNIT_PLATFORM,
		    WARN_UNIT_DEPRECATED, 
		    WARN_UNIT_EXPERIMENTAL, 
		    WARN_HRESULT_COMPAT,
		    WARN_HIDING_MEMBER, 
		    WARN_HIDDEN_VIRTUAL, 
		    WARN_GARBAGE,
		    WARN_BOUNDS_ERROR,
		    WARN_ZERO_NIL_COMPAT,
		    WARN_STRING_CONST_TRUNCED,
		    WARN_FOR_LOOP_VAR_VARPAR,
		    WARN_TYPED_CONST_VARPAR,
		    WARN_ASG_TO_TYPED_CONST,
		    WARN_CASE_LABEL_RANGE,
		    WARN_FOR_VARIABLE,
		    WARN_CONSTRUCTING_ABSTRACT,
		    WARN_COMPARISON_FALSE,
		    WARN_COMPARISON_TRUE,
		    WARN_COMPARING_SIGNED_UNSIGNED, 
		    WARN_COMBINING_SIGNED_UNSIGNED,
		    WARN_UNSUPPORTED_CONSTRUCT,
		    WARN_FILE_OPEN,
		    WARN_FILE_OPEN_UNITSRC,
		    WARN_BAD_GLOBAL_SYMBOL,
		    WARN_DUPLICATE_CTOR_DTOR, 
		    WARN_INVALID_DIRECTIVE, 
		    WARN_PACKAGE_NO_LINK, 
		    WARN_PACKAGED_THREADVAR, 
		    WARN_IMPLICIT_IMPORT, 
		    WARN_HPPEMIT_IGNORED,
		    WARN_NO_RETVAL,
		    WARN_USE_BEFORE_DEF,
		    WARN_FOR_LOOP_VAR_UNDEF,
		    WARN_UNIT_NAME_MISMATCH, 
		    WARN_NO_CFG_FILE_FOUND, 
		    WARN_MESSAGE_DIRECTIVE, 
		    WARN_IMPLICIT_VARIANTS, 
		    WARN_UNICODE_TO_LOCALE,
		    WARN_LOCALE_TO_UNICODE,
		    WARN_IMAGEBASE_MULTIPLE, 
		    WARN_SUSPICIOUS_TYPECAST, 
		    WARN_PRIVATE_PROPACCESSOR, 
		    WARN_UNSAFE_TYPE, 
		    WARN_UNSAFE_CODE,
		    WARN_UNSAFE_CAST,
		    WARN_OPTION_TRUNCATED,

		    WARN_LAST,
		    WARN_INVALID_WARNING
	    };



        /// <summary>
        /// KK_NONE is 0 and the rest follow on, so KK_BREAK is 14 and KibitzKinds is 15, the number
        /// of kinds before it.
        /// </summary>
        internal enum KibitzKind
        {
            KK_NONE = 0,
            KK_ERROR,
            KK_FIELD,
            KK_ARGUMENT,
            KK_STD_ARG,
            KK_TYPE,
            KK_EXPR,
            KK_STMT,
            KK_CONST_EXPR,
            KK_TOKEN,
            KK_TOKEN_CLASS,
            KK_PROC_DECL,
            KK_QUAL_NAME,
            KK_FUNC_NAME,
            KK_BREAK,

            // must be last
            KibitzKinds
        };


// same as enum TSymFlags in symtab.h        
[FlagsAttribute]
internal enum SymFlags
    {
        /// <summary>
        /// Two single-bit values, 0x1 and 0x2, under the default int base type, so they can be
        /// combined with |.
        /// </summary>
        SF_VALUE = 0x0001,
        SF_NOT_DONE_OR_FINISHED_SEE_symtab_dot_h = 0x0002  
    }
    }
}
