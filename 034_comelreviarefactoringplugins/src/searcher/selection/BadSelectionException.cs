/*
 * Error raised when a text selection cannot be resolved into what a refactoring needs.
 */
using System;

namespace com.elrevia.refactoring.plugins.searcher.selection
{
    public class BadSelectionException : com.elrevia.refactoring.service.RefactoringException
    {
        public BadSelectionException(System.String message)
            : base(message)
        {
        }
    }
}
