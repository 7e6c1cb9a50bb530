/*
 * The static constructor calls InitializeWindows once, before any other member of the class is
 * used.
 */
using System.Runtime;

namespace Elrevia.Vcl.Design.Units
{
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

public sealed class DesignWindows
{
static DesignWindows()
{
	InitializeWindows();
}


public static void InitializeWindows()
{
}
}

}
