using Elrevia.Delphi;

namespace Elrevia.Vcl.Contnrs
{
    /// <summary>
    /// The Contnrs unit. Its classes, and the units that use it, run this class's constructor
    /// before their first use. The unit's fuller class, with the bucket lists' masks, is in
    /// SyncObjs/SyncObjs.cs, which waits for the Math and Variants units; it replaces this one
    /// when it builds.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Contnrs")]
    public class Unit
    {
    }
}
