/*
 * Supplies the class reference for TMessageCracker, recording its type handle and keeping one
 * shared instance built in the static constructor. Its two virtual Create methods build an empty
 * cracker or one made from a given TMessage, and descendants such as TWMNoParams override both.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;
namespace Elrevia.Vcl.Messages
{
	/// <summary>
	/// CLR/C# implementation of Delphi Messages.TMessageCracker.
	/// </summary>
	public partial class TMessageCracker
	{
		[global::System.Runtime.InteropServices.ComVisible(false), global::System.CLSCompliant(false)]
		public partial class TInstance : Elrevia.Delphi.ClassReference
		{
			public TInstance()
			{
				FInstanceTypeHandle = typeof(TMessageCracker).TypeHandle;
			}
			
			static TInstance()
			{
				FInstance = new TInstance();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMessageCracker).TypeHandle);
			}
			
			public virtual object Create()
			{
				return new TMessageCracker();
			}
			
			public virtual object Create(TMessage Message)
			{
				return new TMessageCracker(Message);
			}
			
		}
	}
}
