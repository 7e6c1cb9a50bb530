/*
 * Supplies TNetControl's descriptor, a subclass of the container's descriptor, so TNetControl sits
 * one step below TNetControlContainer in the descriptor parent chain. Its static constructor
 * creates the single shared Instance and then forces TNetControl's static constructor. Its three
 * overrides construct a TNetControl from an owner, from an owner plus a parent, or from one
 * control acting as both.
 */
namespace Elrevia.Vcl.NetControl
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.NetControlContainer;
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Elrevia.Vcl.NetControl.TNetControl
	/// </summary>
	public partial class TNetControl : TNetControlContainer
	{
		#region Internal Type Descriptor

		// Class
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTNetControl : Elrevia.Vcl.NetControlContainer.TNetControlContainer.MetaTNetControlContainer
		{
			public static TNetControl.MetaTNetControl Instance;
			// Constructor
			public MetaTNetControl()
			{
				FInstanceTypeHandle = typeof(TNetControl).TypeHandle;
				// Links to the container's shared descriptor. The first access to Instance
				// triggers that class's static constructor, which assigns it.
				FClassParent = Elrevia.Vcl.NetControlContainer.TNetControlContainer.MetaTNetControlContainer.Instance;
			}

			static MetaTNetControl()
			{
				Instance = new TNetControl.MetaTNetControl();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNetControl).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TNetControl(AOwner);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner, Elrevia.Vcl.Controls.TWinControl AParent)
			{
				return new TNetControl(AOwner, AParent);
			}

			public override object __n44d8890f883820620ec58307(Elrevia.Vcl.Controls.TWinControl AOwnerAndParent)
			{
				return new TNetControl(AOwnerAndParent);
			}
		}

		#endregion
	}
}
