/*
 * Provides a notify-event list, a holder for a list of notifier interfaces, and a filer that
 * copies selected persisted properties from one object to another. TEvent wraps each TNotifyEvent
 * in a THandler stored in a TList and calls them last-added first. TUpdateFiler is a TFiler that
 * receives DefineProperties calls in three states. First it collects property names. Then it
 * writes the listed properties of updateObject.ts to a memory stream, and finally it reads them
 * back through updateObject.tr's callbacks. The first three classes forward their class queries to
 * TObjectHelper.
 */
namespace Elrevia.Vcl.Design
{
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

[TUnitNameAttribute("Elrevia.Vcl.Design.Events")]
public partial class THandler
{
	/// <summary>
	/// The delegate this entry wraps; TEvent compares entries by it and invokes it.
	/// </summary>
	public TNotifyEvent Handler;
	public void Free()
	{
		TObjectHelper.Free(this);
	}

	[return: TAliasTypeAttribute(typeof(ClassReference))]
	public ClassReference ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	/// <summary>
	/// Class-level queries take the factory object as Self and cast it to ClassReference before
	/// forwarding to TObjectHelper.
	/// </summary>
	[TMethodAttribute(4)]
	public static string ClassName(THandler.HandlerFactory Self)
	{
		return TObjectHelper.ClassName((ClassReference)Self);
	}

	[TMethodAttribute(4)]
	public static bool ClassNameIs(THandler.HandlerFactory Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
	}

	[TMethodAttribute(4)]
	[return: TAliasTypeAttribute(typeof(ClassReference))]
	public static ClassReference ClassParent(THandler.HandlerFactory Self)
	{
		return TObjectHelper.ClassParent((ClassReference)Self);
	}

	[TMethodAttribute(4)]
	public static Type ClassInfo(THandler.HandlerFactory Self)
	{
		return TObjectHelper.ClassInfo((ClassReference)Self);
	}

	[TMethodAttribute(4)]
	public static bool InheritsFrom(THandler.HandlerFactory Self, ClassReference AClass)
	{
		return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
	}

	[TMethodAttribute(4)]
	public static MemberInfo MethodAddress(THandler.HandlerFactory Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress((ClassReference)Self, AName);
	}

	[TMethodAttribute(4)]
	public static string MethodName(THandler.HandlerFactory Self, MemberInfo ACode)
	{
		return TObjectHelper.MethodName((ClassReference)Self, ACode);
	}

	public object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}

	/// <summary>
	/// Running the unit's class constructor makes the Events unit initialize before this type is
	/// first used.
	/// </summary>
	static THandler()
	{
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Events).TypeHandle);
	}

}

[TUnitNameAttribute("Elrevia.Vcl.Design.Events")]
public partial class TEvent : IDisposable
{
	/// <summary>
	/// Holds one THandler per distinct delegate, kept in order of addition.
	/// </summary>
	protected internal TList List;
	/// <summary>
	/// Guards Dispose so a second call does not free the list again.
	/// </summary>
	protected internal bool Disposed_;
	public TEvent() : base()
	{
		List = new TList();
	}

	public virtual void Dispose()
	{
		if (!Disposed_)
		{
			List.Free();
			Disposed_ = true;
		}
	}

	/// <summary>
	/// Adding a handler twice has no effect. Matching is by delegate equality, so two separately
	/// created delegates for one method and target count as one entry.
	/// </summary>
	public void Add(TNotifyEvent AHandler)
	{
		if (IndexOf(AHandler) < 0)
		{
			THandler Handler;
			Handler = new THandler();
			Handler.Handler = AHandler;
			List.Add(Handler);
		}
	}

	/// <summary>
	/// Returns the position of the entry holding a delegate equal to this one (same method and
	/// target), or -1 when there is none.
	/// </summary>
	public int IndexOf(TNotifyEvent AHandler)
	{
		TNotifyEvent Temp;
		int I;

		for (I = 0; I < List.Count; I++)
		{
			// The cast relies on every item being a THandler, which holds as long as only Add puts
			// items in the list.
			Temp = (List.Items[I] as THandler).Handler;
			if (object.Equals(Temp as object, AHandler as object))
			{
				return I;
			}
		}
		return -1;
	}

