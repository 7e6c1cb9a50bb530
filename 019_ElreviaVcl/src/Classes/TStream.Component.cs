namespace Elrevia.Vcl.Classes
{
	// A component written to and read back from a stream whole (its form-file image), which no
	// file held: written from its callers (016's list view keeps its state across a new window so).
	public abstract partial class TStream
	{
		/// <summary>Writes Instance and what it owns as a root component (signature first).</summary>
		public void WriteComponent(System.ComponentModel.Component Instance)
		{
			TWriter Writer = new TWriter(this, 4096);
			try { Writer.WriteRootComponent(Instance); }
			finally { Writer.Free(); }
		}

		/// <summary>Reads back into Instance what WriteComponent wrote.</summary>
		public System.ComponentModel.Component ReadComponent(System.ComponentModel.Component Instance)
		{
			TReader Reader = new TReader(this, 4096);
			try { return Reader.ReadRootComponent(Instance); }
			finally { Reader.Free(); }
		}
	}
}
