/*
 * Holds twelve public resource key constants, each tagged with TResourceKeyString, naming messages
 * for failures in type matching, precision, scale, unicode support, constraints, view definitions,
 * column names and auto-increment. Each value follows one pattern: the namespace, the class name,
 * a colon, then the constant's own name.
 */
using Elrevia.Delphi;

namespace ZaldeTix.Units
{
    using System.Data.Common;
    using System.Data.SqlTypes;
    using System.Data.SqlClient;

    public sealed class DBXMetaDataWriter
    {
        /// <summary>
        /// The text after the colon repeats the constant's name. If one side is renamed without the
        /// other, the two no longer match.
        /// </summary>
        [TResourceKeyString]
        public const string SCannotBeUsedForAutoIncrement = "ZaldeTix.DBXMetaDataWriter:SCannotBeUsedForAutoIncrement";

        [TResourceKeyString]
        public const string SUnknownColumnName = "ZaldeTix.DBXMetaDataWriter:SUnknownColumnName";

        [TResourceKeyString]
        public const string SCannotHoldUnicodeChars = "ZaldeTix.DBXMetaDataWriter:SCannotHoldUnicodeChars";

        [TResourceKeyString]
        public const string SCannotHoldWantedPrecision = "ZaldeTix.DBXMetaDataWriter:SCannotHoldWantedPrecision";

        [TResourceKeyString]
        public const string SCannotRecreateConstraint = "ZaldeTix.DBXMetaDataWriter:SCannotRecreateConstraint";

        /// <summary>
        /// STypeNotFound and STypeNameNotFound below are separate keys with distinct values, so
        /// callers must pick the one they mean.
        /// </summary>
        [TResourceKeyString]
        public const string SNoSignedTypeFound = "ZaldeTix.DBXMetaDataWriter:SNoSignedTypeFound";

        [TResourceKeyString]
        public const string STypeNotFound = "ZaldeTix.DBXMetaDataWriter:STypeNotFound";

        [TResourceKeyString]
        public const string SNoBlobTypeFound = "ZaldeTix.DBXMetaDataWriter:SNoBlobTypeFound";

        [TResourceKeyString]
        public const string SWrongViewDefinition = "ZaldeTix.DBXMetaDataWriter:SWrongViewDefinition";

        [TResourceKeyString]
        public const string SNoTypeWithEnoughPrecision = "ZaldeTix.DBXMetaDataWriter:SNoTypeWithEnoughPrecision";

        [TResourceKeyString]
        public const string SCannotHoldWantedScale = "ZaldeTix.DBXMetaDataWriter:SCannotHoldWantedScale";

        [TResourceKeyString]
        public const string STypeNameNotFound = "ZaldeTix.DBXMetaDataWriter:STypeNameNotFound";
    }
}
