/*
 * Byte enum with declaration-order values: cnAdded 0, cnExtracting 1, cnDeleting 2.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Classes")]
	public enum TCollectionNotification : byte {
		cnAdded,
		cnExtracting,
		cnDeleting
	}
}
