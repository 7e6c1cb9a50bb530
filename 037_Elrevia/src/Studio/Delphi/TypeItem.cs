/*
 * Pairs a symbol with the name and unit name given to its base, and orders items by their ToString
 * text, which GetTypeList's sort relies on. Comparing with anything that is not a TypeItem throws
 * ArgumentException.
 */
using System;
using Elrevia.Studio.Refactoring;
using Elrevia.Delphi;

namespace Elrevia.Studio.Delphi {
    class TypeItem : BaseImportStruct, IComparable {
        private Symbol sym;

        public TypeItem(string name, string unitName, Symbol symbol) : base(name, unitName) {
            this.sym = symbol;
        }
        
		public int CompareTo(object x)
		{
			if ( !(x is TypeItem) )
				throw new System.ArgumentException("Argument must be of type TypeItem.");
				
			return this.ToString().CompareTo(x.ToString());
		}

        public Symbol symbol {
            get { return sym; }
        }
    }
}
