/*
 * Like TBucketEvent with an extra AInfo argument; handlers must still assign AContinue.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Contnrs")]
	public delegate void TBucketProc(object AInfo, object AItem, object AData, out bool AContinue);
}
