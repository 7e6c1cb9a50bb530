/*
 * Alias marker whose GetOriginalType names the TCollectionItem metaclass, for TAliasTypeAttribute
 * on item-class parameters.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes {

	public class TCollectionItemClass : Elrevia.Delphi.TAliasTypeBase {
		public TCollectionItemClass() {
		}

		public Type GetOriginalType() {
			return(typeof(TCollectionItem.MetaTCollectionItem));
		}
	}
}
