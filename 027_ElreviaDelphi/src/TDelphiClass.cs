using System.Runtime.CompilerServices;

namespace Elrevia.Delphi;

/// <summary>
/// The class reference under the name another version's translator gives it: the nested
/// __Delphi__Constructors__ classes (080) derive from it, set FInstanceTypeHandle and keep their
/// one instance in ClassInstance.
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
public class TDelphiClass : ClassReference
{
    protected static ClassReference ClassInstance;
}
