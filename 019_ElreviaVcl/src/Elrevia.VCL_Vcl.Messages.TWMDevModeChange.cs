/*
 * The nested class eq stores TWMDevModeChange's type handle and a parent link. Its static
 * constructor keeps one eq in agv and then runs TWMDevModeChange's static constructor, and its two
 * methods return new TWMDevModeChange objects, empty or from a TMessage.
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

	#region Klasse TWMDevModeChange

	/// <summary>
	/// Klasse TWMDevModeChange -
	/// Kapselt die Nachricht WM_DEVMODECHANGE .
	/// </summary>
	[TUnitName("Elrevia.Vcl.Messages")]
	public partial class TWMDevModeChange : TWMNoParams
	{
		#region Verschachtelte KlassenTypen

		[CLSCompliant(false), ComVisible(false)]
		public new partial class eq : TWMNoParams.dm
		{
			#region Konstruktoren und Destruktoren
			public eq()
			{
				this.FInstanceTypeHandle = typeof(TWMDevModeChange).TypeHandle;
				this.FClassParent = TWMNoParams.dm.afu;
			}

			static eq()
			{
				agv = new TWMDevModeChange.eq();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMDevModeChange).TypeHandle);
			}
			#endregion
			#region Methoden
			public new virtual object __n44d8890f883820620ec58307()
			{
				object result = new TWMDevModeChange();
				return result;

			}

			/// <summary>
			/// Because this method is declared new, a call through a TWMNoParams.dm reference
			/// reaches the hidden base method instead of this one.
			/// </summary>
			public new virtual object __n44d8890f883820620ec58307(TMessage Message)
			{
				object result = new TWMDevModeChange(Message);
				return result;

			}

			#endregion
		}
		#endregion
	}
	#endregion
}
