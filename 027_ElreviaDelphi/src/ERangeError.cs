using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Delphi;

/// <summary>
/// Exception raised for an index or value outside its range (the System unit's range check).
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
public class ERangeError : Exception
{
    static ERangeError()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Units.System).TypeHandle);
    }

    public ERangeError()
    {
    }

    public ERangeError(string message) : base(message)
    {
    }
}
