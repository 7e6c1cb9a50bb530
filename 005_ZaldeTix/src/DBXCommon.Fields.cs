using Elrevia.Vcl.Classes;

namespace ZaldeTix
{
    // Fields of the DBXCommon unit's classes that their methods read and write and that no file
    // declared.

    public partial class TDBXProperties
    {
        /// <summary>The name=value pairs; its OnChange is the properties' own.</summary>
        internal TStrings FProperties;
        internal TNotifyEvent FOnChange;
        protected internal bool Disposed_;
        /// <summary>The connection factory whose ini files the properties were read from.</summary>
        internal object FOwner;
    }

    public partial class TDBXDelegateItem
    {
        internal TDBXProperties FProperties;
    }

    public partial class TDBXPropertiesItem
    {
        internal TDBXProperties FProperties;
    }

    public partial class TDBXDriver
    {
        /// <summary>The driver's properties from its dbxdrivers.ini section.</summary>
        internal TDBXProperties FDriverProperties;
    }

    public partial class TDBXConnection
    {
        protected internal TDBXProperties FConnectionProperties;
    }

    public partial class TDBXConnectionBuilder
    {
        /// <summary>The connection's properties as the factory hands them in, before the driver's are merged.</summary>
        internal TDBXProperties FInputConnectionProperties;
    }
}

namespace ZaldeTix
{
    public partial class TDBXError
    {
        /// <summary>An error with its DBX error code; the framework raises its errors through this one.</summary>
        public TDBXError(int ErrorCode, string ErrorMessage) : base(ErrorMessage)
        {
            FErrorCode = ErrorCode;
            FErrorMessage = ErrorMessage;
        }
    }
}

namespace ZaldeTix
{
    // The shared class reference each class-reference type keeps (its static constructor sets it).

    partial class TDSInvocationMetadata
    {
        partial class TDSInvocationMetadataMeta
        {
            public static TDSInvocationMetadataMeta rd;
        }
    }

    partial class TDBXInt32Object
    {
        partial class TDBXInt32ObjectMeta
        {
            public static TDBXInt32ObjectMeta re;
        }
    }

    partial class TDBXTokenizer
    {
        partial class TDBXTokenizerMeta
        {
            public static TDBXTokenizerMeta rf;
        }
    }

    partial class TFactoryObject
    {
        partial class TFactoryObjectMeta
        {
            public static TFactoryObjectMeta rh;
        }
    }

    partial class TBaseTransportFactoryTools
    {
        partial class TBaseTransportFactoryToolsMeta
        {
            public static TBaseTransportFactoryToolsMeta ri;
        }
    }

    partial class TBaseTransportFilterItem
    {
        partial class TBaseTransportFilterItemMeta
        {
            public static TBaseTransportFilterItemMeta rj;
        }
    }

    partial class TBaseFilterProperties
    {
        partial class TBaseFilterPropertiesMeta
        {
            public static TBaseFilterPropertiesMeta rk;
        }
    }

    partial class TDBXStringStore
    {
        partial class TDBXStringStoreMeta
        {
            public static TDBXStringStoreMeta rl;
        }
    }

    partial class TDBXStringComparer
    {
        partial class TDBXStringComparerMeta
        {
            public static TDBXStringComparerMeta rm;
        }
    }

    partial class TDBXObjectStore
    {
        partial class TDBXObjectStoreMeta
        {
            public static TDBXObjectStoreMeta rn;
        }
    }

    partial class TDBXProperties
    {
        partial class TDBXPropertiesMeta
        {
            public static TDBXPropertiesMeta rx;
        }
    }

    partial class TDBXFilterProps
    {
        partial class TDBXFilterPropsMeta
        {
            public static TDBXFilterPropsMeta adv;
        }
    }
}

namespace ZaldeTix
{
    public partial class TDBXObjectStore
    {
        protected internal bool Disposed_;
    }

    public abstract partial class TDBXDriverLoader
    {
        /// <summary>The driver this loader makes for DriverDef, or null when it makes none, so the next loader is asked.</summary>
        public abstract TDBXDriver Load(TDBXDriverDef DriverDef);
    }

    public partial class TDBXDriver
    {
        partial class MetaClass
        {
            /// <summary>A driver of this class for DriverDef (its constructor that takes one).</summary>
            public TDBXDriver Create(TDBXDriverDef DriverDef)
            {
                return (TDBXDriver)__n44d8890f883820620ec58307(DriverDef);
            }

            public virtual object __n44d8890f883820620ec58307(TDBXDriverDef DriverDef)
            {
                return System.Activator.CreateInstance(InstanceType(), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { DriverDef }, null);
            }
        }

        /// <summary>The name the drivers' units give this class reference.</summary>
        public class __n0f6cf03f8611a672d5555a24 : MetaClass
        {
        }
    }
}
