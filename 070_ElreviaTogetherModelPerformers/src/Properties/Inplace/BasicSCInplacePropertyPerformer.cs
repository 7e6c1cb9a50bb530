/*
 * Abstract base for the inplace property performers that work on SCI code elements. It adds a
 * helper that turns a scope into its class.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using static Elrevia.Together.OpenAPI3.Model.Utils.Propertypaths.Elements;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.BasicPerformers;

using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers.Properties.Inplace {
    /// <summary>
    ///  Abstract base class for all inplace property performers
    /// </summary>
    public abstract class BasicSCInplacePropertyPerformer : BasicInplacePropertyPerformer {
        
        /// <summary>
        /// Returns the class behind a class part. Any other kind of scope, including null, yields
        /// null.
        /// </summary>
        protected virtual SciClass getClassScope( SciScope a_scope ) {
            SciClass classScope = null;
            if ( a_scope is SciClassPart )
                classScope = ((SciClassPart)a_scope).CorrespondingClass;
            return classScope;
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        protected BasicSCInplacePropertyPerformer() {
        }
    }
}
