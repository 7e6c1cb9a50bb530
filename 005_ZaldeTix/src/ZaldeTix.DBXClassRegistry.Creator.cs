using System;
using Elrevia.Delphi;

namespace ZaldeTix
{
    public partial class TClassRegistryItem
    {
        /// <summary>The class an entry makes (RegisterClass), or the registry class that makes it (RegisterRegistryClass).</summary>
        internal ClassReference FObjectClass;
        internal TClassRegistryObject.ah FRegistryClass;
    }

    /// <summary>
    /// What CreateInstance copies from a registry entry under the lock, so the object is made
    /// after the lock is let go: the class reference the entry was registered with, else the type
    /// found in its assembly by name.
    /// </summary>
    [TUnitName("ZaldeTix.DBXClassRegistry")]
    internal struct TInstanceCreator
    {
        internal string FClassName;
        internal ClassReference FObjectClass;
        internal TClassRegistryObject.ah FRegistryClass;
        internal Type FClassType;

        internal object CreateInstance()
        {
            Type InstanceType = FClassType;
            if (FRegistryClass != null) InstanceType = FRegistryClass.InstanceType();
            else if (FObjectClass != null) InstanceType = FObjectClass.InstanceType();
            if (InstanceType == null)
                throw new EClassRegistryError(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), ZaldeTix.Units.DBXCommonResStrs.SInvalidClassName), new object[] { FClassName }));
            return Activator.CreateInstance(InstanceType, true);
        }
    }
}
