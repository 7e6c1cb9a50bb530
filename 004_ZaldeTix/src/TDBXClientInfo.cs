/*
 * A plain value record of four strings that describes the client at the far end of a channel. A
 * default instance has every field null, and the type has no behaviour beyond its static
 * initialization.
 */
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Data.Common;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using System.Runtime.CompilerServices;
using System.Resources;
#pragma warning disable 1591

namespace ZaldeTix
{
	/// <summary>
	///   <para>
	///   TDBXClientInfo record makes up the TDBXChannelInfo.ClientInfo.
	///   </para>
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	[TUnitNameAttribute("ZaldeTix.DBXTransport")]
	public struct TDBXClientInfo
	{

		/// <summary>
		///   <para>
		///   Identifies client Ip Address.
		///   </para>
		/// </summary>
		public string IpAddress;

		/// <summary>
		///   <para>
		///   ClientPort is a string with port number.
		///   </para>
		/// </summary>
		public string ClientPort;

		/// <summary>
		///   <para>
		///   Protocol is a string naming the communication protocol used by the two sides.
		///   </para>
		/// </summary>
		public string Protocol;

		/// <summary>
		///   <para>
		///   AppName is the name of the client application.
		///   </para>
		/// </summary>
		public string AppName;

		/// <summary>
		/// Makes the DBXTransport unit's class constructor run whenever this struct's static
		/// initialization is triggered.
		/// </summary>
		static TDBXClientInfo()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTransport).TypeHandle);
		}
	}
}
