/*
 * Holds one string value of a multi-valued property, reusing an interned copy when one exists.
 * Setting a value marks the owning element changed, and setting null removes this value from its
 * owner.
 */
namespace Elrevia.Together.DesignModel.DSModel.Impl {
	using System;

	internal class DSProperty : IDSProperty {
		private String val;

		private DSMultiProperty owner;

		public DSProperty(String sValue, DSMultiProperty source) {
			if (sValue != null) {
				// IsInterned returns null when no interned copy exists, so the given string is
				// kept.
				val = String.IsInterned(sValue);
				if (val == null) {
					val = sValue;
				}
			} else {
				val = sValue;
			}
			this.owner = source;
		}

		public String Name {
			get { return owner.Name; }
		}

		public String Value {
			get { return val; }
			set {
				if (value != null) {
					val = value;
					((DSModelImpl)DesignModelAccess.Model).registerChanged(Owner.DSElement, Owner.DSElement.IsReference);
				} else {
					owner.Remove(this);
					((DSModelImpl)DesignModelAccess.Model).registerChanged(Owner.DSElement, Owner.DSElement.IsReference);
				}
			}
		}

		public IDSMultiProperty Owner {
			get { return owner; }
		}
	}
}