	public void Remove(TNotifyEvent AHandler)
	{
		int I;
		I = IndexOf(AHandler);
		// IndexOf gives -1 for a handler that was never added, so removing it does nothing.
		// Otherwise the entry is freed before its slot is deleted.
		if (I > -1)
		{
			(List.Items[I] as THandler).Free();
			List.Delete(I);
		}
	}

	public void Send(object Sender)
	{
		int I;

		I = List.Count - 1;
		if (I >= 0)
		do
		{
			(List.Items[I] as THandler).Handler(Sender);
			I--;
		}
		while(I != -1);
	}

	public void Free()
	{
		TObjectHelper.Free(this);
	}

	[return: TAliasTypeAttribute(typeof(ClassReference))]
	public ClassReference ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	[TMethodAttribute(4)]
	public static string ClassName(TEvent.EventFactory Self)
	{
		return TObjectHelper.ClassName((ClassReference)Self);
	}

	[TMethodAttribute(4)]
	public static bool ClassNameIs(TEvent.EventFactory Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
	}

	[TMethodAttribute(4)]
	[return: TAliasTypeAttribute(typeof(ClassReference))]
	public static ClassReference ClassParent(TEvent.EventFactory Self)
	{
		return TObjectHelper.ClassParent((ClassReference)Self);
	}

	[TMethodAttribute(4)]
	public static Type ClassInfo(TEvent.EventFactory Self)
	{
		return TObjectHelper.ClassInfo((ClassReference)Self);
	}

	[TMethodAttribute(4)]
	public static bool InheritsFrom(TEvent.EventFactory Self, ClassReference AClass)
	{
		return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
	}

	[TMethodAttribute(4)]
	public static MemberInfo MethodAddress(TEvent.EventFactory Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress((ClassReference)Self, AName);
	}

	[TMethodAttribute(4)]
	public static string MethodName(TEvent.EventFactory Self, MemberInfo ACode)
	{
		return TObjectHelper.MethodName((ClassReference)Self, ACode);
	}

	public object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}

	static TEvent()
	{
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Events).TypeHandle);
	}

}

[TUnitNameAttribute("Elrevia.Vcl.Design.ToolUtils")]
public partial class TOTAClass : IImplementation
{
	/// <summary>
	/// Created in the constructor and exposed read-only through NotifyList.
	/// </summary>
	protected internal IInterfaceList FNotifyList;
	protected internal object GetInstance()
	{
		object RETURN;
		RETURN = this;
		return RETURN;
	}


	/// <summary>
	/// The explicit interface member hands out the object itself.
	/// </summary>
	object IImplementation.GetInstance() {
		return this.GetInstance();
	}
	public TOTAClass() : base()
	{
		FNotifyList = new TInterfaceList();
	}

	[Browsable(false)]
	public IInterfaceList NotifyList
	{
		get
		{
			IInterfaceList RETURN;
			RETURN = FNotifyList;
			return RETURN;
		}
	}

	public void Free()
	{
		TObjectHelper.Free(this);
	}

	[return: TAliasTypeAttribute(typeof(ClassReference))]
	public ClassReference ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	[TMethodAttribute(4)]
	public static string ClassName(TOTAClass.OTAClassFactory Self)
	{
		return TObjectHelper.ClassName((ClassReference)Self);
	}

	[TMethodAttribute(4)]
	public static bool ClassNameIs(TOTAClass.OTAClassFactory Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
	}

	[TMethodAttribute(4)]
	[return: TAliasTypeAttribute(typeof(ClassReference))]
	public static ClassReference ClassParent(TOTAClass.OTAClassFactory Self)
	{
		return TObjectHelper.ClassParent((ClassReference)Self);
	}

	[TMethodAttribute(4)]
	public static Type ClassInfo(TOTAClass.OTAClassFactory Self)
	{
		return TObjectHelper.ClassInfo((ClassReference)Self);
	}

	[TMethodAttribute(4)]
	public static bool InheritsFrom(TOTAClass.OTAClassFactory Self, ClassReference AClass)
	{
		return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
	}

	[TMethodAttribute(4)]
	public static MemberInfo MethodAddress(TOTAClass.OTAClassFactory Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress((ClassReference)Self, AName);
	}

