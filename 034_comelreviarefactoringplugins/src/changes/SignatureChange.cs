/*
 * Replaces the parameter list of one operation with given parameter strings. perform calls the
 * Changer in a fixed order on the same operation: parameters first, then the optional overrides
 * modifier reset, then makeNew with false. The preview shows the operation through addNode with
 * true, and the node is not registered with the NodesKeeper.
 */
using com.elrevia.refactoring.plugins.changer;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.plugins.changes
{
	[JavaInterfaces("1;com/elrevia/refactoring/plugins/changes/Change;")]
	public class SignatureChange : Change
	{
		private SciOperation operation;
		/// <summary>
		/// Parameter texts go unchanged to changeParameters; their format is fixed by the code that
		/// builds this change.
		/// </summary>
		private string[] parameters;
		private bool resetOverridesModifier;

		public SignatureChange(SciOperation operation, string[] parameters, bool resetOverridesModifier)
		{
			this.operation = operation;
			this.parameters = parameters;
			this.resetOverridesModifier = resetOverridesModifier;
		}

		public virtual void createPreviewNode(PreviewTreeBuilder builder, com.elrevia.refactoring.plugins.util.preview.NodesKeeper vault)
		{
			builder.addNode(operation, true);
		}

		public virtual void perform(Changer changer, com.elrevia.refactoring.plugins.util.preview.NodesKeeper vault)
		{
			changer.changeParameters(operation, parameters);
			if (resetOverridesModifier)
			{
				changer.resetOverridesModifier(operation);
			}
			changer.makeNew(operation, false);
		}

		public virtual SciFile[] getAffectedFiles()
		{
			return new SciFile[]
			{
				operation.getContainingFile()
			};
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
