/*
 * Gives TWMDDE_Initiate a nested class en holding TWMDDE_Initiate's type handle and a parent link.
 * Its static constructor keeps one en in ags and then runs TWMDDE_Initiate's static constructor,
 * and its two methods return new TWMDDE_Initiate objects, empty or from a TMessage.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
	#region Typen
	#endregion

	#region Klasse TWMDDE_Initiate

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMDDE_Initiate : TWMDDEMessage
	{
		#region Verschachtelte KlassenTypen

		[CLSCompliant(false), ComVisible(false)]
		public new partial class en : TWMDDEMessage.ej
		{
			#region Konstruktoren und Destruktoren
			public en()
			{
				this.FInstanceTypeHandle = typeof(TWMDDE_Initiate).TypeHandle;
				this.FClassParent = TWMDDEMessage.ej.ago;
			}

			static en()
			{
				ags = new TWMDDE_Initiate.en();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMDDE_Initiate).TypeHandle);
			}
			#endregion
			#region Methoden
			public new virtual object __n44d8890f883820620ec58307()
			{
				object result = new TWMDDE_Initiate();
				return result;

			}

			public new virtual object __n44d8890f883820620ec58307(TMessage Message)
			{
				// The result is returned as object, so the caller must cast it to TWMDDE_Initiate
				// to use it.
				object result = new TWMDDE_Initiate(Message);
				return result;

			}

			#endregion
		}
		#endregion
	}
	#endregion
}
