using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;

namespace Elrevia.Together.HyperLinks {
	/// <summary>
	/// Implementation of a <see cref="BatchActionProcessor"/> to deal with the hyperlinks
	/// of a model element.
	/// </summary>
	public class HyperLinksProcessor : BatchActionProcessor {
		private Element element;
		private ElementEnumeration toBeRemoved;
		private ElementEnumeration toBeAdded;
		private bool isChanged;

		/// <summary>
		/// Creates a new HyperlinksProcessor.
		/// </summary>
		/// <param name="element">The element whose hyperlinks should be adjusted.</param>
		/// <param name="toRemove">An enumeration of all <see cref="Element"/>s that
		///	are hyperlinked to the given element and need to be removed again.</param>
		/// <param name="toAdd">An enumeration of all <see cref="Element"/>s that
		///	are not hyperlinked with the give element yet and should be hyperlinked.</param>
		public HyperLinksProcessor(Element element, ElementEnumeration toRemove, ElementEnumeration toAdd) {
			this.element = element;
			this.toBeRemoved = toRemove;
			this.toBeAdded = toAdd;
			this.isChanged = false;
		}

		/// <summary>
		/// Processes the given element regarding its hyperlinks.
		/// </summary>
		/// <returns>
		/// BatchActionResult.Success if the processing of the element could be completed successfully.
		/// BatchActionResult.Abort if the processing fails for some reason.
		/// </returns>
		public BatchActionResult ProcessElement(Element objElement) {
			// The batch result stays Success unless one of the link calls throws, even when both
			// enumerations were already empty.
			BatchActionResult result = BatchActionResult.Success;
			// Removals run before additions, so an element listed in both ends up linked.
			try {
				// remove hyperlinks
				while (toBeRemoved.hasMoreElements()) {
					Element anotherElement = toBeRemoved.next();
					HyperLinkUtils.RemoveHyperlink(this.element, anotherElement);
					// This flag is set after each call returns, so a throw part way through still
					// leaves it true if an earlier link changed.
					isChanged = true;
				}
				// add hyperlinks
				while (toBeAdded.hasMoreElements()) {
					Element anotherElement = toBeAdded.next();
					HyperLinkUtils.AddHyperlink(this.element, anotherElement);
					isChanged = true;
				}
			} catch (Exception) {
				// an exception occurred while processing the element
				// returning Abort will terminate the whole process
				result = BatchActionResult.Abort;
			}
			return result;
		}

		/// <summary>
		/// Returns whether at least one link has been removed or added in the processed element, i.e.
		/// the batch processing has changed something.
		/// </summary>
		/// <returns>
		/// A bool, that is <code>true</code>, if at least one link has been changed, <code>false</code> otherwise.
		/// </returns>
		public bool IsChanged {
			get {
				return isChanged;
			}
		}
	}
}
