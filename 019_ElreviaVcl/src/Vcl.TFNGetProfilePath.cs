/*
 * pszBuffer is a writable StringBuilder buffer whose size the caller passes in cbBuffer.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate uint TFNGetProfilePath(string pszUsername, System.Text.StringBuilder pszBuffer, uint cbBuffer);
}
