// Class references of the ADO.NET provider's classes, under the names their units give them (a
// class method takes one as Self). Each holds the type it stands for; Instance is the one a
// caller hands in as Self.
using Elrevia.Delphi;

namespace ZaldeTix
{
    // ZaldeTix.TDBXProxyValueTypeList MetaTDBXProxyValueTypeList AdoDbxClientProvider.cs
    partial class TDBXProxyValueTypeList
    {
        public partial class MetaTDBXProxyValueTypeList : ClassReference
        {
            public static readonly MetaTDBXProxyValueTypeList Instance = new MetaTDBXProxyValueTypeList();

            public MetaTDBXProxyValueTypeList()
            {
                FInstanceTypeHandle = typeof(TDBXProxyValueTypeList).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXProxyValueType MetaTDBXProxyValueType AdoDbxClientProvider.cs
    abstract partial class TDBXProxyValueType
    {
        public partial class MetaTDBXProxyValueType : ClassReference
        {
            public static readonly MetaTDBXProxyValueType Instance = new MetaTDBXProxyValueType();

            public MetaTDBXProxyValueType()
            {
                FInstanceTypeHandle = typeof(TDBXProxyValueType).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXProxyPendingValue MetaTDBXProxyPendingValue AdoDbxClientProvider.cs
    partial class TDBXProxyPendingValue
    {
        public partial class MetaTDBXProxyPendingValue : ClassReference
        {
            public static readonly MetaTDBXProxyPendingValue Instance = new MetaTDBXProxyPendingValue();

            public MetaTDBXProxyPendingValue()
            {
                FInstanceTypeHandle = typeof(TDBXProxyPendingValue).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXProxyCommand MetaTDBXProxyCommand ZaldeTix.AdoDbxClient.cs
    partial class TDBXProxyCommand
    {
        public partial class MetaTDBXProxyCommand : ClassReference
        {
            public static readonly MetaTDBXProxyCommand Instance = new MetaTDBXProxyCommand();

            public MetaTDBXProxyCommand()
            {
                FInstanceTypeHandle = typeof(TDBXProxyCommand).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXProxyParameterList MetaTDBXProxyParameterList ZaldeTix.AdoDbxClient.cs
    partial class TDBXProxyParameterList
    {
        public partial class MetaTDBXProxyParameterList : ClassReference
        {
            public static readonly MetaTDBXProxyParameterList Instance = new MetaTDBXProxyParameterList();

            public MetaTDBXProxyParameterList()
            {
                FInstanceTypeHandle = typeof(TDBXProxyParameterList).TypeHandle;
            }
        }
    }

    // ZaldeTix.TDBXProxyExecutableCommand _TypeRef_TDBXProxyExecutableCommand ZaldeTix.Win64.implementation.cs
    partial class TDBXProxyExecutableCommand
    {
        public partial class _TypeRef_TDBXProxyExecutableCommand : ClassReference
        {
            public static readonly _TypeRef_TDBXProxyExecutableCommand Instance = new _TypeRef_TDBXProxyExecutableCommand();

            public _TypeRef_TDBXProxyExecutableCommand()
            {
                FInstanceTypeHandle = typeof(TDBXProxyExecutableCommand).TypeHandle;
            }
        }

        // The name the command's callers give the same class reference.
        public class MetaTDBXProxyExecutableCommand : _TypeRef_TDBXProxyExecutableCommand
        {
            public static new readonly MetaTDBXProxyExecutableCommand Instance = new MetaTDBXProxyExecutableCommand();
        }
    }

    // ZaldeTix.TDBXProxyDbObjectFactory _TypeRef_TDBXProxyDbObjectFactory ZaldeTix.Win64.implementation.cs
    abstract partial class TDBXProxyDbObjectFactory
    {
        public partial class _TypeRef_TDBXProxyDbObjectFactory : ClassReference
        {
            public static readonly _TypeRef_TDBXProxyDbObjectFactory Instance = new _TypeRef_TDBXProxyDbObjectFactory();

            public _TypeRef_TDBXProxyDbObjectFactory()
            {
                FInstanceTypeHandle = typeof(TDBXProxyDbObjectFactory).TypeHandle;
            }
        }
    }

    partial class TAdoDbxProviderFactory
    {
        /// <summary>The provider factory's class reference under the name the driver parts' factories derive theirs from (092).</summary>
        public class __n06c5d0642635dd93ce277e1f : MetaTAdoDbxProviderFactory
        {
            public static readonly __n06c5d0642635dd93ce277e1f Instance = new __n06c5d0642635dd93ce277e1f();
        }
    }

    partial class TAdoDbxConnection
    {
        /// <summary>The connection's class reference, which the driver parts' connections derive theirs from (092).</summary>
        public class MetaTAdoDbxConnection : ClassReference
        {
            public static readonly MetaTAdoDbxConnection Instance = new MetaTAdoDbxConnection();

            public MetaTAdoDbxConnection()
            {
                FInstanceTypeHandle = typeof(TAdoDbxConnection).TypeHandle;
            }
        }
    }
}
