/*
 * Copies the values of non-stored properties from an ancestor object onto an object, using a filer
 * that runs in three states. The constructor runs Filter in the usFilter state, which collects the
 * names that the object declares through DefineProperties. Update then writes the ancestor's
 * matching properties into a memory stream in the usWriting state, rewinds it, and replays the
 * stream against the object in the usReading state. DefineProperty and DefineBinaryProperty switch
 * on State, so Root, Ancestor and State must be set before each DefineProperties call.
 */
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.TypInfo;

namespace Elrevia.Vcl.Design.Update
{

//----------------------------------------------------------------------------------------------------------------------

public class TUpdateFiler : TFiler, System.IDisposable
{

/// <summary>
/// Holds the one memory stream that WriteProperties fills and ReadProperties then consumes during a
/// single Update.
/// </summary>
internal struct StreamFrame
{
	internal TMemoryStream S;
}

/// <summary>
/// Carries the binary property's read callback into ReadBinaryProperty.
/// </summary>
internal struct BinaryFrame
{
	internal TStreamProc ReadData;
}

/// <summary>
/// Names still to be copied. Names are added only on the first Filter pass, and later passes only
/// remove them.
/// </summary>
internal TStringList PropertyNames;
internal TUpdateObject UpdateObject;
internal TWriter Writer;
internal TReader Reader;
internal bool Filtered;
/// <summary>
/// Selects which branch the DefineProperty overrides take.
/// </summary>
internal TUpdateFilterState State;
/// <summary>
/// The name last read from the stream, which the reading branch matches against.
/// </summary>
internal string PropertyName;
internal bool Compare;
protected internal bool Disposed_;

static TUpdateFiler()
{
	// Forces the type initializer of Unit to run before this class is used.
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}


internal bool NoProperties() => PropertyNames.Count == 0;

internal void Filter()
{
	// Later calls run again only while names remain, so an emptied list ends all further
	// filtering.
	if (!Filtered || !NoProperties())
	{
		Root = UpdateObject.FRoot;
		Ancestor = UpdateObject.FAncestor;
		State = TUpdateFilterState.usFilter;
		new TFilerAccess(UpdateObject.FObject).DefineProperties(this);
	}
	Filtered = true;
}

internal void AddProperty([System.Runtime.InteropServices.In] string name, bool hasData)
{
	if (!Filtered) this.PropertyNames.Add(name);
	// With Compare true, a name that has data is added and then removed at once. So A (no data)
	// and B (has data) leave only [A].
	if (this.Compare & hasData)
	{
		int index;
		TStringList names = this.PropertyNames;
		index = names.IndexOf(name);
		if (index != -1) names.Delete(index);
	}
}

internal void Update()
{
	if (!NoProperties())
	{
		StreamFrame frame;
		frame.S = new TMemoryStream();
		try
		{
			// Update reaches this point only when names remain.
			WriteProperties(ref frame, this);
			frame.S.Position = 0L;
			ReadProperties(ref frame, this);
		}
		finally
		{
			frame.S.Free();
			// Compare ends true even if the copy throws.
			Compare = true;
		}
	}
}


private static void WriteProperties([System.Runtime.InteropServices.In] ref StreamFrame frame, [System.Runtime.InteropServices.In] TUpdateFiler filer)
{
	filer.Writer = new TWriter(frame.S, 1024);
	try
	{
		// The object acts as the ancestor here, so the writer compares the ancestor's values
		// against the object's.
		filer.Ancestor = filer.UpdateObject.FObject;
		filer.Root = filer.UpdateObject.FAncestorRoot;
		filer.State = TUpdateFilterState.usWriting;
		new TFilerAccess(filer.UpdateObject.FAncestor).DefineProperties(filer);
		filer.Writer.WriteListEnd();
		filer.Writer.WriteListEnd();
	}
	finally
	{
		filer.Writer.Free();
		filer.Writer = null;
	}
}

private static void ReadProperties([System.Runtime.InteropServices.In] ref StreamFrame frame, [System.Runtime.InteropServices.In] TUpdateFiler filer)
{
	filer.Reader = new TReader(frame.S, 1024);
	try
	{
		filer.Reader.Ancestor = null;
		filer.Reader.Root = filer.UpdateObject.FRoot;
		filer.State = TUpdateFilterState.usReading;
		// Reading stops at the first list-end marker.
		while (!filer.Reader.EndOfList())
		{
			filer.PropertyName = filer.Reader.ReadStr();
			new TFilerAccess(filer.UpdateObject.FObject).DefineProperties(filer);
		}
	}
	finally
	{
		filer.Reader.Free();
	}
}

private static void ReadBinaryProperty([System.Runtime.InteropServices.In] ref BinaryFrame frame, [System.Runtime.InteropServices.In] TUpdateFiler filer)
{
	// Skips the value-type marker, then reads a 4-byte length followed by that many bytes.
	filer.Reader.ReadValue();
	TMemoryStream stream = new TMemoryStream();
	try
	{
		int size = default;
		byte[] buffer = default;
		filer.Reader.Read(ref size, 4);
		stream.Size = size;
		byte[] oldBuffer = buffer;
		int length = size;
		if (length < 0) length = 0;
		byte[] newBuffer = new byte[length];
		if (size > 0 && oldBuffer != null)
		{
			int count = oldBuffer.Length;
			if (count > size) count = size;
			if (count > 0) System.Array.Copy(oldBuffer, newBuffer, count);
		}
		buffer = newBuffer;
		filer.Reader.Read(ref buffer, size);
		stream.Write(buffer, size);
		// Rewinds so the callback reads from the start.
		stream.Position = 0L;
		frame.ReadData(stream);
	}
	finally
	{
		stream.Free();
	}
}


public TUpdateFiler(TUpdateObject AUpdateObject, bool ACompare) : base(null, 0)
{
	PropertyNames = new TStringList();
	UpdateObject = AUpdateObject;
	Compare = ACompare;
	// Filter sees the caller's Compare value, and every later call sees true.
	Filter();
	Compare = true;
}

public virtual void Dispose()
{
	if (!Disposed_)
	{
		PropertyNames.Free();
		Disposed_ = true;
	}
}

public override void DefineProperty([System.Runtime.InteropServices.In] string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
{
	switch (State)
	{
		case TUpdateFilterState.usFilter:
		AddProperty(Name, HasData);
		break;
		case TUpdateFilterState.usReading:
		// Names match case-insensitively.
		if (ReadData != null && Elrevia.Vcl.Units.SysUtils.CompareText(Name, PropertyName) == 0)
		{
			ReadData(Reader);
		}
		break;
		case TUpdateFilterState.usWriting:
		// While Compare is false, any property with a writer is written, whether or not it is
		// listed.
		if ((WriteData != null && !Compare) || PropertyNames.IndexOf(Name) != -1) Writer.DefineProperty(Name, ReadData, WriteData, HasData);
		break;
	}
}

public override void DefineBinaryProperty([System.Runtime.InteropServices.In] string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData)
{
	BinaryFrame frame;
	frame.ReadData = ReadData;
	switch (State)
	{
		case TUpdateFilterState.usFilter:
		AddProperty(Name, HasData);
		break;
		case TUpdateFilterState.usReading:
		if (Elrevia.Vcl.Units.SysUtils.CompareText(Name, PropertyName) == 0) ReadBinaryProperty(ref frame, this);
		break;
		case TUpdateFilterState.usWriting:
		if (PropertyNames.IndexOf(Name) != -1) Writer.DefineBinaryProperty(Name, frame.ReadData, WriteData, HasData);
		break;
	}
}

/// <summary>
/// Nothing is buffered here, and the Writer buffers its own output.
/// </summary>
public override void FlushBuffer()
{
}

}
//----------------------------------------------------------------------------------------------------------------------

}
