/*
 * Integer codes for modifiers and declaration kinds across the supported languages, held as
 * constants on one interface. Negative codes are written as 0 minus a number, so 0-17 is -17.
 * Several names share a value, so a switch can use only one of them as a case label, and a stored
 * code cannot tell which name set it.
 */
using System;
//<if group="vdotnet">
//</if>
using com.ms.vjsharp.cor;
//<if group="vjcpp">
//</if>
//<if group="vgenjava">
using com.elrevia.tg.sci.enums;
//</if>
namespace com.elrevia.tg.sci {
[JavaInterface]
public interface SciProperty {
    /// <summary>
    /// PUBLIC is 0, which is also the default value of an int, so an unset int field reads as
    /// PUBLIC.
    /// </summary>
    public const int PUBLIC = 0;
    public const int PUBLISHED = 6;
    public const int PRIVATE = 1;
    public const int PROTECTED = 2;
    /// <summary>
    /// PACKAGE_LOCAL is -17; INTERFACE and MUTABLE are both -1.
    /// </summary>
    public const int PACKAGE_LOCAL = 0-17;
    public const int STATIC = 7;
    public const int FINAL = 8;
    public const int ABSTRACT = 9;
    public const int INTERFACE = 0-1;
    public const int CONSTRUCTOR = 0-18;
    public const int DESTRUCTOR = 0-19;
    public const int VIRTUAL = 10;
    public const int INLINE = 0-20;
    public const int PURE = 37;
    public const int NATIVE = 0-22;
    public const int TRANSIENT = 0-23;
    public const int VOLATILE = 17;
    public const int SYNCHRONIZED = 0-24;
    public const int COMPILED = 0-25;
    public const int CONST = 11;
    public const int TEMPLATE = 0-2;
    public const int EXCEPTION = 0-3;
    public const int VALUETYPE = 0-4;
    public const int ENUM = 0-5;
    public const int UNION = 0-6;
    /// <summary>
    /// Obsolete with error false, so using it compiles with a warning only; READ_ONLY is a separate
    /// code, 14.
    /// </summary>
    [Obsolete(null, false)]
    public const int IDL_READ_ONLY = 0-26;
    public const int TRUNCATABLE = 0-27;
    public const int CUSTOM = 0-28;
    public const int ONEWAY = 0-29;
    public const int PROPERTY_GET = 0-7;
    public const int PROPERTY_SET = 0-8;
    public const int PROPERTY_LET = 0-9;
    public const int EVENT = 0-10;
    public const int DELEGATE = 0-11;
    public const int READ_ONLY = 14;
    public const int OVERRIDE = 12;
    public const int EXPLICIT = 19;
    public const int IMPLICIT = 20;
    public const int INTERNAL = 3;
    public const int OPERATOR = 21;
    /// <summary>
    /// FRIEND and INTERNAL are both 3; PROTECTED_FRIEND and PROTECTED_INTERNAL are both 4.
    /// </summary>
    public const int FRIEND = 3;
    public const int PROCEDURE = 27;
    public const int PROPERTY = 0-13;
    public const int NEW = 13;
    public const int EXTERN = 22;
    public const int PROTECTED_INTERNAL = 4;
    /// <summary>
    /// INDEXER shares -13 with PROPERTY, and INDEXER_GET and INDEXER_SET equal PROPERTY_GET (-7)
    /// and PROPERTY_SET (-8).
    /// </summary>
    public const int INDEXER = 0-13;
    /// <summary>
    /// SEALED, NOTINHERITABLE and NOTOVERRIDABLE share 8 with FINAL; MUSTINHERIT and MUSTOVERRIDE
    /// share 9 with ABSTRACT; OVERRIDABLE shares 10 with VIRTUAL.
    /// </summary>
    public const int SEALED = 8;
    public const int SHADOWS = 13;
    public const int MUSTINHERIT = 9;
    public const int NOTINHERITABLE = 8;
    public const int OVERRIDABLE = 10;
    public const int NOTOVERRIDABLE = 8;
    public const int MUSTOVERRIDE = 9;
    /// <summary>
    /// OVERRIDES shares 12 with OVERRIDE, SHADOWS shares 13 with NEW, and SHARED shares 7 with
    /// STATIC.
    /// </summary>
    public const int OVERRIDES = 12;
    public const int OVERLOADS = 23;
    public const int DEFAULT = 5;
    public const int WRITEONLY = 24;
    public const int SHARED = 7;
    public const int STRUCT = 0-14;
    public const int PROTECTED_FRIEND = 4;
    public const int FORM = 0-30;
    public const int MODULE = 0-31;
    public const int TYPEDEF = 0-32;
    public const int PARAMETER_IN = 39;
    public const int PARAMETER_OUT = 40;
    public const int PARAMETER_INOUT = 41;
    public const int PARAMETER_BYREF = 42;
    public const int PARAMETER_BYVALUE = 43;
    public const int PARAMETER_OPTIONAL = 44;
    public const int PARAMETER_CONST = 46;
    public const int UNNAMED = 0-33;
    public const int FROM_MACRO = 0-34;
    public const int PARAMETER_PARAMS = 45;
    public const int EVENT_ADD = 0-15;
    public const int EVENT_REMOVE = 0-16;
    public const int INDEXER_SET = 0-8;
    public const int INDEXER_GET = 0-7;
    public const int UNSAFE = 18;
    public const int STANDALONE = 0-35;
    public const int DEFAULT_CONSTRUCTOR = 47;
    public const int PROPERTY_DEFAULT = 25;
    public const int CLASS_HELPER = 33;
    public const int CLASS_REFERENCE = 34;
    public const int RESOURCE_STRING = 36;
    /// <summary>
    /// ASSEMBLER is -2005, well apart from the other negative codes, which run from -1 to -35.
    /// </summary>
    public const int ASSEMBLER = 0-2005;
    public const int FIXED = 16;
    public const int MUTABLE = 0-1;
    public const int ANONYMOUS = 38;
}
}
