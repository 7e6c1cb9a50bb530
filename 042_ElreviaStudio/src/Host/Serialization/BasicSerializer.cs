using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.CodeDom;
using Elrevia.Studio.Host.Serialization;
using System.Resources;

namespace Elrevia.Studio.Host.Serialization {
	// Simple serializer that is attached to our design container.  It
	// deserializes nothing and serializes to an empty statement collection.
	public class BasicSerializer : CodeDomSerializer {
		/// <summary>
		/// Nothing is read back for the container, so loading it creates nothing.
		/// </summary>
		public override object Deserialize(IDesignerSerializationManager manager, object codeObject) {
			return null;
		}

		public override object Serialize(IDesignerSerializationManager manager, object value) {
			CodeStatementCollection statements = new CodeStatementCollection();

			return statements;
		}
	}
}
