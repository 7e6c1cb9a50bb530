/*
 * Supplies the class reference for TWMNoParams, linked to TMessageCracker's reference as its
 * parent.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;
namespace Elrevia.Vcl.Messages
{
	/// <summary>
	/// CLR/C# implementation of Delphi Messages.TWMNoParams.
	/// </summary>
	public partial class TWMNoParams : TMessageCracker
	{
		[global::System.Runtime.InteropServices.ComVisible(false), global::System.CLSCompliant(false)]
		public partial class TInstance : Elrevia.Vcl.Messages.TMessageCracker.TInstance
		{
			public TInstance()
			{
				FInstanceTypeHandle = typeof(TWMNoParams).TypeHandle;
				FClassParent = TMessageCracker.TInstance.FInstance;
			}
			
			static TInstance()
			{
				FInstance = new TInstance();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWMNoParams).TypeHandle);
			}
			
			public override object Create()
			{
				return new TWMNoParams();
			}
			
			/// <summary>
			/// Overrides the cracker's Create so that a reference held as TMessageCracker.TInstance
			/// still builds a TWMNoParams from the given message.
			/// </summary>
			public override object Create(TMessage Message)
			{
				return new TWMNoParams(Message);
			}
			
		}
	}
}
