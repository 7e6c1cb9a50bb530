/*
 * Expands macros in strings and file paths through Interop.expandMacros and turns a null result
 * into an empty string. The project argument has no effect on the expansion. The File overload
 * expands the path and wraps the result in a new File.
 */
using System;

using com.ms.vjsharp.lang;
using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.paths;

namespace com.elrevia.cbuilder.env
{
    public class EnvironmentManager
    //super:Object
    {

        public static String expandMacro(String macroString, IProjectNode project)
        {
            String text = Interop.expandMacros(macroString);
            if (text == null) 
                text = "";
            return text;
        } //method expandMacro

        public static String expandMacro(String macroString)
        {
            return expandMacro(macroString, (IProjectNode)null);
        } //method expandMacro

        public static java.io.File expandMacro(java.io.File file, IProjectNode project)
        {
            String result = expandMacro(file.getPath(), project);
            return new java.io.File(result);
        } //method expandMacro

    } //class EnvironmentManager
}
