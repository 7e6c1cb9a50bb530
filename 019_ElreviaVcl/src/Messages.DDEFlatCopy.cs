/*
 * Defines, for three message classes, a nested type that records which message type it stands for
 * and its parent-level object, and can build instances of that message. Each nested type's static
 * constructor stores one instance of itself in a static field, then forces the outer message
 * class's static constructor to run.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl {
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Messages")]
	public partial class TWMDDE_Initiate : TWMDDEMessage {
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class eo : TWMDDEMessage.ek {
		
		/// <summary>
		/// Binds this object to the TWMDDE_Initiate type and links it to the parent's aho object.
		/// </summary>
		public eo () { FInstanceTypeHandle = typeof(TWMDDE_Initiate).TypeHandle; FClassParent = TWMDDEMessage.ek.aho; }
		
		/// <summary>
		/// RunClassConstructor makes TWMDDE_Initiate's own static setup run right after ahs is
		/// assigned.
		/// </summary>
		static eo () { ahs = new TWMDDE_Initiate.eo(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMDDE_Initiate).TypeHandle); }
		
		public virtual object __n44d8890f883820620ec58307() { var __result = new TWMDDE_Initiate(); return __result; }
		/// <summary>
		/// Builds a TWMDDE_Initiate from an existing TMessage, while the overload above builds one
		/// with no arguments.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307(TMessage Message) { var __result = new TWMDDE_Initiate(Message); return __result; }
		
		}
	 }
	
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Messages")]
	public partial class TWMDDEDataRequest : TWMDDEMessage {
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ep : TWMDDEMessage.ek {
		
		public ep () { FInstanceTypeHandle = typeof(TWMDDEDataRequest).TypeHandle; FClassParent = TWMDDEMessage.ek.aho; }
		
		/// <summary>
		/// Same pattern as eo, with aht holding the ep instance.
		/// </summary>
		static ep () { aht = new TWMDDEDataRequest.ep(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMDDEDataRequest).TypeHandle); }
		
		public virtual object __n44d8890f883820620ec58307() { var __result = new TWMDDEDataRequest(); return __result; }
		public virtual object __n44d8890f883820620ec58307(TMessage Message) { var __result = new TWMDDEDataRequest(Message); return __result; }
		
		}
	 }
	
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Messages")]
	public partial class TWMDevModeChange : TWMNoParams {
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class er : TWMNoParams.dn {
		
		public er () { FInstanceTypeHandle = typeof(TWMDevModeChange).TypeHandle; FClassParent = TWMNoParams.dn.agu; }
		
		static er () { ahv = new TWMDevModeChange.er(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMDevModeChange).TypeHandle); }
		
		public virtual object __n44d8890f883820620ec58307() { var __result = new TWMDevModeChange(); return __result; }
		/// <summary>
		/// Both overloads return the new TWMDevModeChange typed as object.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307(TMessage Message) { var __result = new TWMDevModeChange(Message); return __result; }
		
		}
	 }
}
