namespace Elrevia.Vcl.Classes {
	public partial class TWriter {
		/// <summary>
		/// A collection as TReader reads it back (its value marker, then ReadCollection): each
		/// item's properties in a list, then the end of the items. No file held it; written from
		/// the header control, which saves its sections over a new window this way.
		/// </summary>
		public void WriteCollection(TCollection Value) {
			WriteValue(TValueType.vaCollection);
			if (Value != null)
				for (int I = 0; I < Value.Count; I++) {
					WriteListBegin();
					WriteProperties(Value[I]);
					WriteListEnd();
				}
			WriteListEnd();
		}
	}
}
