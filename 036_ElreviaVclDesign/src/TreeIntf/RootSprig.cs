/*
 * Declares metaclasses for TRootSprigList and TRootSprig. The list's metaclass derives straight
 * from ClassReference and has only a parameterless factory. TRootSprig's metaclass derives from
 * TPersistentSprig's, sets that metaclass's singleton as FClassParent and overrides both inherited
 * factories.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TRootSprigList ]
	public partial class TRootSprigList : IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : ClassReference
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TRootSprigList).TypeHandle;
			}
			static MetaClass()
			{
				// The singleton is created once per AppDomain by this static constructor, before
				// the outer class's static constructor is forced.
				TRootSprigList.MetaClass.Instance = new TRootSprigList.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRootSprigList).TypeHandle);
			}
			public virtual object __n44d8890f883820620ec58307()
			{
				object result = new TRootSprigList();
				return result;
			}
		}
	}

	#endregion

	#region [ Elrevia.Vcl.Design.TreeIntf.TRootSprig ]

	public partial class TRootSprig : TPersistentSprig
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : TPersistentSprig.MetaClass
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TRootSprig).TypeHandle;
				this.FClassParent = TPersistentSprig.MetaClass.Instance;
			}
			static MetaClass()
			{
				TRootSprig.MetaClass.Instance = new TRootSprig.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRootSprig).TypeHandle);
			}
			/// <summary>
			/// Because this overrides the virtual factory, code holding a
			/// TPersistentSprig.MetaClass reference that is really TRootSprig.MetaClass.Instance
			/// gets a TRootSprig back.
			/// </summary>
			public override object __n44d8890f883820620ec58307(MarshalByRefObject AItem)
			{
				object result = new TRootSprig(AItem);
				return result;
			}
			public override object __n44d8890f883820620ec58307()
			{
				object result = new TRootSprig();
				return result;
			}
		}
	}

	#endregion
}
