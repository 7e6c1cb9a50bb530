/*
 * Immutable record of one element change: the constructor stores an element ID, a detail type and
 * an untyped detail object, and the read-only properties return them unchanged. Nothing checks
 * that Detail matches DetailType.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Elements;

internal class ElementDeltaInfo : ElementDeltaDetail {

    private int elementId;
    private ElementDeltaDetailType detailType;
    private System.Object detail;

    public ElementDeltaInfo(int nElementId, ElementDeltaDetailType enType, System.Object objDetail) {
        this.elementId = nElementId;
        this.detailType = enType;
        this.detail = objDetail;
    }

    public int ElementId {
        get { return elementId; }
    }

    public ElementDeltaDetailType DetailType {
        get { return detailType; }
    }

    public object Detail {
        get { return detail; }
    }
}
