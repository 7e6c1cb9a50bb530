/*
 * Keeps a process-wide map from a layer name to a layer metaclass, and builds communication layers
 * from it on request. Both the map and the single factory live in static fields. Constructing the
 * factory replaces the map with an empty store, and disposing it frees the map and clears the
 * singleton. RegisterLayer goes through Instance first so that the map exists before it is
 * written. UnregisterLayer frees the factory when the last name is removed.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Data.Common;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using ZaldeTix.Units;
using System.Runtime.CompilerServices;
using System.Resources;
#pragma warning disable 1591

namespace ZaldeTix
{
	/// <summary>
	///   <para>
	///   TDBXCommunicationLayerFactory implements a singleton design pattern.
	///   </para>
	/// </summary>
	[TUnitNameAttribute("ZaldeTix.DBXTransport")]
	public partial class TDBXCommunicationLayerFactory : IDisposable
	{
		/// <summary>
		///   <para>
		///   Destroy writes this
		///   </para>
		/// </summary>
		protected internal bool Disposed_;

		/// <summary>
		///   <para>
		///   The singleton reference.
		///   </para>
		/// </summary>
		internal static TDBXCommunicationLayerFactory FSingleton;

		/// <summary>
		/// The name-to-metaclass store shared by all the static methods. It is null until the first
		/// Instance call, and null again after Dispose.
		/// </summary>
		internal static TDBXObjectStore FRegisteredLayers;

		/// <summary>
		///   <para>
		///   Singleton instance getter method.
		///   </para>
		/// </summary>
		/// <returns> Returns a managed resource.
		///   </returns>
		public static TDBXCommunicationLayerFactory Instance()
		{
			// Lazy creation: the first call, or the first call after Dispose has cleared
			// FSingleton, builds the factory and with it a fresh empty store.
			if (TDBXCommunicationLayerFactory.FSingleton == null)
			{
				TDBXCommunicationLayerFactory.FSingleton = new TDBXCommunicationLayerFactory();
			}
			TDBXCommunicationLayerFactory result = TDBXCommunicationLayerFactory.FSingleton;
			return result;
		}

		/// <summary>
		///   <para>
		///   Registers a communication layer class into the factory class.
		///   </para>
		///   <para>
		///   CommLayerId is a comm layer name like TCP/IP.
		///   </para>
		/// </summary>
		public static void RegisterLayer([In] string CommLayerId, [In][TAliasType(typeof(TFactoryObject.TMetaClass))] TFactoryObject.TMetaClass CommLayerClass)
		{
			// Called for its side effect: it makes sure FRegisteredLayers has been created before
			// the indexer assignment below writes to it.
			TDBXCommunicationLayerFactory factory = TDBXCommunicationLayerFactory.Instance();
			TDBXCommunicationLayerFactory.FRegisteredLayers[CommLayerId] = CommLayerClass;
		}

		/// <summary>
		///   <para>
		///   Removes a communication layer from the factory registered layers.
		///   </para>
		///   <para>
		///   CommLayerId is a comm layer name like TCP/IP.
		///   </para>
		///   <para>
		///   If the factory is left with no registered layers at all, free
		///   the factory itself.
		///   </para>
		/// </summary>
		public static void UnregisterLayer([In] string CommLayerId)
		{
			// IndexOf turns the name into a position for Delete. The count check has to follow the
			// removal, so that removing the last name leads to freeing the factory.
			TDBXCommunicationLayerFactory.FRegisteredLayers.Delete(TDBXCommunicationLayerFactory.FRegisteredLayers.IndexOf(CommLayerId));
			if (TDBXCommunicationLayerFactory.FRegisteredLayers.Count == 0)
			{
				TDBXCommunicationLayerFactory.Instance().Free();
			}
		}

		/// <summary>
		///   <para>
		///   CommunicationLayer returns a new instance of the communication
		///   layer registered under Id, or null when none is registered or
		///   it cannot be created.
		///   </para>
		/// </summary>
		/// <returns> Returns a managed resource.
		///   </returns>
		public static TDBXCommunicationLayer CommunicationLayer([In] string Id)
		{
			// ClassOfObject together with the as-cast leaves layerClass null when the entry for Id
			// is not a TFactoryObject metaclass. In that case null is returned and nothing is
			// created.
			TFactoryObject.TMetaClass layerClass = Elrevia.Delphi.Units.System.ClassOfObject(FRegisteredLayers[Id]) as TFactoryObject.TMetaClass;
			TDBXCommunicationLayer result;
			if (layerClass != null)
			{
				try
				{
					// Creates a new object through the metaclass on every call. The as-casts give
					// null when that object is not a TDBXCommunicationLayer.
					result = (layerClass.__n44d8890f883820620ec58307() as TFactoryObject) as TDBXCommunicationLayer;
					Elrevia.Delphi.Units.System.CurrentException = null;
				}
				catch (System.Exception)
				{
					// Any failure during creation is swallowed: the pending exception is cleared
					// and the caller gets null, the same result as an unknown Id.
					Elrevia.Delphi.Units.System.CurrentException = null;
					result = null;
				}
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		///   <para>
		///   RegisteredLayerList returns the list of registered communication
		///   layers.
		///   </para>
		/// </summary>
		/// <returns> Returns a managed resource.
		///   </returns>
		public static string[] RegisteredLayerList()
		{
			TStringsEnumerator keys;
			int count = FRegisteredLayers.Count;
			// Count is clamped at zero for sizing. Each key then fills the next slot in
			// enumeration order, so two registered names give a two-element array.
			string[] layers = new string[count < 0 ? 0 : count];
			int index = 0;
			keys = FRegisteredLayers.Keys();
			while (keys.MoveNext())
			{
				layers[DBXPlatform.IncrAfter(ref index)] = keys.Current;
			}
			return layers;
		}

		public TDBXCommunicationLayerFactory()
		{
			// Assigns the shared static store, so constructing a factory directly discards
			// everything registered before.
			FRegisteredLayers = new TDBXObjectStore();
		}

		[TIdentifierAttribute("Destroy")]
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				// FreeAndNil takes an object reference, so the store passes through a local and
				// its final value is written back. Clearing FSingleton lets Instance build anew,
				// and Disposed_ makes a second call do nothing.
				object layers = FRegisteredLayers;
				SysUtils.FreeAndNil(ref layers);
				FRegisteredLayers = (layers as TDBXObjectStore);
				TDBXCommunicationLayerFactory.FSingleton = null;
				this.Disposed_ = true;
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
		public static string ClassName(f Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}

		[TMethodAttribute(4)]
		public static bool ClassNameIs(f Self, [In] string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[TMethodAttribute(4)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(f Self)
		{
			TClass result = TObjectHelper.ClassParent(Self);
			return result;
		}

		[TMethodAttribute(4)]
		public static Type ClassInfo(f Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		[TMethodAttribute(4)]
		public static bool InheritsFrom(f Self, TClass AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		[TMethodAttribute(4)]
		public static MemberInfo MethodAddress(f Self, [In] string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		[TMethodAttribute(4)]
		public static string MethodName(f Self, MemberInfo ACode)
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

		static TDBXCommunicationLayerFactory()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTransport).TypeHandle);
		}
	}
}
