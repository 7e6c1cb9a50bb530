/*
 * Supplies the class reference for TMessageBase. A shared instance is made once by the static
 * constructor, which also runs TMessageBase's own static constructor, and a parameterless Create
 * builds a new TMessageBase.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;
namespace Elrevia.Vcl.Messages
{
	/// <summary>
	/// CLR/C# implementation of Delphi Messages.TMessageBase.
	/// </summary>
	public partial class TMessageBase
	{
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public partial class TInstance : Elrevia.Delphi.ClassReference
		{
			public TInstance()
			{
				FInstanceTypeHandle = typeof(TMessageBase).TypeHandle;
			}
			
			static TInstance()
			{
				FInstance = new TInstance();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMessageBase).TypeHandle);
			}
			
			public virtual object Create()
			{
				return new TMessageBase();
			}
			
		}
	}
}
