/*
 * Keeps dependent elements in step with their suppliers after a model transaction. DependencyCache
 * holds one process-wide store of supplier-to-client id pairs, filled by the dependency
 * performers. PostProcessor walks the delta's deleted links, renamed links and changed dependency
 * links, rewrites "$state" on each affected live element, and prunes pairs that no longer apply.
 * GeneralizationLinkPostProcessor watches generalization and implementation links among deleted,
 * changed and new elements and clears the client's property cache instead.
 */
using System;
using System.Collections.Generic;
using Elrevia.Together.ModelBasics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.PostProcess;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Connect;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.MetaModel.ModelMetaDescription;
using Elrevia.Together.OpenAPI3.Architect.Plugin;
using Elrevia.Together.Core.Util;
using Elrevia.Together.OpenAPI3.Architect.Plugins;
using Elrevia.Together.OpenAPI3.Diagram.Placement;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Transaction;
using Elrevia.Together.DiagramClass.Util;

namespace Elrevia.Together.DiagramClass.PostProcess {
    /// <summary>
    /// Holds no instances; the static store is created on the first Instance access and then shared
    /// by every caller.
    /// </summary>
    internal class DependencyCache {
        private static IDependenciesStorage dependenciesCache;
        private DependencyCache() {
        }
        public static IDependenciesStorage Instance {
            get {
                if (dependenciesCache == null) {
                    dependenciesCache = new DependenciesStorage();
                }
                return dependenciesCache;
            }
        }
    }
    /// <summary>
    /// Handles each delta in three passes: deleted links, "$name" changes on links, then changed
    /// dependency links.
    /// </summary>
    internal class PostProcessor : ITransactionPostProcessor {
        private const int LinkElementType = 2;

