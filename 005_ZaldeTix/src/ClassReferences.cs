// Class references of the data framework's classes, under the names their units give them (a
// class method takes one as Self). Each holds the type it stands for.
using System;
using Elrevia.Delphi;

namespace ZaldeTix
{
    // ZaldeTix.TClassRegistry ad TClassRegistry.cs
    public partial class TClassRegistry
    {
        public class ad : ClassReference
        {
            public ad()
            {
                FInstanceTypeHandle = typeof(TClassRegistry).TypeHandle;
            }
        }
    }

    // ZaldeTix.TClassRegistryItem ae TClassRegistryItem.cs
    public partial class TClassRegistryItem
    {
        public class ae : ClassReference
        {
            public ae()
            {
                FInstanceTypeHandle = typeof(TClassRegistryItem).TypeHandle;
            }
        }
    }

    // ZaldeTix.TClassRegistryObject ah TClassRegistryObject.cs
    public partial class TClassRegistryObject
    {
        public class ah : ClassReference
        {
            public ah()
            {
                FInstanceTypeHandle = typeof(TClassRegistryObject).TypeHandle;
            }
        }
    }

    // ZaldeTix.TClassRegistryPackageItem af TClassRegistryPackageItem.cs
    public partial class TClassRegistryPackageItem
    {
        public class af : ClassReference
        {
            public af()
            {
                FInstanceTypeHandle = typeof(TClassRegistryPackageItem).TypeHandle;
            }
        }
    }
}
