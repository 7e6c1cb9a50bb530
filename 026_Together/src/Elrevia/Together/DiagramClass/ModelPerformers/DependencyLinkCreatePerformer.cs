/*
 * Creates a dependency link as a design-space element in the default class diagram found from the
 * parent. DoCreate names the element, marks it as not a reference, and attaches Client and
 * Supplier participants taken from the performer's Client and Supplier. It then hands a link
 * descriptor built from them to SetDescriptor before the after-create hook runs. When no diagram,
 * no design-space diagram or no created element is found, it returns without setting a descriptor.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Model.Constants;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.DesignModel;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
/**
 * Factory class of <CODE>DependencyLinkCreatePerformer</CODE>.
 */
public class DependencyLinkCreatePerformerFactory : PerformerFactory {

    /**
     * Create an <CODE>DependencyLinkCreatePerformer</CODE> object.
     * @override
     * @return Performer
     */
    public Performer createPerformer() {
        return new DependencyLinkCreatePerformer();
    }
}

/**
 * Performer for creating an Link.
 */
public class DependencyLinkCreatePerformer : DMCreateLinkPerformer {
    //
    // Implements abstract methods
    //

    protected override void DoCreate() {
        Entity model = ModelSearchHelper.FindDefaultClassDiagram(base.Parent);
        if (model == null) {
            return;
        }
        IDSDiagram dsFilter = FindDSElement(model) as IDSDiagram;
        if (dsFilter == null) {
            return;
        }

        string metaclass = ChildMetaInfo.TheMetaclass;
        string newName = GetLocalizedMetaclassName(metaclass);
        // The name is built by DSUtils from the target diagram and the localized metaclass name.
        String elementName = DSUtils.GenerateNewDSElementName(dsFilter, newName);
        IDSDiagramElement newElement = dsFilter.CreateElement(metaclass, null);

        if (newElement != null) {
            newElement.setProperty("$name", elementName);
            newElement.IsReference = false;
            int clientId = base.Client.getUniqueName().getID();
            int supplierId = base.Supplier.getUniqueName().getID();

            // Each participant is added by the element's UID and then also given its numeric id;
            // createDesignLinkDescriptor receives those same ids below. participantCaller holds
            // the supplier end.
            IDSParticipant participantClient = newElement.getParticipants().AddByUID(
                "Client", DSUtils.getUid(base.Client.getUniqueName().getUin()));
            participantClient.setId(clientId);
            IDSParticipant participantCaller = newElement.getParticipants().AddByUID(
                "Supplier", DSUtils.getUid(base.Supplier.getUniqueName().getUin()));
            participantCaller.setId(supplierId);

            UniqueNameDescriptor descriptor = createDesignLinkDescriptor(
                newElement, clientId, supplierId);

            SetDescriptor(descriptor);
            AfterCreateDSElement(base.ChildMetaInfo, newElement, metaclass);
        }

    }
}
}
