/*
 * Gives TWMDDEDataRequest a nested class eo whose instances hold TWMDDEDataRequest's type handle
 * and a parent link, and whose two methods return new TWMDDEDataRequest objects, either empty or
 * built from a TMessage.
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

	#region Klasse TWMDDEDataRequest

	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMDDEDataRequest : TWMDDEMessage
	{
		#region Verschachtelte KlassenTypen

		[CLSCompliant(false), ComVisible(false)]
		public new partial class eo : TWMDDEMessage.ej
		{
			#region Konstruktoren und Destruktoren
			public eo()
			{
				this.FInstanceTypeHandle = typeof(TWMDDEDataRequest).TypeHandle;
				this.FClassParent = TWMDDEMessage.ej.ago;
			}

			static eo()
			{
				agt = new TWMDDEDataRequest.eo();
				// Comes after agt is set, so agt is already assigned if TWMDDEDataRequest's static
				// constructor reads it; if that constructor has already run, this call does
				// nothing.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMDDEDataRequest).TypeHandle);
			}
			#endregion
			#region Methoden
			public new virtual object __n44d8890f883820620ec58307()
			{
				object result = new TWMDDEDataRequest();
				return result;

			}

			public new virtual object __n44d8890f883820620ec58307(TMessage Message)
			{
				object result = new TWMDDEDataRequest(Message);
				return result;

			}

			#endregion
		}
		#endregion
	}
	#endregion
}
