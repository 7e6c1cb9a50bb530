/*
 * Locks the participants of automatic dependency links. Each of the six overrides, the Can checks
 * and the matching operations alike, returns false at once when SciUtils reports the link as
 * automatic. Otherwise it returns whatever the base DMLinkPerformer decides. Because the
 * operations are guarded as well as the checks, a caller that skips the check still cannot change
 * such a link.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
	/**
	 * Factory class of <CODE>DesignDependencyLinkPerformer</CODE>.
	 */
	public class DesignDependencyLinkPerformerFactory : PerformerFactory {
		//
		// Implements abstract methods
		//

		/**
		 * Create an <CODE>DesignDependencyLinkPerformer</CODE> object.
		 * @override
		 * @return Performer
		 */
		public Performer createPerformer() {
			return new DependencyLinkPerformer();
		}
	}

	/**
	 * Performer for enhancing a link with special features.
	 */
	public class DependencyLinkPerformer : DMLinkPerformer {

		/// <summary>
		/// For an automatic link this returns false without consulting the base, whatever role or
		/// participant is given.
		/// </summary>
		protected override bool DoCanAddParticipant(string sRole, Element objNewParticipant)
		{
			bool retVal = false;
			if (SciUtils.IsAutoDependencyLink(base.TheLink))
			{
				return retVal;
			}
			retVal = base.DoCanAddParticipant(sRole, objNewParticipant);
			return retVal;
		}

		protected override bool DoCanDeleteParticipant(string sRole, Element objParticipant)
		{
			bool retVal = false;
			if (SciUtils.IsAutoDependencyLink(base.TheLink))
			{
				return retVal;
			}
			retVal = base.DoCanDeleteParticipant(sRole, objParticipant);
			return retVal;
		}

		protected override bool DoCanReplaceParticipant(string sRole, Element objOldParticipant, Element objNewParticipant)
		{
			bool retVal = false;
			if (SciUtils.IsAutoDependencyLink(base.TheLink))
			{
				return retVal;
			}
			retVal = base.DoCanReplaceParticipant(sRole, objOldParticipant, objNewParticipant);
			return retVal;
		}

		protected override bool DoDeleteParticipant(string sRole, Element objParticipant)
		{
			bool retVal = false;
			if (SciUtils.IsAutoDependencyLink(base.TheLink))
			{
				return retVal;
			}
			retVal = base.DoDeleteParticipant(sRole, objParticipant);
			return retVal;
		}

		protected override bool DoAddParticipant(string sRole, Element objParticipant)
		{
			bool retVal = false;
			if (SciUtils.IsAutoDependencyLink(base.TheLink))
			{
				return retVal;
			}
			retVal = base.DoAddParticipant(sRole, objParticipant);
			return retVal;
		}

		/// <summary>
		/// Unlike DoCanReplaceParticipant, this method changes the link. An automatic link is left
		/// untouched, and false is reported as a failed replacement.
		/// </summary>
		protected override bool DoReplaceParticipant(string sRole, Element oldParticipant, Element newParticipant)
		{
			bool retVal = false;
			if (SciUtils.IsAutoDependencyLink(base.TheLink))
			{
				return retVal;
			}
			retVal = base.DoReplaceParticipant(sRole, oldParticipant, newParticipant);
			return retVal;
		}
	}
}
