using Elrevia.Delphi;

namespace Elrevia.Vcl.Contnrs
{
    /// <summary>
    /// The Contnrs unit. Its classes, and the units that use it, run this class's constructor
    /// before their first use; the unit keeps no state of its own.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Contnrs")]
    public class Unit
    {
    }
}
