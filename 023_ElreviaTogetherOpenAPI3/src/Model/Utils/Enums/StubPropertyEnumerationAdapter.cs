namespace Elrevia.Together.OpenAPI3.Model.Utils.Enums {
    
    /// <summary>
    /// Implementation helper that implements all contract operations of Enumeration
    /// except navigation.
    /// Why it is needed:  The default implementation of all operations
    /// throws an exception as specified in the contract. Since the only added method
    /// nextElement, nextProperty, and nextEntry, the next operation and the String variants
    /// are only implicit usable after inheriting.
    /// When that inheritance takes place, this class has to implement all global::System.Object methods.
    /// </summary>
    internal abstract class StubPropertyEnumerationAdapter : global::Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration {
        
        /// <summary>
        /// The counting and random-access members always throw; only walking the sequence forward
        /// is supported.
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

        public abstract bool hasMoreElements();
        public abstract global::System.Object nextElement();
        public abstract Elrevia.Together.OpenAPI3.Model.Elements.Property next();

        public abstract void Reset();
    }
}
