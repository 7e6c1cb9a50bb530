/*
 * String keys for property editors shared across element kinds, such as aggregation kind,
 * navigability, visibility, multiplicity, stereotype, type, description, parameter direction, and
 * folder and file choosers. Most keys start with "$property.editor.common" or "$property.common".
 * CONSTRAINT_LANGUAGE_EDITOR alone starts with "$iproperty", so a search by prefix will not find
 * it.
 */
using System;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties {

    /// <summary>Common message keys, shared by items from the same group.</summary>
    public struct CommonEditors {
        public const String AGGREGATION_KIND = "$property.editor.common.aggregation_kind";
        public const String SUPPLIER_NAVIGABILITY = "$property.editor.common.supplier_navigability";
        public const String CLIENT_NAVIGABILITY = "$property.editor.common.client_navigability";
        public const String VISIBILITY = "$property.editor.common.visibility";
        public const String MULTIPLICITY = "$property.editor.common.multiplicity";
        public const String CARDINALITY = "$property.editor.common.cardinality";
        public const String STEREOTYPE_EDITOR = "$property.common.stereotype_editor";
        public const String TYPE_EDITOR = "$property.common.type_editor";
        public const String CONSTRAINT_LANGUAGE_EDITOR = "$iproperty.common.editor.ocl.language";
        public const String PARAMETER_DIRECTION_EDITOR = "$property.common.parameter_direction_editor";
        public const String NAMESPACE_FOLDER_EDITOR = "$property.common.namespace_folder_editor";
        public const String FOLDER_CHOOSER = "$property.common.folder_chooser";
        /// <summary>
        /// The key text names a namespace file chooser, so it differs from the constant name
        /// FILE_CHOOSER.
        /// </summary>
        public const String FILE_CHOOSER = "$property.common.namespace_file_chooser";
        public const String CLASS_STEREOTYPE = "$property.common.class_stereotype_editor";
        public const String CLASS_STEREOTYPE_SIMPLE = "$property.common.class_stereotype_simple_editor";
        public const String DESCRIPTION_EDITOR = "$property.editor.common.description_editor";
    }
}
