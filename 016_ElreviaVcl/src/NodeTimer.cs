/*
 * A timer component that stores one tree node, with a nested factory that builds it for a given
 * owner. Loading the factory forces the timer's static constructor, which runs the ComCtrls unit's
 * class constructor first, so that unit is set up before any timer is created.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
	internal class NodeTimer : TTimer
	{
		[System.CLSCompliant(false), ComVisible(false)]
		public class NodeTimerFactory : TTimer.nh
		{
			static NodeTimerFactory()
			{
				bdh = new Elrevia.Vcl.NodeTimer.NodeTimerFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.NodeTimer).TypeHandle);
			}
			public NodeTimerFactory() : base()
			{
				// Records NodeTimer as the type this factory produces.
				this.FInstanceTypeHandle = typeof(Elrevia.Vcl.NodeTimer).TypeHandle;
				this.FClassParent = Elrevia.Vcl.TTimer.nh.asv;
			}
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object result = new Elrevia.Vcl.NodeTimer(AOwner);
				return result;
			}
		}
		static NodeTimer()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
		public NodeTimer(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		[Browsable(false)]
		public Elrevia.Vcl.TTreeNode Node
		{
			get
			{
				return this.FNode;
			}
			set
			{
				this.FNode = value;
			}
		}
	}
}
