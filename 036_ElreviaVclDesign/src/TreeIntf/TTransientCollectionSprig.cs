/*
 * Declares TTransientCollectionSprig's metaclass under TTransientSprig's, which itself sits under
 * TAbstractSprig's. The constructor sets the type handle and parent link, and both factories
 * override the transient sprig's to build TTransientCollectionSprig objects.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TTransientCollectionSprig ]
	public partial class TTransientCollectionSprig : TTransientSprig
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaClass : TTransientSprig.MetaClass
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TTransientCollectionSprig).TypeHandle;
				// The parent link mirrors this metaclass's base type, TTransientSprig.MetaClass.
				this.FClassParent = TTransientSprig.MetaClass.Instance;
			}
			static MetaClass()
			{
				TTransientCollectionSprig.MetaClass.Instance = new TTransientCollectionSprig.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTransientCollectionSprig).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(MarshalByRefObject AItem)
			{
				object result = new TTransientCollectionSprig(AItem);
				return result;
			}
			public override object __n44d8890f883820620ec58307()
			{
				object result = new TTransientCollectionSprig();
				return result;
			}
		}
	}

	#endregion
}
