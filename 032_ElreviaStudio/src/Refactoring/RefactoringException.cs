/*
 * An exception type that adds nothing to Exception; its three constructors pass the optional
 * message and inner exception straight to the base.
 */
using System;

namespace Elrevia.Studio.Refactoring
{
	public class RefactoringException : Exception
	{
        public RefactoringException() : base() {}
        public RefactoringException(string message) : base(message) {}
        public RefactoringException(string message, Exception innerException) : base(message, innerException) {}
	}
}
