using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl.XmlDom
{
    /// <summary>
    /// Interface IDOMXSLProcessor
    /// </summary>
    public interface IDOMXSLProcessor
    {
        #region Properties
        /// <summary>
        /// source
        /// </summary>
        [Browsable(false)]
		object input
        {
            // The getter returns an OleVariant-marshalled object. Its runtime type depends on what
            // was assigned, so callers must check it before casting.
            [return: OleVariant]
            get;
			[param: In]
			[param: OleVariant]
			set;
        }
        
		/// <summary>
		/// destignation
		/// </summary>
		[Browsable(false)]
		object output
		{
			// The output is also exchanged as an OleVariant object, so any value the
			// implementation accepts can be assigned here.
			[return: OleVariant]
			get;
			[param: In]
			[param: OleVariant]
			set;
		}
        
		/// <summary>
		/// Type styleSheet
		/// </summary>
		[Browsable(false)]
		IDOMNode stylesheet
		{
			// Read-only. The interface offers no way to replace the stylesheet; it comes from the
			// implementation.
			get;
		}
        #endregion

        #region Methods
        /// <summary>
        /// Method setParameter
        /// </summary>
        /// <param name="Name">Name</param>
        /// <param name="Value">Value</param>
        /// <param name="namespaceURI">namespaceURI</param>
        void setParameter([In] string Name, 
                        [OleVariant] object Value,
                        [In] string namespaceURI);

        /// <summary>
        /// Declared with no arguments. Nothing in the interface says which state it clears, so
        /// callers should not rely on parameters set by setParameter surviving it.
        /// </summary>
        void reset();

        /// <summary>
        /// Returns a Delphi WordBool, not a .NET bool. Callers must convert it explicitly before
        /// using it in C# conditions.
        /// </summary>
        Elrevia.Delphi.WordBool transform();
        #endregion
    }
}
