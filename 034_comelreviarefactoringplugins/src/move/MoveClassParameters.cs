/*
 * Holds the input for moving classes: a non-empty array of classes and a target namespace name.
 * The name starts as the qualified name of the namespace holding the first class and can be
 * changed with setDestination.
 */
using com.elrevia.refactoring.gate;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.move
{
	public class MoveClassParameters : RefactoringParameters
	{
		private string destination;

		private SciClass[] classes;

		public MoveClassParameters(SciClass[] classes)
		{
			if (classes == null || classes.Length == 0) {
				throw new java.lang.IllegalArgumentException("'classes' parameter should be an array with at least one element");
			}
			this.classes = classes;
			destination = ((SciElement) SciGateAccess.getGate().getContainingNamespace(classes[0])).getQualifiedName();
		}

		/// <summary>
		/// The project is taken from the first class, which relies on the array having at least one
		/// element.
		/// </summary>
		public override SciProject getProject()
		{
			return classes[0].getProject();
		}

		public virtual SciClass[] getClasses()
		{
			return classes;
		}

		public virtual string getDestination()
		{
			return destination;
		}

		public virtual void setDestination(string destination)
		{
			this.destination = destination;
		}

		public virtual void setClasses(SciClass[] classes)
		{
			this.classes = classes;
		}
	}
}
