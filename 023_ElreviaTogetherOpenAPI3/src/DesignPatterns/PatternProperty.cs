/*
 * Holds reserved key names, each starting with $, under which pattern inputs and outputs are
 * stored. The trailing comments give the value type expected under each key.
 */
using System;


namespace Elrevia.Together.OpenAPI3.DesignPatterns
{
    public static class PatternProperty
    {
        /// <summary>
        /// The INPUT_ keys and INVOCATION_RECTANGLE group the values passed in to a pattern. The
        /// OUTPUT_ keys further down group the values it returns, such as elements, UI references
        /// and errors.
        /// </summary>
        public const String INPUT_CONTAINER         = "$container";         // Entity
        public const String INPUT_CLASS_DIAGRAM     = "$class_diagram";     // mt:DesignClassDiagram
        public const String INVOCATION_RECTANGLE    = "$invocation_rectangle";  //Rectangle
        public const String INPUT_ELEMENT           = "$in_element";        // Element
        public const String INPUT_ELEMENTS          = "$in_elements";       // Element[]
        public const String INPUT_LINKCLIENT		= "$in_linkclient";		//client end of link
        public const String INPUT_LINKSUPPLIER		= "$in_linksupplier";	//supplier end of link

        public const String OUTPUT_UI               = "$ui";                // NonVisualReferenceCollection
        public const String OUTPUT_ELEMENT          = "$out_element";       // Element
        public const String OUTPUT_ELEMENTS         = "$out_elements";      // Element[]
        public const String OUTPUT_ERRORS           = "$out_errors";        // PatternError[]

    }
}
