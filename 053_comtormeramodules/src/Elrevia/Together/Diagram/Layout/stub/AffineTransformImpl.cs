/*
 * Adapts the diagram library's affine transform to the layout engine's AffineTransform type by
 * forwarding each call unchanged to one wrapped instance. The constructor is private, so layout
 * code obtains instances through the nested Creator, which pairs every new adapter with a freshly
 * constructed diagram transform.
 */
namespace Elrevia.Together.Diagram.Layout.stub
{
    public class AffineTransformImpl : com.tormera.modules.nlayout.graph.AffineTransform
    {
        public class Creator : com.tormera.modules.nlayout.graph.AffineTransform.Creator
        {
            public virtual com.tormera.modules.nlayout.graph.AffineTransform createAffineTransform()
            {
                return new AffineTransformImpl(new Elrevia.Together.Diagram.Basics.Diagram.AffineTransform());
            }
        }

        private AffineTransformImpl(Elrevia.Together.Diagram.Basics.Diagram.AffineTransform _delegate)
        {
            this._delegate = _delegate;
        }

        public virtual void setToScale(double xs, double ys)
        {
            _delegate.setToScale(xs, ys);
        }

        public virtual void setToTranslation(double shiftX, double shiftY)
        {
            _delegate.setToTranslation(shiftX, shiftY);
        }

        /// <summary>
        /// The six coefficients reach the delegate in the same order they were received; any
        /// interpretation of that order is left to the delegate.
        /// </summary>
        public virtual void setTransform(double m00, double m10, double m01, double m11,
                                         double m02, double m12)
        {
            _delegate.setTransform(m00, m10, m01, m11, m02, m12);
        }

        public virtual void getMatrix(double[] matrix)
        {
            _delegate.getMatrix(matrix);
        }

        private Elrevia.Together.Diagram.Basics.Diagram.AffineTransform _delegate;
    }
}
