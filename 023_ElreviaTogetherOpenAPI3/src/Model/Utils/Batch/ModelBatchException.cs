namespace Elrevia.Together.OpenAPI3.Model.Utils.Batch {
    
    /// <summary>
    ///  Occurs when mofidy method or other model methods  do not work correcly, generally caused  by a batch
    /// attribute or by a model succeeding status.
    /// 
    /// </summary>
    public class ModelBatchException : global::System.Exception {

 

        /// <summary>
        /// Constructs an instance of the exception with the specified detail message.</summary>
        ///
        /// <param name="message"></param> the detail message giving the specifics of the exceptional condition.
        public ModelBatchException(string message) : base(message) {

        }

        /// <summary>
        /// Constructor without a message; the Message property then holds the default text from
        /// System.Exception.
        /// </summary>
        public ModelBatchException() {
        }

}
}
