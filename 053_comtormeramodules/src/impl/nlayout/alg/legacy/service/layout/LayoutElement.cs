/*
 * Base of the icon, link and node layout interfaces: an arbitrary user object and a selected flag.
 */
using System;

using TPointF = System.Drawing.PointF;

namespace com.tormera.modules.impl.nlayout.alg.legacy.service.layout {

public interface LayoutElement {
    void setUserObject( Object obj );
    Object getUserObject();
    void setSelected( bool selected );
    bool isSelected();
}

}
