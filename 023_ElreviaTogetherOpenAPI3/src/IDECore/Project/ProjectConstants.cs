/*
 * Defines the UML version enumeration, numbered from UML15 = 0, and the default root folder names
 * for model support and library support.
 */
using System;

namespace Elrevia.Together.OpenAPI3.IDECore.Project
{
    public enum UMLVersion
    {
        UML15 = 0,
        UML20 = 1
    };


    public struct ProjectConstants
    {
        public const String DEFAULT_MODEL_SUPPORT_ROOT_FOLDER = "ModelSupport";

		public const String LIBRARIES_MODEL_SUPPORT_ROOT_FOLDER = "LibrarySupport";

	}
}
