/*
 * Controls when a note link may be created: there must be a source, and when both ends are given,
 * exactly one of them must be a Note.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers.Create {
	public class NodeCreateNoteLinkPerformer:DMCreateLinkPerformer {
		protected override bool CanCreate(
			Entity parent,
			String childMetaclass,
			Entity template,
			Entity source,
			Entity destination) {
			Boolean result=false;
			if (source!=null) {
				// A link with only a source, and no destination yet, is allowed.
				result=true;
				if (destination!=null) {
					// Note to Class passes, while Note to Note and Class to Class are rejected;
					// the test compares metaclass names.
					if (((@"Note"==source.getUniqueName().getMetaclass()) && (@"Note"==destination.getUniqueName().getMetaclass())) || ((@"Note"!=source.getUniqueName().getMetaclass()) && (@"Note"!=destination.getUniqueName().getMetaclass()))) {
						result=false;
					}
				}
			}
			return result;
		}
	}// class
}
