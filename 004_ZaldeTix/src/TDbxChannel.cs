/*
 * Abstract base for byte channels to a server. Subclasses supply Open, Close, blocking Read and
 * Write over a buffer slice, and the channel description. The base class keeps the DBX properties
 * reference and the channel info object. ChannelInfo reads through GetChannelInfo and
 * ConnectionLost through IsConnectionLost, and Dispose frees whatever FChannelInfo holds, only
 * once.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Data.Common;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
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
	///   TDBXChannel is a base class for all channels.
	///   </para>
	///   <para>
	///   TDBXChannel describes an abstract interface to communicate with the
	///   server.
	///   </para>
	/// </summary>
	[TUnitNameAttribute("ZaldeTix.DBXTransport")]
	public abstract partial class TDbxChannel : IDisposable
	{
		/// <summary>
		///   <para>
		///   Destroy writes this
		///   </para>
		/// </summary>
		protected internal bool Disposed_;

		/// <summary>
		///   <para>
		///   ChannelInfo is a reference to a TDBXChannelInfo object which describes
		///   this channel.
		///   </para>
		/// </summary>
		protected internal TDBXChannelInfo FChannelInfo;

		/// <summary>
		/// Settings attached through DBXProperties. The channel only holds the reference; Dispose
		/// does not free it.
		/// </summary>
		internal TDBXProperties FDbxProperties;

		/// <summary>
		///   <para>
		///   Opens the channel.
		///   </para>
		/// </summary>
		public abstract void Open();

		/// <summary>
		///   <para>
		///   Closes the input/output channel.
		///   </para>
		/// </summary>
		public abstract void Close();

		/// <summary>
		///   <para>
		///   Read blocking calls of count bytes.
		///   </para>
		///   <para>
		///   Buffer should be large enough to hold Count bytes: it is up to the caller
		///   to guarantee this.
		///   </para>
		///   <para>
		///   Offset specifies the starting array index the stream should read bytes
		///   into Buffer parameter.
		///   </para>
		/// </summary>
		public abstract int Read([In] byte[] Buffer, [In] int Offset, [In] int Count);

		/// <summary>
		///   <para>
		///   Write blocking calls of Count bytes.
		///   </para>
		/// </summary>
		public abstract int Write([In] byte[] Buffer, [In] int Offset, [In] int Count);

		/// <summary>
		/// Source for the ChannelInfo property. Dispose frees FChannelInfo, so a subclass that
		/// stores its info object there hands that object's lifetime to the channel.
		/// </summary>
		protected internal abstract TDBXChannelInfo GetChannelInfo();

		/// <summary>
		/// Leaves FChannelInfo and FDbxProperties null; a subclass or the owner fills them.
		/// </summary>
		public TDbxChannel()
		{
		}

		[TIdentifierAttribute("Destroy")]
		public virtual void Dispose()
		{
			// Disposed_ makes repeated calls harmless. FreeAndNil needs an object reference, so
			// the info goes through a local whose value is written back to FChannelInfo.
			if (!this.Disposed_)
			{
				object channelInfo = this.FChannelInfo;
				SysUtils.FreeAndNil(ref channelInfo);
				this.FChannelInfo = (channelInfo as TDBXChannelInfo);
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// The base answer is always false. A subclass that can detect a dropped link overrides
		/// this, and ConnectionLost reports that result.
		/// </summary>
		protected internal virtual bool IsConnectionLost()
		{
			bool result = false;
			return result;
		}

		protected internal virtual TDBXProperties GetDBXProperties()
		{
			TDBXProperties result = this.FDbxProperties;
			return result;
		}

		/// <summary>
		/// Stores the reference as given, including null.
		/// </summary>
		protected internal virtual void SetDBXProperties([In] TDBXProperties Properties)
		{
			this.FDbxProperties = Properties;
		}

		/// <summary>
		///   <para>
		///   Gets channel information.
		///   </para>
		/// </summary>
		[Browsable(false)]
		public TDBXChannelInfo ChannelInfo
		{
			get
			{
				// Calls the abstract GetChannelInfo on every read, so each subclass decides
				// whether the result is cached or built fresh.
				TDBXChannelInfo result = this.GetChannelInfo();
				return result;
			}
		}

		[Browsable(false)]
		public TDBXProperties DBXProperties
		{
			get
			{
				TDBXProperties result = this.GetDBXProperties();
				return result;
			}
			[param: In]
			set
			{
				this.SetDBXProperties(value);
			}
		}

		[Browsable(false)]
		public bool ConnectionLost
		{
			get
			{
				bool result = this.IsConnectionLost();
				return result;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			TClass result = TObjectHelper.ClassType(this);
			return result;
		}

		[TMethodAttribute(4)]
		public static string ClassName(d Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}

		[TMethodAttribute(4)]
		public static bool ClassNameIs(d Self, [In] string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[TMethodAttribute(4)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(d Self)
		{
			TClass result = TObjectHelper.ClassParent(Self);
			return result;
		}

		[TMethodAttribute(4)]
		public static Type ClassInfo(d Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		[TMethodAttribute(4)]
		public static bool InheritsFrom(d Self, TClass AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		[TMethodAttribute(4)]
		public static MemberInfo MethodAddress(d Self, [In] string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		[TMethodAttribute(4)]
		public static string MethodName(d Self, MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		public object FieldAddress([In] string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static TDbxChannel()
		{
			// Runs the DBXTransport unit's class constructor as part of this type's static
			// initialization.
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTransport).TypeHandle);
		}
	}
}
