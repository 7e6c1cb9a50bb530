/*
 * Declares descriptors for TWndProcHook and TNetControlContainer, and both follow one pattern.
 * Each records its type handle, builds a single shared Instance in a static constructor and then
 * forces the described class's static constructor. The TWndProcHook descriptor creates instances
 * with no arguments. The container descriptor inherits from the TWinControl descriptor, links to a
 * parent descriptor and overrides the owner-only factory. It also adds virtual owner-plus-parent
 * and owner-and-parent overloads, which subclass descriptors override.
 */
namespace Elrevia.Vcl.NetControlContainer
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Messages;
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Elrevia.Vcl.NetControlContainer.TWndProcHook
	/// </summary>
	public partial class TWndProcHook : IDisposable
	{
		#region Internal Type Descriptor

		// Class
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTWndProcHook : Elrevia.Delphi.ClassReference
		{
			public static TWndProcHook.MetaTWndProcHook Instance;
			// Constructor
			public MetaTWndProcHook()
			{
				FInstanceTypeHandle = typeof(TWndProcHook).TypeHandle;
			}

			static MetaTWndProcHook()
			{
				Instance = new TWndProcHook.MetaTWndProcHook();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWndProcHook).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307()
			{
				return new TWndProcHook();
			}
		}

		#endregion
	}

	/// <summary>
	/// Elrevia.Vcl.NetControlContainer.TNetControlContainer
	/// </summary>
	public partial class TNetControlContainer : TWinControl
	{
		#region Internal Type Descriptor

		// Class
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTNetControlContainer : Elrevia.Vcl.Controls.TWinControl.ga
		{
			public static TNetControlContainer.MetaTNetControlContainer Instance;
			// Constructor
			public MetaTNetControlContainer()
			{
				FInstanceTypeHandle = typeof(TNetControlContainer).TypeHandle;
				// Sets the parent link to a descriptor held in the base descriptor class. Subclass
				// descriptors then point at this class's Instance, forming the chain.
				FClassParent = Elrevia.Vcl.Controls.TWinControl.ga.cla;
			}

			static MetaTNetControlContainer()
			{
				Instance = new TNetControlContainer.MetaTNetControlContainer();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNetControlContainer).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TNetControlContainer(AOwner);
			}

			/// <summary>
			/// Virtual rather than override: this overload starts here, and MetaTNetControl
			/// overrides it to build a TNetControl instead.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner, Elrevia.Vcl.Controls.TWinControl AParent)
			{
				return new TNetControlContainer(AOwner, AParent);
			}

			public virtual object __n44d8890f883820620ec58307(Elrevia.Vcl.Controls.TWinControl AOwnerAndParent)
			{
				return new TNetControlContainer(AOwnerAndParent);
			}
		}

		#endregion
	}
}
