namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// The CollPanel unit's class, which the collapse panel and its header start and RegSamples
    /// names; no file held it. Its start runs the units the collapse panel's file uses, as the
    /// other sample units' starts do.
    /// </summary>
    public sealed class CollPanel
    {
        public static void InitializeUnit()
        {
        }

        static CollPanel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            InitializeUnit();
        }
    }
}
