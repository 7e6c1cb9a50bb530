/*
 * Bit flags describing how a property behaves. Each value is a separate bit, so flags can be
 * combined; for example, ReadOnly | Hidden = 0x14.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Inspector
{
	[FlagsAttribute]
    public enum PropertyAttributes
    {
        ValueList               = 0x0001,
        ExtendedEditor          = 0x0002,
        ReadOnly                = 0x0004,
        Revertable              = 0x0008,
        Hidden                  = 0x0010,
        ExclusiveValues         = 0x0020
    }
}
