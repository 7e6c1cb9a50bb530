/*
 * Declares an integer point with separate getters and setters for x and y.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.service.layout {
    public interface LayoutPoint {
        void setX( int x );
        void setY( int y );

        int getX();
        int getY();
    }
}
