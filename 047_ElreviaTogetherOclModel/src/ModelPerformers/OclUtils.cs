/*
 * Stores and reads a constraint's OCL parse errors as an object property named "oclErrors" on the
 * constraint entity. The body performer writes either the parser's error list or a one-item list
 * wrapped around a plain message. Other readers, such as the diagram decorator, get the list back
 * or join its messages into one text. Setting the list to null clears it.
 */
using System;
using System.Collections;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.Ocl;
using Elrevia.Together.Ocl.Model;

using com.tormera.modules.impl.ocl.cs;
using com.tormera.modules.impl.ocl.model;
using com.tormera.modules.impl.ocl.cs.haders;
using com.tormera.modules.impl.ocl.model.serialization;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using uk.ac.kent.cs.ocl20.semantics.model.contexts;
using uk.ac.kent.cs.ocl20.semantics;

namespace Elrevia.Together.Ocl.Model.ModelPerformers
{	
    public class OclUtils
    {
		private OclUtils() {}

		public static IList GetOclErrors(Entity constraint)
		{
            string constraintBody = constraint.getPropertyValue("$body");
            // The list is returned as stored; null means nothing is recorded or it was cleared,
            // while an empty list comes from a parse that reported no errors.
            return constraint.getObjectPropertyValue("oclErrors") as IList;
		}
        
        /// <summary>
        /// Joins every message with the platform newline, with none after the last; for example,
        /// errors "a" and "b" give "a", newline, "b". Returns null rather than an empty string when
        /// there are no errors.
        /// </summary>
        public static string GetOclErrorsText(Entity constraint)
        {
            System.Text.StringBuilder result = null;
            IList errors = OclUtils.GetOclErrors(constraint);
            
            if (errors != null)
            {
                if (errors.Count > 0)
                {
                    result = new System.Text.StringBuilder();
                    for (int i = 0; i < errors.Count; i++)
                    {
                        // Every item must be an OclExpressionMarker, otherwise the cast throws.
                        result.Append(((OclExpressionMarker) errors[i]).getMessage());
                        if (i != (errors.Count - 1))
                        {
                            result.Append(System.Environment.NewLine);
                        }
                    }
                }
            }
            return result != null ? result.ToString() : null;
        }

		internal static void SetOclErrors(Entity constraint, IList errors)
		{
			constraint.setObjectPropertyValue("oclErrors", errors);
		}

        /// <summary>
        /// Wraps a plain message so it can be stored in the same list shape that the parser
        /// produces.
        /// </summary>
        internal static void SetOclErrors(Entity constraint, string errorMessage)
        {
            IList errorStub = new System.Collections.ArrayList();
            errorStub.Add(new OclExpessionStub(errorMessage));
            SetOclErrors(constraint, errorStub);
        }
    
        /// <summary>
        /// Marker carrying a message only. Position, line and columns are all 0, its type is null,
        /// and every comparison reports equal, so it points at no location in the text.
        /// </summary>
        private class OclExpessionStub : OclExpressionMarker, java.lang.Comparable
        {
            private string message;

            public OclExpessionStub(string message)
            {
                this.message = message;
            }

            public string getMessage()
            {
                return this.message;
            }

            public int getAbsoluteStart()
            {
                return 0;
            }

            public int getAbsoluteEnd()
            {
                return 0;
            }

            public int getLineNumber()
            {
                return 0;
            }

            public bool hideText()
            {
                return false;
            }

            public int getStartColumn()
            {
                return 0;
            }

            public int getEndColumn()
            {
                return 0;
            }

            public void shift(int offset){}

            public OclExpressionMarker.OclExpressionMarkerType getType()
            {
                return null;
            }

            public int compareTo(object obj)
            {
                return 0;
            }
        }
    }
}
