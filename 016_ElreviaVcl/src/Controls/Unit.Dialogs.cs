using System;
namespace Elrevia.Vcl.Controls
{
    public partial class Unit
    {
        
        // The unit's start (dft, in Unit.cs, left out) sets it from the Windows major version;
        // until that is built it is taken from the same version here, so the dialogs read
        // their Explorer-style answers.
        public static bool NewStyleControls = Environment.OSVersion.Version.Major >= 4;
    }
}
