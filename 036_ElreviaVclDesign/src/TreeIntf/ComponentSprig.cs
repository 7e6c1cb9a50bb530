/*
 * Declares two metaclasses. The one for TComponentSprig is chained under TPersistentSprig's
 * metaclass, and the one for THackTreeView derives from TCustomTreeView.nx. Each singleton is
 * built in its static constructor, which then runs the outer class's static constructor. The sprig
 * metaclass overrides the inherited item and parameterless factories and adds a third factory that
 * also takes an owning sprig.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TComponentSprig ]
	public partial class TComponentSprig : TPersistentSprig
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : TPersistentSprig.MetaClass
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TComponentSprig).TypeHandle;
				// Links to TPersistentSprig's singleton, so a walk up the class chain reaches the
				// parent class reference.
				this.FClassParent = TPersistentSprig.MetaClass.Instance;
			}
			static MetaClass()
			{
				TComponentSprig.MetaClass.Instance = new TComponentSprig.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TComponentSprig).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(MarshalByRefObject AItem)
			{
				object result = new TComponentSprig(AItem);
				return result;
			}
			/// <summary>
			/// This is a new virtual overload, not an override, so it can only be called through
			/// TComponentSprig.MetaClass or a metaclass derived from it.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(MarshalByRefObject AItem, TSprig AOwner)
			{
				object result = new TComponentSprig(AItem, AOwner);
				return result;
			}
			public override object __n44d8890f883820620ec58307()
			{
				object result = new TComponentSprig();
				return result;
			}
		}
	}

	#endregion

	internal partial class THackTreeView : Elrevia.Vcl.ComCtrls.TCustomTreeView
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		protected internal partial class MetaClass : Elrevia.Vcl.ComCtrls.TCustomTreeView.nx
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(THackTreeView).TypeHandle;
				this.FClassParent = Elrevia.Vcl.ComCtrls.TCustomTreeView.nx.cst;
			}
			static MetaClass()
			{
				THackTreeView.MetaClass.Instance = new THackTreeView.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THackTreeView).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object result = new THackTreeView(AOwner);
				return result;
			}
		}
	}
}
