/*
 * Pairs of enums: each internal element enum numbers its members from 0, and the matching public
 * flag enum gives each member the value 1 shifted left by that number, so a set of elements
 * becomes one mask.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	internal enum ComponentStateElement : ushort {
		csLoading,
		csReading,
		csWriting,
		csDestroying,
		csDesigning,
		csAncestor,
		csUpdating,
		csFixups,
		csFreeNotification,
		csInline,
		csDesignInstance,
		csNotificationSent
	}

	/// <summary>
	/// Twelve flags fill bits 0 to 11 of a ushort; csLoading combined with csDesigning is 17.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes"), TSetElementType(typeof(ComponentStateElement)), System.Serializable, System.Flags]
	public enum TComponentState : ushort {
		csLoading = 1,
		csReading = 2,
		csWriting = 4,
		csDestroying = 8,
		csDesigning = 16,
		csAncestor = 32,
		csUpdating = 64,
		csFixups = 128,
		csFreeNotification = 256,
		csInline = 512,
		csDesignInstance = 1024,
		csNotificationSent = 2048
	}

	internal enum ComponentStyleElement : byte {
		csInheritable,
		csCheckPropAvail,
		csSubComponent,
		csTransient
	}

	/// <summary>
	/// Four flags in a byte; all of them set gives 15.
	/// </summary>
	[TSetElementType(typeof(ComponentStyleElement)), TUnitName("Elrevia.Vcl.Classes"), System.Serializable, System.Flags]
	public enum TComponentStyle : byte {
		csInheritable = 1,
		csCheckPropAvail = 2,
		csSubComponent = 4,
		csTransient = 8
	}
}
