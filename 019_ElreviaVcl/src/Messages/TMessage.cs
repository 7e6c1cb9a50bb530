/*
 * Supplies the class reference for TMessage, which names TMessageBase's reference as its parent.
 * Its four Create overloads build a TMessage that is empty, made from a message number and two
 * parameters, or built from a cracker or another TMessage.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;
namespace Elrevia.Vcl.Messages
{
	/// <summary>
	/// CLR/C# implementation of Delphi Messages.TMessage.
	/// </summary>
	public partial class TMessage : TMessageBase, global::System.IConvertible
	{
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public partial class TInstance : Elrevia.Vcl.Messages.TMessageBase.TInstance
		{
			public TInstance()
			{
				FInstanceTypeHandle = typeof(TMessage).TypeHandle;
				// Links this reference to TMessageBase's shared reference, which becomes its
				// parent class reference.
				FClassParent = TMessageBase.TInstance.FInstance;
			}
			
			static TInstance()
			{
				FInstance = new TInstance();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMessage).TypeHandle);
			}
			
			public override object Create()
			{
				return new TMessage();
			}
			
			public virtual object Create(global::System.UInt32 Msg, global::System.Int32 WParam, global::System.Int32 LParam)
			{
				return new TMessage(Msg, WParam, LParam);
			}
			
			public virtual object Create(TMessageCracker Message)
			{
				return new TMessage(Message);
			}
			
			public virtual object Create(TMessage Message)
			{
				return new TMessage(Message);
			}
			
		}
	}
}
