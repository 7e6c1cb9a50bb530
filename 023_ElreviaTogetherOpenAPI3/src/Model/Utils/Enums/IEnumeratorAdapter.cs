using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Utils.Enums {
    /// <summary>
    /// Adpater for transforming a <see cref="Elrevia.Together.OpenAPI3.Model.Enums.Enumeration"/> to
    /// an ANSI .NET Framework <see cref="System.Collections.IEnumerator"/>.
    /// 
    /// The implementation invokes the <see cref= "IEnumerator.MoveNext()" />  to create true Current objects.
    /// The Method <see cref="IEnumerator.Reset()"/> resets the enumeration, but it doesn't consume memory
    /// by collecting the results of the enumeration in any manner.
    /// </summary>
    public class IEnumeratorAdapter : IEnumerator {
        /// <summary>
        /// The enumeration being wrapped. A null value is stored without a check, and the first
        /// call to MoveNext then throws.
        /// </summary>
        private Enumeration enumeration;
        /// <summary>
        /// Holds null before the first call to MoveNext and after the end, instead of the exception
        /// that IEnumerator specifies for those positions.
        /// </summary>
        private object curObj;

        /// <summary>
        /// Creates the new adapter for the given <see cref="Elrevia.Together.OpenAPI3.Model.Enums.Enumeration"/> object. 
        /// </summary>
        /// <param name="enumeration">an arbitrary <see cref="Elrevia.Together.OpenAPI3.Model.Enums.Enumeration"/>.
        /// </param>
        public IEnumeratorAdapter(Enumeration enumeration) {
            this.enumeration = enumeration;
        }
        /// <summary>
        /// Implementation of IEnumerator.MoveNext: Sets the enumerator to the
        /// next  element in the enumration. All further  calls to the Current
        /// property returns this element.
        /// </summary> 
        /// <returns>true if the enumerator was successfully advanced to the next element.</returns>
        /// <seealso cref="IEnumerator.MoveNext"/>
        public bool MoveNext() {
            if (!enumeration.hasMoreElements()) {
                curObj = null; // just to have notify the end of enumerartion.
                return false;
            }
            curObj = enumeration.nextElement();
            // A null element makes MoveNext return false, so a foreach loop stops at the first
            // null element even when more elements follow.
            return curObj != null;
        }

        /// <summary>
        /// Implementation of IEnumerator.Reset: Sets the enumerator <see cref="IEnumerator.Current"/> property to its initial value,
        ///  which is equal to the  enumerator property of the collection.  
        /// </summary>
        ///<remarks>
        /// This  method  can be called any time to set the  <see cref="IEnumerator.Current"/> object  to null (Nothing in 
        ///Visual Basic) before the first  element in the collection and before calling <see cref="IEnumerator.MoveNext"/>. 
        /// 
        ///<para> This method  is typically used  when the enumerator
        ///cursor is set to a location one element before the first element of the collection. In that respect it is not different
        /// from creating
        /// a new enumerator.</para>
        /// <para>
        /// Some enumerators may not support resetting. In this case an <see cref="global::System.NotSupportedException"/> is thrown.
        ///</para>
        ///</remarks>
        /// <seealso cref="IEnumerator.Reset"/>
        public void Reset() {
            // Resets the wrapped enumeration as well. For the merged enumerations this rewinds
            // only their own cursor, not the enumerations they chain.
            enumeration.Reset();
            curObj = null;
        }

        /// <summary>
        /// Implementation of IEnumerator&lt;T&gt;.Current: Gets the current <see cref="System.Object"/>
        /// pointed by the enumerator.
        /// </summary>
        /// <value> the current Object.
        /// 
        /// </value>
        /// <seealso cref="IEnumerator.Current"
        ///          />
        public object Current {
            get { return curObj; }
        }
    }
}
