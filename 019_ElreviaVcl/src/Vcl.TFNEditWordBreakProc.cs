/*
 * lpch arrives as a default-marshaled string, followed by three int arguments.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate int TFNEditWordBreakProc(string lpch, int ichCurrent, int cch, int code);
}