	[TMethodAttribute(4)]
	public static string MethodName(TOTAClass.OTAClassFactory Self, MemberInfo ACode)
	{
		return TObjectHelper.MethodName((ClassReference)Self, ACode);
	}

	public object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}

	static TOTAClass()
	{
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ToolUtils).TypeHandle);
	}

}

[TUnitNameAttribute("Elrevia.Vcl.Design.Update")]
public class TUpdateFiler : TFiler, IDisposable
{
	/// <summary>
	/// Names gathered in the filter state. Only properties still named here are written in the copy
	/// pass.
	/// </summary>
	internal TStringList propertyNames;
	internal TUpdateObject updateObject;
	internal TWriter writer;
	internal TReader reader;
	internal bool initialized;
	/// <summary>
	/// Selects which branch DefineProperty and DefineBinaryProperty take: record names, read data
	/// back, or write data.
	/// </summary>
	internal TUpdateFilterState filterState;
	internal string currentPropertyName;
	/// <summary>
	/// While true, the filter state drops names whose HasData is true, and the writing state
	/// forwards only listed names. The constructor sets it to true after the first filter pass.
	/// </summary>
	internal bool compareMode;
	protected internal bool Disposed_;
	internal bool IsPropertyListEmpty()
	{
		bool RETURN;
		RETURN = (propertyNames as TStrings).Count == 0;
		return RETURN;
	}

	/// <summary>
	/// Runs a filter pass over updateObject.tr's DefineProperties with tt as Root and ts as
	/// Ancestor. The first call always runs. Later calls run only while names remain, and they can
	/// only remove names, never add them.
	/// </summary>
	internal void ApplyAncestorFilter()
	{
		if (!initialized || !this.IsPropertyListEmpty())
		{
			Root = updateObject.tt;
			Ancestor = updateObject.ts;
			filterState = TUpdateFilterState.usFilter;
			new TFilerAccess(updateObject.tr).DefineProperties(this);
		}
		initialized = true;
	}

	/// <summary>
	/// Names are added only before the first pass finishes. For example, with compareMode true on
	/// the first pass, a property reporting HasData true is added and removed at once, while one
	/// reporting false stays listed.
	/// </summary>
	internal void RecordPropertyName([In] string name, bool hasData)
	{
		int index;
		if (!initialized)
		{
			propertyNames.Add(name);
		}
		if (compareMode & hasData)
		{
			TStringList list = propertyNames;
			index = list.IndexOf(name);
			if (index != -1)
			{
				list.Delete(index);
			}
		}
	}

	/// <summary>
	/// Writes the listed properties to a memory stream, rewinds it to 0, and reads them back.
	/// Nothing happens when no names remain.
	/// </summary>
	internal void RunFilterPass()
	{
		StreamHolder holder = default(StreamHolder);

		if (!this.IsPropertyListEmpty())
		{
			holder.S = new TMemoryStream();
			try
			{
				WriteFilteredProperties(ref holder,
				this);
				holder.S.Position = 0;
				ReadFilteredProperties(ref holder,
				this);
			}
			finally
			{
				holder.S.Free();
				// The finally block sets compareMode to true even if writing or reading throws.
				compareMode = true;
			}
		}
	}

	public virtual void Dispose()
	{
		if (!Disposed_)
		{
			propertyNames.Free();
			Disposed_ = true;
		}
	}

	/// <summary>
	/// The base filer gets a null stream and a zero buffer size, so this object never reads or
	/// writes a stream itself; it only routes DefineProperty calls. ACompare affects only the first
	/// filter pass.
	/// </summary>
	public TUpdateFiler(TUpdateObject AUpdateObject, bool ACompare) : base(null as TStream, 0)
	{
		propertyNames = new TStringList();
		updateObject = AUpdateObject;
		compareMode = ACompare;
		ApplyAncestorFilter();
		compareMode = true;
	}

