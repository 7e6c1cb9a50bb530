namespace Elrevia.Vcl.Classes
{
	public abstract partial class TStream
	{
		/// <summary>Writes Instance and the components it owns into the stream, as a form file's
		/// binary form (the clipboard's component format).</summary>
		public void WriteComponent(System.ComponentModel.Component Instance) {
			TWriter Writer = new TWriter(this, 4096);
			try {
				Writer.WriteRootComponent(Instance);
			}
			finally {
				Writer.Free();
			}
		}
	}
}
