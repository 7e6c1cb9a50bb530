using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Elements
{

/// <summary>
/// This interface manages Model evolution at the Model Tree level.
/// Each element of the model tree has a delta. Also top level model delta
/// specifies how many elements have been modified and in each modified
/// element tree every element has a delta as well. Iterators over
/// changed elements are also provided.
/// <br>
/// Deltas are fast and flexible way to implement different tasks. For
/// example, it is very effective to use deltas to check if the model has
/// been altered:
/// <pre>
/// boolean isModelChanged( Model model, ModelDelta mdelta ) {
/// 	if ( ( mdelta.isPartition() ) ||
/// 		( mdelta.getDetail() != Enums.ELEMENT_DELTA_DETAIL_NONE ) ) {
/// 		return true;
/// 	}
/// 	return !mdelta.getModifiedElements().isEmpty();
/// }
/// </pre>
/// Also deltas are the only one mechanism to detect quickly partition
/// changes (<code> MODEL_PARTITION_CHANGED </code>).
/// <p>
/// Deltas could be used to implement optimized saving routine:
/// <pre>
/// void save ( Model model, ModelDelta mdelta ) {
/// 	if ( mdelta.isPartition() ) {
/// 		model.save();
/// 		return;
/// 	}
/// 	IdEnumerator modifiedEntities = mdelta.getModifiedElements();
/// 	while ( modifiedEntities.hasNext() ) {
/// 		model.save( model.findElement( modifiedEntities.getNextId() ) );
/// 	}
/// }
/// </pre>
/// In a more complicated case synchronization deltas can be used to update
/// screen presentation.
/// 
/// @since TogetherSE 8.0.0
/// </summary>
public interface ModelDelta : ElementDelta
{
// *************** ModelDelta Queries ***************

/**
 * @since 2.0.5
 * Returns whether the model has undergone external modification and as a result the full update
 * is required (i.e. one of the following: the model is unloaded, or has been saved or loaded, 
 * or some element means that the model delta is beyond horizon).
 *
 * @since TogetherSE 5.5.0
 */
	bool isTotalUpdateRequired();

/**
 * Returns {@code IdEnumerator} of top-level reference collections, which contents has been 
 * modified since the last checkpoint marker in free flow mode or the last explicit 
 * checkpoint marker in controlled flow mode.
 *
 * @return {@code IdEnumerator} of modified top-level reference collections.
 * @since TogetherSE 5.5.0
 */
	IIdEnumerator getModifiedReferenceCollections();

/**
 * Returns {@code IdEnumerator} of top-level reference collections, which have been deleted 
 * since the last checkpoint marker in free flow mode or the last explicit 
 * checkpoint marker in controlled flow mode.
 *
 * @return {@code IdEnumerator} of deleted top-level reference collections.
 * @since TogetherSE 5.5.0
 */
	IIdEnumerator getDeletedReferenceCollections();

	/// <summary>
	/// Used together with isTotalUpdateRequired: when that returns true, per-element detail does
	/// not cover all that has changed and a full update is needed.
	/// </summary>
	ElementDeltaDetailEnumeration getChangedElementsDetail();

	/// <summary>
	/// The id is expected to be one returned by getModifiedReferenceCollections or
	/// getDeletedReferenceCollections from this same delta.
	/// </summary>
	ElementDelta getReferenceCollectionDelta( int id );
}

}
