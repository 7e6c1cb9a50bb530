/*
 * Supplies the class reference for TComIStreamAdapter, a TStream subclass built around a COM
 * IStream; it is chained to TStream's shared reference and kept as one instance in amc.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Types.Graphics;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Utils;
using Elrevia.Vcl.Units.ComObj;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.IStreams")]
	public partial class TComIStreamAdapter : TStream, System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class ComIStreamAdapterFactory : TStream.StreamFactoryBase
		{
			public ComIStreamAdapterFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TComIStreamAdapter).TypeHandle;
				// Records TStream's shared reference as the parent of this one.
				FClassParent = TStream.StreamFactoryBase.Instance;
			}
			
			static ComIStreamAdapterFactory()
			{
				amc = new TComIStreamAdapter.ComIStreamAdapterFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TComIStreamAdapter).TypeHandle);
			}
			
			/// <summary>
			/// Wraps the given IStream in a new adapter; the factory adds no checks, so a null
			/// AStream goes straight to the constructor.
			/// </summary>
			public virtual object CreateInstance([System.Runtime.InteropServices.In] IStream AStream)
			{
				object b = new TComIStreamAdapter(AStream);
				return b;
			}
		}
	}
}
