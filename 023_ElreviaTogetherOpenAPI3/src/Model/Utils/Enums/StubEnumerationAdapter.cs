namespace Elrevia.Together.OpenAPI3.Model.Utils.Enums {
    
    /// <summary>
    /// Implementation helper that implements all contract operations of Enumeration
    /// except navigation next().
    /// 
    /// Why it is needed:  The default implementation of all operations
    /// throws an exception as specified in the contract. Since the only added global::System.Object
    /// method is nextElement(), it is not possible to inherit without a protocol implementation.
    /// </summary>
    internal abstract class StubEnumerationAdapter<T> : global::Elrevia.Together.OpenAPI3.Model.Enums.Enumeration {
        
        /// <summary>
        /// Subclasses must supply these two navigation members; every other member of the contract
        /// is given a fixed body below.
        /// </summary>
        public abstract bool hasMoreElements();
        public abstract global::System.Object nextElement();
        /// <summary>
        /// The counting and random-access members always throw. Callers can only walk the sequence
        /// with hasMoreElements and nextElement.
        /// </summary>
        public int getCount() {
            throw new global::System.Exception("Do not count enumerations");
        }

        public global::System.Object getElementAt(int index) {
            throw new global::System.Exception("Do not access enumerations randomly");
        }

        public global::System.Collections.ICollection Collection { 
            get { 
                throw new global::System.Exception("This is Enumeration, not a Collection");
            }
        }


        public bool hasElement(global::System.Object objElement) {
            throw new global::System.Exception("This is Enumeration, not a Collection");
        }

        public int IndexOf(global::System.Object objElement) {
            throw new global::System.Exception("This is Enumeration, not a Collection");
        }
        public abstract T next();

        public abstract void Reset();

    }
}
