using System;
using Elrevia.Vcl;

namespace ZaldeTix
{
    /// <summary>Called with each error a connection, command or reader raises, before it is thrown.</summary>
    public delegate void TDBXErrorEvent(TDBXError DBXError);

    /// <summary>Called with each trace message; its answer says whether the default handling goes on.</summary>
    public delegate CBRType TDBXTraceEvent(TDBXTraceInfo TraceInfo);
}

namespace ZaldeTix
{
    /// <summary>Makes the command a driver gives for a command type (its factory's CreateCommand).</summary>
    public delegate TDBXCommand TDBXCreateCommandEvent(TDBXContext DbxContext, TDBXConnection Connection, TDBXCommand MorphicCommand);

    /// <summary>
    /// What a driver is loaded by: its name, the properties of its dbxdrivers.ini section and the
    /// context its errors and trace go to.
    /// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommon")]
    public class TDBXDriverDef
    {
        public TDBXContext FDBXContext;
        public string FDriverName;
        public TDBXProperties FDriverProperties;
    }
}

namespace ZaldeTix
{
    /// <summary>
    /// Lets the driver side reach what the framework keeps to itself: the ADO rows hand a written
    /// value on through it (ValueSet); the ADO.NET provider's proxy command makes its parameters
    /// through it.
    /// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommon")]
    public class TDBXDriverHelp
    {
        public static void SetPendingValue(TDBXWritableValue Value)
        {
            Value.SetPendingValue();
        }

        /// <summary>The class reference TDBXDriverHelp's class methods take as Self.</summary>
        public class MetaTDBXDriverHelp : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTDBXDriverHelp Instance = new MetaTDBXDriverHelp();

            public MetaTDBXDriverHelp()
            {
                FInstanceTypeHandle = typeof(TDBXDriverHelp).TypeHandle;
            }
        }

        /// <summary>A parameter's value made for its data type, as the parameter does when its
        /// type is set.</summary>
        public static void UpdateParameterType(MetaTDBXDriverHelp Self, TDBXParameter Parameter)
        {
            Parameter.UpdateParameterType(Parameter.DataType);
        }

        /// <summary>The value a delegating value stands for (itself when it delegates nothing).</summary>
        public static TDBXValue GetNonDelegate(TDBXValue Value)
        {
            return Value.GetNonDelegate();
        }

        public static TDBXStreamReader GetStreamReader(TDBXValue Value)
        {
            return ((TDBXWritableValue)Value).GetStreamReader();
        }

        public static void CopyRowValue(TDBXValue Value, TDBXRow Row)
        {
            ((TDBXWritableValue)Value).CopyRowValue(Row);
        }

        public static bool IsReadOnlyValueType(TDBXValueType ValueType)
        {
            return ValueType.IsReadOnlyType();
        }

        /// <summary>The bytes past those a string or bytes value holds, which a remote reader
        /// hands it.</summary>
        public static void SetOverflowBytes(TDBXWideStringValue Value, TDBXByteStreamReader OverflowBytes)
        {
            Value.SetOverflowBytes(OverflowBytes);
        }

        public static void SetOverflowBytes(TDBXAnsiStringValue Value, TDBXByteStreamReader OverflowBytes)
        {
            Value.SetOverflowBytes(OverflowBytes);
        }

        public static void SetOverflowBytes(TDBXByteArrayValue Value, TDBXStreamReader OverflowBytes)
        {
            Value.SetOverflowBytes(OverflowBytes);
        }

        /// <summary>Whether a string or bytes value still holds bytes past those it has read (its
        /// overflow reader), as an out parameter of a remote call may.</summary>
        public static bool HasOverflowBytes(TDBXValue Value)
        {
            if (Value is TDBXWideStringValue) return ((TDBXWideStringValue)Value).FOverFlowBytes != null;
            if (Value is TDBXAnsiStringValue) return ((TDBXAnsiStringValue)Value).FOverFlowBytes != null;
            if (Value is TDBXByteArrayValue) return ((TDBXByteArrayValue)Value).FOverFlowBytes != null;
            return false;
        }

        /// <summary>A context for a driver's ADO.NET provider factory.</summary>
        public static TDBXContext CreateTDBXContext()
        {
            return new TDBXContext();
        }

        /// <summary>A parameter on the command's context.</summary>
        public static TDBXParameter CreateTDBXParameter(TDBXContext DBXContext)
        {
            return new TDBXParameter(DBXContext);
        }

        /// <summary>The metadata reader a connection keeps for its metadata commands.</summary>
        public static object GetMetaDataReader(TDBXConnection Connection)
        {
            return Connection.FMetaDataReader;
        }

        public static void SetMetaDataReader(TDBXConnection Connection, object MetaDataReader)
        {
            Connection.FMetaDataReader = MetaDataReader;
        }

        /// <summary>A value type on the context, for a reader's values over the row.</summary>
        public static TDBXValueType CreateTDBXValueType(TDBXContext DBXContext, TDBXRow Row = null)
        {
            return new TDBXValueType(DBXContext);
        }

        /// <summary>A value type on the context (the dynalink reader's columns).</summary>
        public static TDBXValueType CreateTDBXValueType(TDBXContext DBXContext) => new TDBXValueType(DBXContext);
    }
}
