namespace com.tormera.modules.impl.ocl.gdmBridge
{
	/// <summary>
	/// A parameter of a model operation: a variable of the operation's constraints that knows its
	/// operation, so that a reference to it links to the operation's model element.
	/// </summary>
	public class AnonymousClassVariableDeclaration : uk.ac.kent.cs.ocl20.semantics.model.expressions.VariableDeclaration, uk.ac.kent.cs.ocl20.semantics.model.expressions.OperationParameterDeclaration
	{
		private uk.ac.kent.cs.ocl20.semantics.bridge.Operation operation;

		public AnonymousClassVariableDeclaration(string name, uk.ac.kent.cs.ocl20.semantics.bridge.Classifier type, uk.ac.kent.cs.ocl20.semantics.bridge.Operation operation) : base(name, type, null)
		{
			this.operation = operation;
		}

		public virtual uk.ac.kent.cs.ocl20.semantics.bridge.Operation getOperation()
		{
			return operation;
		}
	}
}
