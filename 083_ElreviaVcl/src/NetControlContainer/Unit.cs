using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.NetControlContainer
{
    /// <summary>
    /// The NetControlContainer unit, whose class constructor the container's forces: the units it
    /// uses (Windows, Messages, Classes, Controls, Forms) are set up first.
    /// </summary>
    public sealed class Unit
    {
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
        }
    }
}

namespace Elrevia.Vcl.NetControl
{
    /// <summary>The NetControl unit: NetActivator and NetControlContainer are set up first.</summary>
    public sealed class Unit
    {
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.NetActivator).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.NetControlContainer.Unit).TypeHandle);
        }
    }
}
