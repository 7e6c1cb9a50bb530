/*
 * A timer subclass that holds a tree node reference, plus a nested metaclass that records the
 * timer's type handle and parent class and creates instances from an owner component. The static
 * constructors chain, so the ComCtrls unit is initialized before either class is used, and the
 * timer type itself before the metaclass is.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	internal class TTreeNodeTimer : TTimer
	{
		
		[Browsable(false)]
		public TTreeNode Node
		{
			get
			{
				TTreeNode result = default(TTreeNode);
				// The getter casts FNode to TTreeNode; the setter stores the value unchanged.
				result = (TTreeNode)(FNode);
				return result;
			}
			set
			{
				FNode = value;
			}
		}
		
		[ComVisible(false), CLSCompliant(false)]
		public class MetaClass : TTimer.nj
		{
			
			
			public MetaClass() : base()
			{
				FInstanceTypeHandle = typeof(TTreeNodeTimer).TypeHandle;
				FClassParent = TTimer.nj.arb;
			}
			
			private static void cls_init()
			{
				// azy is assigned before the timer's class constructor is forced to run.
				azy = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TTreeNodeTimer).TypeHandle);
			}
			
			static MetaClass()
			{
				cls_init();
			}
			
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = default(object);
				result = new TTreeNodeTimer(AOwner)
				;
				return result;
			}
			
		}
		
		
		public TTreeNodeTimer(Component AOwner) : base(AOwner)
		{
		}
		
		private static void cls_init()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
		
		static TTreeNodeTimer()
		{
			cls_init();
		}
		
		
	}
	
}
