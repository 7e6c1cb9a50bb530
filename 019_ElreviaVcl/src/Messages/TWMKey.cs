/*
 * Supplies the class reference for TWMKey, whose parent reference is the one for TWMNoParams. Both
 * Create overrides return TWMKey objects, so code that calls Create through a cracker or no-params
 * reference gets a key message when it holds this reference.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;
namespace Elrevia.Vcl.Messages
{
	/// <summary>
	/// CLR/C# implementation of Delphi Messages.TWMKey.
	/// </summary>
	public partial class TWMKey : TWMNoParams
	{
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public partial class TInstance : Elrevia.Vcl.Messages.TWMNoParams.TInstance
		{
			public TInstance()
			{
				FInstanceTypeHandle = typeof(TWMKey).TypeHandle;
				FClassParent = TWMNoParams.TInstance.FInstance;
			}
			
			static TInstance()
			{
				FInstance = new TInstance();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMKey).TypeHandle);
			}
			
			public override object Create()
			{
				return new TWMKey();
			}
			
			public override object Create(TMessage Message)
			{
				return new TWMKey(Message);
			}
			
		}
	}
}
