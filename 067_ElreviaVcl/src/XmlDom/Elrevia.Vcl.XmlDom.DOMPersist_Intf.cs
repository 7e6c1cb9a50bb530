using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl.XmlDom
{
    /// <summary>
    /// Interface IDOMPersist
    /// </summary>
    public interface IDOMPersist
    {
        string xml { get; }

        #region Methods
        /// <summary>
        /// Method asyncLoadState
        /// </summary>
        /// <returns>int</returns>
        int asyncLoadState();

		/// <summary>
		/// Method load
		/// </summary>
		/// <param name="source">source</param>
		/// <returns>true-success</returns>
		Elrevia.Delphi.WordBool load([OleVariant] object source);

		/// <summary>
		/// Method loadFromStream
		/// </summary>
		/// <param name="stream">stream</param>
		/// <returns>true-success</returns>
        Elrevia.Delphi.WordBool loadFromStream([In] TStream stream);

        /// <summary>
        /// This overload takes a plain System.IO.Stream, so callers with a .NET stream need not
        /// wrap it in a TStream. Implementers must provide both overloads.
        /// </summary>
        Elrevia.Delphi.WordBool loadFromStream([In] System.IO.Stream stream);
        
		/// <summary>
		/// Method loadxml
		/// </summary>
		/// <param name="Value">value</param>
		/// <returns>true-success</returns>
		Elrevia.Delphi.WordBool loadxml([In] string Value);
        
		/// <summary>
		/// Method save
		/// </summary>
		/// <param name="destination">destination</param>
		void save([OleVariant] object destination);

		/// <summary>
		/// Method saveToStream
		/// </summary>
		/// <param name="stream">stream</param>
		void saveToStream([In] TStream stream);

        /// <summary>
        /// This is the System.IO.Stream counterpart of the TStream save overload. Implementers must
        /// keep both overloads writing the same content.
        /// </summary>
        void saveToStream([In] System.IO.Stream stream);

		/// <summary>
		/// Method set_OnAsyncLoad
		/// </summary>
		/// <param name="Sender">Component</param>
		/// <param name="EventHandler">EventHandler</param>
		void set_OnAsyncLoad([In] object   Sender, 
                                 TAsyncEventHandler EventHandler);

        #endregion
    }
}
