/*
 * Restricts where copied class members may be pasted. A Property or Operation is accepted only
 * when the target parent has the same metaclass as the copy's original parent. Any other metaclass
 * is accepted once the base check passes.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {

/**
 * Factory class of <CODE>ClassPastePerformer</CODE>.
 */
public class ClassPastePerformerFactory : PerformerFactory {
    //
    // Implements abstract methods
    //

    /**
     * Create an <CODE>ClassPastePerformer</CODE> object.
     * @override
     * @return Performer
     */
    public Performer createPerformer() {
        return new ClassPastePerformer();
    }
}
public class ClassPastePerformer : SciPastePerformer {
    //
    // Overriden operation from ElementPerformer
    //

    protected override bool DoCanPaste() {
		bool bRet = false;
		if (base.DoCanPaste()) {
			string metaclass = this.Subject.getUniqueName().getMetaclass();
			// Example: a Property copied from an Interface can go into another Interface but not
			// into a Class, even though both allow Property children.
			if ("Property".Equals(metaclass) || "Operation".Equals(metaclass)) {
				Entity copiedEntity = this.GetEntity(this.Subject);
				if (copiedEntity != null) {
					string copiedParentMetaClass = ((Element)copiedEntity.getParent()).getUniqueName().getMetaclass();
					string currentMetaClass = ((Element)this.Parent).getUniqueName().getMetaclass();
					if (currentMetaClass != null && currentMetaClass.Equals(copiedParentMetaClass)) {
						bRet = true;
					}
				}
			} else {
				bRet = true;
			}
		}
		return bRet;
	}

}
}