        public PostProcessor() {
        }
        public void ProcessModelDelta(ModelDelta delta) {
            IdEnumeration deletedElementsEnum = delta.getDeletedElements();
            while (deletedElementsEnum.hasMoreElements()) {
                int elementID = deletedElementsEnum.next();
                // Only elements that can still be found and whose element type equals
                // LinkElementType are handled.
                Entity element = ModelAccess.getInstance().findElement(elementID) as Entity;
                if (element != null && element.getElementType() == LinkElementType) {
                    if ("Dependency Link".Equals(element.getUniqueName().getMetaclass())) {
                        int client = -1;
                        int supplier = -1;
                        // Both ids start at -1 and are passed by reference; what they hold
                        // afterwards picks the cache entries to touch and remove.
                        ActionUtils.a(element, ref supplier, ref client);
                        // Every client stored under the key is touched before the pair is removed;
                        // removing first would lose the clients to refresh.
                        IdEnumeration clientEnum = DependencyCache.Instance.Get(client);
                        while (clientEnum.hasMoreElements()) {
                            int clientToProcess = clientEnum.next();
                            ProcessActions(clientToProcess);
                        }
                        DependencyCache.Instance.Remove(client, supplier);
                    } else {
                        // For any other link metaclass, the link's own id is the key; its clients
                        // are touched and the whole entry is dropped.
                        IdEnumeration entryEnum = DependencyCache.Instance.Get(elementID);
                        while (entryEnum.hasMoreElements()) {
                            int clientToProcess = entryEnum.next();
                            ProcessActions(clientToProcess);
                        }
                        DependencyCache.Instance.Remove(elementID);
                    }
                }
            }
            ElementDeltaDetailEnumeration detailEnum = delta.getChangedElementsDetail();
            while (detailEnum.hasMoreElements()) {
                ElementDeltaDetail detail = detailEnum.next();
                // Only a "$name" property change on a link-type element matters here, and the
                // cache entry is kept because the element still exists.
                if (detail != null) {//if name was changed
                    int elementID = detail.ElementId;
                    Entity element = ModelAccess.getInstance().findElement(elementID) as Entity;
                    if (element != null && element.getElementType() == LinkElementType && detail.DetailType == ElementDeltaDetailType.PropertyChanged) {
                        PropertyChangedDetail changedProperty = detail.Detail as PropertyChangedDetail;
                        if (changedProperty != null) {
                            string propertyName = changedProperty.PropertyName;
                            if ("$name".Equals(propertyName)) {
                                IdEnumeration clientEnum = DependencyCache.Instance.Get(elementID);
                                while (clientEnum.hasMoreElements()) {
                                    int clientToProcess = clientEnum.next();
                                    ProcessActions(clientToProcess);
                                }
                            }
                        }
                    }
                }
            }
            // For a changed dependency link, the element in supplier is touched directly, without
            // a cache lookup, and then the pair is removed.
            IdEnumeration changedEnum = delta.getChangedElements();
            while (changedEnum.hasMoreElements()) {
                int changedID = changedEnum.next();
                Entity changedElement = ModelAccess.getInstance().findElement(changedID) as Entity;
                if (changedElement != null &&
                    changedElement.getElementType() == LinkElementType &&
                    "Dependency Link".Equals(changedElement.getUniqueName().getMetaclass())) {
                    int client = -1;
                    int supplier = -1;
                    ActionUtils.a(changedElement, ref supplier, ref client);
                    ProcessActions(supplier);
                    DependencyCache.Instance.Remove(client, supplier);
                }
            }
        }
        /// <summary>
        /// Writes "$state" twice, for example "x" then "x_" then "x", so the stored value ends
        /// unchanged while the element is still written to. Ids that cannot be found or belong to
        /// deleted elements are skipped.
        /// </summary>
        private void ProcessActions(int clientToProcess) {
            Element client = ModelAccess.getInstance().findElement(clientToProcess);
            if (client != null && !client.isDeleted()) {
                string oldValue = client.getPropertyValue("$state");
                client.setPropertyValue("$state", oldValue + "_");
                client.setPropertyValue("$state", oldValue);
            }
        }
    }
    /// <summary>
    /// Clears cached properties on the client of each generalization or implementation link that
    /// appears in a transaction.
    /// </summary>
    internal class GeneralizationLinkPostProcessor : ITransactionPostProcessor {
        private const int LinkElementType = 2;

        public void ProcessModelDelta(ModelDelta delta) {
            IdEnumeration deletedEnum = delta.getDeletedElements();
            while (deletedEnum.hasMoreElements()) {
                int elementID = deletedEnum.next();
                HandleElement(elementID);
            }
            IdEnumeration changedEnum = delta.getChangedElements();
            while (changedEnum.hasMoreElements()) {
                int elementID = changedEnum.next();
                HandleElement(elementID);
            }
            IdEnumeration newEnum = delta.getNewElements();
            while (newEnum.hasMoreElements()) {
                int elementID = newEnum.next();
                HandleElement(elementID);
            }
        }
        private void HandleElement(int elementID) {
            Entity element = ModelAccess.getInstance().findElement(elementID) as Entity;
            // Missing elements and elements whose type is not LinkElementType are ignored.
            if (element == null || element.getElementType() != LinkElementType) {
                return;
            }
            string metaclass = element.getUniqueName().getMetaclass();
            if ("Generalization Link".Equals(metaclass) || "Implementation Link".Equals(metaclass)) {
                int client = -1;
                int supplier = -1;
                ActionUtils.a(element, ref client, ref supplier);
                RefreshInheritanceProperties(client);
            }
        }
        /// <summary>
        /// Only live elements that implement PropertyCache are cleared; any other client is left
        /// alone.
        /// </summary>
        private void RefreshInheritanceProperties(int clientID) {
            Element client = ModelAccess.getInstance().findElement(clientID);
            PropertyCache clientCache = client as PropertyCache;
            if (clientCache != null && !client.isDeleted()) {
                clientCache.ClearPropertyCache(null, true);
            }
        }
    }
}
