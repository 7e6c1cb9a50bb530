using System;

namespace ZaldeTix.Units
{
    /// <summary>
    /// The DBXCommonTable unit, which each of its classes starts first. It has no state of its own
    /// and stands on the DBXCommon unit.
    /// </summary>
    public sealed class DBXCommonTable
    {
        static DBXCommonTable()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
        }
    }
}
