/*
 * Provides TPersistentSprig's metaclass, a child of TSprig's and the parent of the component,
 * root, collection item and property sprig metaclasses. It stores the type handle, links to
 * TSprig's singleton and overrides both factories.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TPersistentSprig ]
	public partial class TPersistentSprig : TSprig
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : TSprig.MetaClass
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TPersistentSprig).TypeHandle;
				this.FClassParent = TSprig.MetaClass.Instance;
			}
			static MetaClass()
			{
				TPersistentSprig.MetaClass.Instance = new TPersistentSprig.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPersistentSprig).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(MarshalByRefObject AItem)
			{
				// Virtual dispatch lands here whenever the TSprig item factory is called on this
				// singleton.
				object result = new TPersistentSprig(AItem);
				return result;
			}
			public override object __n44d8890f883820620ec58307()
			{
				object result = new TPersistentSprig();
				return result;
			}
		}
	}

	#endregion
}
