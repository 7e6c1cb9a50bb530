/*
 * Declares enumerations for attribute targets, comment styles, array node forms and array range
 * separators.
 */
using System;

namespace Elrevia.Delphi
{
    public enum AttributeKind
    {
        None,
        Assembly,
        Field,
        Method,
        Module,
        Param,
        Property,
        Type,
        Event,
        Return
    }

    public enum CommentStyle
    {
        Cpp,
        DocComment,
        Squiggly,
        ParenStar,
        None
    }

    public enum ArrayNodeType
    {
        Open,
        Const,
        String,
        Index
    }

    public enum ArrayRangeType
    {
        Of,
        Comma
    }
}
