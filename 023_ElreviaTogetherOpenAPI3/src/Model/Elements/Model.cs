using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;
using paths=Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using System;
using System.Collections ;

namespace Elrevia.Together.OpenAPI3.Model.Elements {
	
/// <summary>
/// One model object serves as entity, element, property map, link and container at once, so a Model
/// can be passed anywhere one of those interfaces is expected.
/// </summary>
public partial interface Model : Entity, Element, PropertyMap, Link, Container
{
	/// <summary>
	/// Attempts to locate ReferenceCollection by id or with the specified unique name. 
	/// The model is searched to the deepest level.
	/// If failed to find ReferenceCollection exception shall be thrown.
	/// </summary>
	/// <param name="uniqueName">- unique name of the desired reference collection</param>
	/// <returns>reference collection</returns>
	ReferenceCollection findReferenceCollection(UniqueName uniqueName);
    
	/// <summary>
	/// Attempts to locate Reference with the specified unique name. 
	/// The model is searched to the deepest level.
	/// If failed to find Reference exception shall be thrown.
	/// </summary>
	/// <param name="uniqueName">- unique name of the desired reference</param>
	/// <returns>reference</returns>
	Reference findReference(ReferenceUniqueName uniqueName);
	
	
// *************** Template Creation ***************

/**
 * Creates new detached entity
 *
 * @return Entity - model user object
 */
	Entity createEntityTemplate();

/**
 * Creates new detached reference collection
 *
 * @return ReferenceCollection - model user object
 */
	ReferenceCollection createReferenceCollectionTemplate();

/**
 * Creates new detached reference
 *
 * @return Reference - model user object
 */
	Reference createReferenceTemplate();

/**
 * Creates new detached entity from the original
 *
 * @param Entity original
 * @return Entity - model user object
 */
	Entity createEntityTemplate(Entity original);

/**
 * Creates new detached reference collection from the original
 *
 * @param ReferenceCollection - model user object
 * @return ReferenceCollection - model user object
 */
	ReferenceCollection createReferenceCollectionTemplate(ReferenceCollection original);

/**
 * Creates new detached reference from the original
 *
 * @param Reference - model user object
 * @return Reference - model user object
 */
	Reference createReferenceTemplate(Reference original);

// *************** Meta Query ***************

/**
 * For the given MetaInfo's register element class returns
 * the corresponding MetaInfo object, <code>null</code> otherwise
 *
 * @param registrationClass full class name
 * @return MetaInfo metainfo or <code>null</code>
 */
	MetaInfo getMetaInfo(String registrationClass);

/**
 * Returns array of all MetaInfo's supported by the given features 
 * such as OpenAPI level, providers in the current context etc.
 *
 * @return MetaInfo[] array of all MetaInfo's
 */
	MetaInfo[] MetaInfos
	{
		// The array returned depends on the OpenAPI level and providers present in the current
		// context, so it can vary between contexts.
		get;
	}

// *************** Finders ***************

/**
 * Attempts to locate entity, link or any other model element with the specified id.
 *
 * @param nId element id
 * @return Element element
 */
	Element findElement(int nId);

	/// <summary>
	/// Finds the element with this unique name.
	/// </summary>
	Element findElement(UniqueName uniqueName);

/**
 * Returns the model delta. In relative free flow mode changes from the last
 * checkpoint marker. In relative constrained flow mode changes from the last
 * checkpoint marker that has been explicitly made since the start of the flow.
 * In non-relative mode changes from the last checkpoint (implicit or explicit).
 *
 * @return ModelDelta model delta
 * @since TogetherSE 5.5.0
 */
	ModelDelta getModelDelta();

	/// <summary>
	/// Besides lookup by int id, an element can be found by string; the second overload searches by
	/// fully qualified name within the given scopes, and params lets the caller pass any number of
	/// them.
	/// </summary>
	Element findElement(String uin);
    Element findElement(String fqn, params Element[] scopes);

	/**
	 * Updates in the model the data of the given element.
	 * Only non-identifying data can be updated this way.
	 * Detached copies of model elements are created for example
	 * to set drawing style to an element, which is different
	 * from the original.
	 * 
	 * @param element to update
	 * @since 2.0.3
	 */
	void updateElement(Element element);
	
	
	/// <summary>
	/// In contrast to findReferenceCollection and findReference, which throw when nothing is found,
	/// the declarations here say nothing of what happens on a missing element; callers should not
	/// assume either a null or an exception.
	/// </summary>
	void updateEntity(Entity entity);
	
	void synchronizeExternalChanges();

    /// <summary>
    /// Grouped edits go through the transaction helper; the model delta returned by getModelDelta
    /// reports changes relative to checkpoint markers.
    /// </summary>
    ModelTransactionHelper getTransactionHelper();

	/// <summary>
	/// The clipboard and copy-helper types come from the Extension.ModelClipboard namespace under
	/// the alias paths.
	/// </summary>
	paths.IModelClipboard getModelClipboard();
	paths.ICopyHelper getCopyHelper();

	IModelResourceOptimizer getOptimizer();

/**
 * Returns array of incoming reference collections by specified destination.
 *
 * @param Entity destination
 * @return Entity[] incoming reference collections
 */
	Entity[] GetIncomingLinks(Entity destination);

	/// <summary>
	/// The result is a non-generic ICollection, so its items have to be cast by the caller.
	/// </summary>
	ICollection GetCachedReferenceCollections();
}
}
