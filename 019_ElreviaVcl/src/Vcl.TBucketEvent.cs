/*
 * AContinue is an out parameter, so every handler must assign it before returning.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Contnrs")]
	public delegate void TBucketEvent(object AItem, object AData, out bool AContinue);
}
