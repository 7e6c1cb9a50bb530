using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using static Elrevia.Vcl.Units.Windows;
namespace Elrevia.Vcl
{
	internal class fm : TWinControl
	{
		[MessageMethod(45089)]
		public virtual void CMRelease(ref object Message)
		{
			// Frees this control when the bound message arrives, so it must not be used after this
			// handler returns.
			Free();
			return;
		}


		
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// Overwrites whatever style the base call set with just popup and visible, so the
			// window appears as soon as it is created.
			Params.Style = (uint) unchecked(((int) WS_POPUP)|((int) WS_VISIBLE));
			// Makes the window held in FFormHandle the popup's owner.
			Params.WndParent = FFormHandle;
			return;
		}

		static fm()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
			return;
		}

		public fm(Component AOwner) : base(AOwner)
		{
		}
		
		[ComVisible(false), CLSCompliant(false)]
		public class tr : TWinControl.mg
		{
			public tr()
			{
				FInstanceTypeHandle = typeof(fm).TypeHandle;
				FClassParent = mg.atk;
				return;
			}
			
			static tr()
			{
				// Stores an instance in bam before fm's static initialization is forced to run.
				bam = new tr();
				RuntimeHelpers.RunClassConstructor(typeof(fm).TypeHandle);
				return;
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				// Creates an fm with the given owner, the type whose handle the constructor
				// records.
				return new fm(AOwner);
			}
		}
	}
}
