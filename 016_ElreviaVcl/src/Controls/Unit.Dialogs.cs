using System;
namespace Elrevia.Vcl.Controls
{
    public partial class Unit
    {
        
        // The unit's start (dft, in Unit.cs) sets it from the Windows major version, so the
        // dialogs read their Explorer-style answers.
        public static bool NewStyleControls;
    }
}