	/// <summary>
	/// Non-binary properties follow the same three-state routing as binary ones.
	/// </summary>
	public override void DefineProperty([In] string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
	{
		switch (filterState)
		{
			case TUpdateFilterState.usFilter:
				this.RecordPropertyName(Name, HasData);
				break;
			case TUpdateFilterState.usReading:
				// CompareText matches names case-insensitively. Only the callback for the name
				// just read from the stream consumes data, so every other property's reader is
				// skipped.
				if (ReadData != null && Elrevia.Vcl.Units.SysUtils.CompareText(Name, currentPropertyName) == 0)
				{
					ReadData(reader);
				}
				break;
			case TUpdateFilterState.usWriting:
				// Because compareMode is true after construction, in practice only names still in
				// propertyNames are passed on to the writer.
				if ((WriteData != null && !compareMode) || propertyNames.IndexOf(Name) != -1)
				{
					writer.DefineProperty(Name, ReadData, WriteData, HasData);
				}
				break;
		}
	}

	public override void DefineBinaryProperty([In] string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData)
	{
		ReadDataHolder holder = default(ReadDataHolder);
		holder.ReadData = ReadData;
		switch (filterState)
		{
			case TUpdateFilterState.usFilter:
				this.RecordPropertyName(Name, HasData);
				break;
			case TUpdateFilterState.usReading:
				if (Elrevia.Vcl.Units.SysUtils.CompareText(Name, currentPropertyName) == 0)
				{
					ReadBinaryProperty(ref holder,
					this);
				}
				break;
			case TUpdateFilterState.usWriting:
				if (propertyNames.IndexOf(Name) != -1)
				{
					writer.DefineBinaryProperty(Name, holder.ReadData, WriteData, HasData);
				}
				break;
		}
	}

	/// <summary>
	/// There is nothing to flush, because the base filer has no stream; the separate TWriter and
	/// TReader handle the data.
	/// </summary>
	public override void FlushBuffer()
	{
	}

	static TUpdateFiler()
	{
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Update).TypeHandle);
	}

	/// <summary>
	/// Writing uses updateObject.tr as Ancestor and tu as Root and drives updateObject.ts's
	/// DefineProperties. DefineProperty then forwards each listed property to this writer.
	/// </summary>
	private static void WriteFilteredProperties([In] ref StreamHolder holder,[In] TUpdateFiler filer)
	{
		filer.writer = new TWriter(holder.S, 1024);
		try
		{
			filer.Ancestor =  filer.updateObject.tr;
			filer.Root = filer.updateObject.tu;
			filer.filterState = TUpdateFilterState.usWriting;
			new TFilerAccess(filer.updateObject.ts).DefineProperties(filer);
			// Two list-end markers are written. The reading loop stops at the first one.
			filer.writer.WriteListEnd();
			filer.writer.WriteListEnd();
		}
		finally
		{
			(filer.writer as TFiler).Free();
			filer.writer = null;
		}
	}

	private static void ReadFilteredProperties([In] ref StreamHolder holder,[In] TUpdateFiler filer)
	{
		// Reading uses no ancestor and updateObject.tt as Root. Each property name read from the
		// stream triggers a full DefineProperties call on updateObject.tr, and the matching
		// callback reads that property's value.
		filer.reader = new TReader(holder.S, 1024);
		try
		{
			(filer.reader as TFiler).Ancestor = null;
			(filer.reader as TFiler).Root = filer.updateObject.tt;
			filer.filterState = TUpdateFilterState.usReading;
			while (!filer.reader.EndOfList())
			{
				filer.currentPropertyName = filer.reader.ReadStr();
				new TFilerAccess(filer.updateObject.tr).DefineProperties(filer);
			}
		}
		finally
		{
			(filer.reader as TFiler).Free();
		}
	}

	/// <summary>
	/// Expects a value tag, then a 4-byte size, then that many bytes. These bytes are copied into a
	/// fresh memory stream, rewound to 0, and handed to the property's read callback. For example,
	/// a size of 3 copies three bytes. A negative size gives an empty buffer.
	/// </summary>
	private static void ReadBinaryProperty([In] ref ReadDataHolder holder,[In] TUpdateFiler filer)
	{
		TMemoryStream stream;
		int size = 0;
		byte[] buffer;

		filer.reader.ReadValue();
		stream = new TMemoryStream();
		try
		{
			filer.reader.Read(ref size, sizeof(int));
			stream.SetSize(size);
			buffer = new byte[size < 0 ? 0 : size];
			filer.reader.Read(ref buffer, size);
			stream.Write(buffer, size);
			stream.Position = 0;
			holder.ReadData(stream);
		}
		finally
		{
			stream.Free();
		}
	}
}

}
