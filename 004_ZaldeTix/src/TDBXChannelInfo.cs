/*
 * Describes one transport channel: an integer id fixed at construction, an optional client
 * description, and a text summary. Info reads through the virtual GetInfo, so a subclass can
 * replace the text while the default is ToString. The remaining instance and static members
 * forward to TObjectHelper.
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
	///   TDBXChannelInfo represents a transport channel.
	///   </para>
	///   <para>
	///   TDBXChannelInfo can be retrieved using property ChannelInfo of TDBXChannel.
	///   </para>
	/// </summary>
	[TUnitNameAttribute("ZaldeTix.DBXTransport")]
	public partial class TDBXChannelInfo
	{

		/// <summary>
		///   <para>
		///   progressive id
		///   </para>
		/// </summary>
		internal int FId;

		/// <summary>
		/// Client details for this channel. It is a struct, so it holds the default value with
		/// every field null until ClientInfo is assigned.
		/// </summary>
		internal TDBXClientInfo FClientInfo;

		/// <summary>
		/// AId is stored exactly as given; nothing here checks its range or whether another channel
		/// already uses it.
		/// </summary>
		public TDBXChannelInfo([In] int AId)
		{
			this.FId = AId;
		}

		/// <summary>
		/// The default text is the object's ToString result, and the Info property always reads
		/// through this method.
		/// </summary>
		protected internal virtual string GetInfo()
		{
			string result = this.ToString();
			return result;
		}

		[Browsable(false)]
		public int Id
		{
			get
			{
				int result = this.FId;
				return result;
			}
		}

		[Browsable(false)]
		public string Info
		{
			get
			{
				string result = this.GetInfo();
				return result;
			}
		}

		/// <summary>
		///   <para>
		///   ClientInfo holds the client details attached to this channel.
		///   </para>
		/// </summary>
		[Browsable(false)]
		public TDBXClientInfo ClientInfo
		{
			// TDBXClientInfo is a struct, so this returns a copy. To change one field, read the
			// value, edit the copy and assign it back through the setter.
			get
			{
				TDBXClientInfo result = this.FClientInfo;
				return result;
			}
			set
			{
				this.FClientInfo = value;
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
		public static string ClassName(e Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}

		[TMethodAttribute(4)]
		public static bool ClassNameIs(e Self, [In] string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[TMethodAttribute(4)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(e Self)
		{
			TClass result = TObjectHelper.ClassParent(Self);
			return result;
		}

		[TMethodAttribute(4)]
		public static Type ClassInfo(e Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		[TMethodAttribute(4)]
		public static bool InheritsFrom(e Self, TClass AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		[TMethodAttribute(4)]
		public static MemberInfo MethodAddress(e Self, [In] string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		[TMethodAttribute(4)]
		public static string MethodName(e Self, MemberInfo ACode)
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

		/// <summary>
		/// Runs the DBXTransport unit's class constructor as part of this type's static
		/// initialization, so that unit is ready whenever this class is first used.
		/// </summary>
		static TDBXChannelInfo()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTransport).TypeHandle);
		}
	}
}
