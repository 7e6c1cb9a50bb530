/*
 * Holds an edge label as a descriptor with integer position and size, a rotation stored as cosine
 * and sine, and a constraint set, and adds geometry and debug drawing on top of it. Each LabelImpl
 * creates one DescriptorImpl in its constructor, and getBoundsTo, applyParallelTranslation,
 * getCopy and paint all read or change that descriptor. calculateRotation sets the rotation from a
 * guide segment only when bool constraint 1 or 2 is set, and paint applies the rotation under the
 * same test. Temporary lines, rectangles and points are taken from the shared object manager and
 * handed back with addObject once used.
 */
namespace com.tormera.modules.impl.nlayout.graph.edge {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/edge/Label;")]
    public class LabelImpl : com.tormera.modules.nlayout.graph.edge.Label {
        /// <summary>
        /// Creates a label with zero position and size: the descriptor's Point and Dimension
        /// setters ignore null, so the int fields keep their default 0.
        /// </summary>
        public LabelImpl()
            : this(null, null) {
        }

        /// <summary>
        /// Either argument may be null, and the descriptor then keeps 0 for that pair; the
        /// descriptor also creates its own Rotation and a default ConstraintsImpl.
        /// </summary>
        public LabelImpl(java.awt.Point position, java.awt.Dimension size) {
            myDescriptor = new DescriptorImpl();
            myDescriptor.setSize(size);
            myDescriptor.setPosition(position);
        }

        //
        // Algorithm part
        //

        public virtual java.awt.Rectangle getBoundsTo(java.awt.Rectangle storage) {
            // A null storage gets a new rectangle; otherwise the caller's rectangle is overwritten
            // and returned, which lets paint fill one taken from the object manager.
            if (storage == null) storage = new java.awt.Rectangle(0, 0, 0, 0);
            storage.setBounds(myDescriptor.getX(), myDescriptor.getY(), myDescriptor.getWidth(), myDescriptor.getHeight());
            return storage;
        }

        /// <summary>
        /// Returns the live descriptor, not a copy, so changes made through it move, resize or turn
        /// this label.
        /// </summary>
        public virtual com.tormera.modules.nlayout.graph.edge.Label.Descriptor getDescriptor() {
            return myDescriptor;
        }

        public virtual void calculateRotation(java.awt.Point startPointOfGuideSegment, java.awt.Point endPointOfGuideSegment) {
            com.tormera.modules.nlayout.graph.edge.Label.Constraints constraints = myDescriptor.getConstraints();
            // The rotation is recalculated only when bool constraint 2 or 1 is set; otherwise the
            // stored rotation is left as it is.
            if (constraints.getBoolConstraint(2)
                || constraints.getBoolConstraint(1)
                ) {
                com.tormera.modules.nlayout.geometry.PlaneLine line = (com.tormera.modules.nlayout.geometry.PlaneLine)com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.PlaneLine)));
                line.setGeneratrixPoints(startPointOfGuideSegment, endPointOfGuideSegment);
                // The finally block returns the line to the object manager on every path,
                // including the early return for an invalid line.
                try {
                    if (!line.isValid()) return;
                    // The rotation's cosine becomes the negated sinPHY and its sine becomes
                    // cosPHY; with sinPHY 0 and cosPHY 1 this gives cos 0 and sin 1.
                    myDescriptor.getRotation().setCos(-1.0 * line.sinPHY());
                    myDescriptor.getRotation().setSin(line.cosPHY());
                } finally {
                    com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().addObject(line);
                }
            }
        }

        public override string ToString() {
            return myDescriptor.ToString();
        }

        /// <summary>
        /// Only the position moves; size, rotation and constraints stay unchanged.
        /// </summary>
        public virtual void applyParallelTranslation(int shiftX, int shiftY) {
            myDescriptor.setX(myDescriptor.getX() + shiftX);
            myDescriptor.setY(myDescriptor.getY() + shiftY);
        }

        /// <summary>
        /// The fresh label takes position, size, rotation values and constraints through readFrom,
        /// while keeping its own descriptor and Rotation objects.
        /// </summary>
        public virtual com.tormera.modules.nlayout.graph.edge.Label getCopy() {
            com.tormera.modules.nlayout.graph.edge.Label copy = new LabelImpl();
            copy.getDescriptor().readFrom(myDescriptor);
            return copy;
        }

        //
        // Drawing utility
        //

        public virtual void paint(GraphicsUtil.Graphics g) {
            // Draws unscaled, with the text, and without an offset.
            paint(g, 1.0f, 1.0f, true, null);
        }

        public virtual void paint(GraphicsUtil.Graphics g, float xProportion, float yProportion, bool withText, java.awt.Point offset) {
            // With a null g, nothing is drawn and nothing is taken from the object manager.
            if (g == null) return;

            com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();

            // rect receives the unrotated bounds from the descriptor.
            java.awt.Rectangle rect = getBoundsTo((java.awt.Rectangle)objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle))));

            // The corners for BoxInfo codes 11, 13, 15 and 17 are written into points from the
            // object manager and later drawn in this order as a closed outline; smallestXY is the
            // pivot for rotation and the anchor for the text and the marker.
            java.awt.Point smallestXY = com.tormera.modules.nlayout.geometry.BoxInfo.getCornerTo(rect, 11, (java.awt.Point)objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point))));
            java.awt.Point swappedPoint12 = com.tormera.modules.nlayout.geometry.BoxInfo.getCornerTo(rect, 13, (java.awt.Point)objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point))));
            java.awt.Point origin = com.tormera.modules.nlayout.geometry.BoxInfo.getCornerTo(rect, 15, (java.awt.Point)objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point))));
            java.awt.Point swappedPoint14 = com.tormera.modules.nlayout.geometry.BoxInfo.getCornerTo(rect, 17, (java.awt.Point)objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point))));
            com.tormera.modules.nlayout.graph.edge.Label.Constraints constraints = myDescriptor.getConstraints();

            //Rotation
            if (constraints.getBoolConstraint(1)
                || constraints.getBoolConstraint(2)) {
                // Every corner except smallestXY turns around smallestXY, so that corner stays
                // fixed; the same constraint test as in calculateRotation decides whether the
                // rotation is applied.
                com.tormera.modules.nlayout.geometry.GraphicalUtil.rotate(swappedPoint12, smallestXY, myDescriptor.getRotation());
                com.tormera.modules.nlayout.geometry.GraphicalUtil.rotate(origin, smallestXY, myDescriptor.getRotation());
                com.tormera.modules.nlayout.geometry.GraphicalUtil.rotate(swappedPoint14, smallestXY, myDescriptor.getRotation());
            }

            //Offset
            if (offset != null) {
                // The offset is added before scaling, so it is scaled with the points: an offset
                // of (10, 0) with xProportion 2 moves the outline by 20.
                smallestXY.translate(offset.x, offset.y);
                swappedPoint12.translate(offset.x, offset.y);
                origin.translate(offset.x, offset.y);
                swappedPoint14.translate(offset.x, offset.y);
            }
            //Scaling
            scale(smallestXY, xProportion, yProportion);
            scale(swappedPoint12, xProportion, yProportion);
            scale(origin, xProportion, yProportion);
            scale(swappedPoint14, xProportion, yProportion);

            //Painting
            g.drawLine(smallestXY.x, smallestXY.y, swappedPoint12.x, swappedPoint12.y);
            g.drawLine(swappedPoint12.x, swappedPoint12.y, origin.x, origin.y);
            g.drawLine(origin.x, origin.y, swappedPoint14.x, swappedPoint14.y);
            g.drawLine(swappedPoint14.x, swappedPoint14.y, smallestXY.x, smallestXY.y);
            // The text shows the descriptor's unrotated, unscaled values, placed 1 right of and 9
            // below the transformed smallestXY corner.
            if (withText) {
                g.drawString("(" + myDescriptor.getX() + "," + myDescriptor.getY() + " " + myDescriptor.getWidth() + "x" + myDescriptor.getHeight() + ")", smallestXY.x + 1, smallestXY.y + 9);
            }
            //displays zero label reference
            GraphicsUtil.Color oldColor = g.getColor();
            // A red dot of radius 1 marks smallestXY, and the previous colour is restored
            // afterwards so the caller's colour is unchanged.
            g.setColor(debugColor);
            int radius = 1;
            g.fillOval(smallestXY.x - radius, smallestXY.y - radius, 2 * radius, 2 * radius);
            g.setColor(oldColor);

            // All five temporaries go back to the object manager here and must not be used after
            // this point.
            objectManager.addObject(smallestXY);
            objectManager.addObject(swappedPoint12);
            objectManager.addObject(origin);
            objectManager.addObject(swappedPoint14);
            objectManager.addObject(rect);
        }

        private void scale(java.awt.Point point, float xProportion, float yProportion) {
            // Scales in place: each coordinate is multiplied by its factor as a float and
            // converted back to int by floatToInt, so x 15 with xProportion 0.5 gives 7.5 before
            // conversion.
            point.x = com.ms.vjsharp.util.Utilities.floatToInt(point.x * xProportion);
            point.y = com.ms.vjsharp.util.Utilities.floatToInt(point.y * yProportion);
        }

        /// <summary>
        /// The constructor allocates the four float slots before resetDefault, because resetDefault
        /// only fills the array; calling resetDefault later restores the state the constructor
        /// gives.
        /// </summary>
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/edge/Label+Constraints;")]
        public class ConstraintsImpl : com.tormera.modules.impl.nlayout.util.ConstraintSetImpl, com.tormera.modules.nlayout.graph.edge.Label.Constraints {
            public ConstraintsImpl() {
                myFloatConstraints = new float[4];
                resetDefault();
            }

            public override void resetDefault() {
                myBoolConstraints = 4;
                myFloatConstraints[0] = 16f;
                myFloatConstraints[1] = 4f;
                myFloatConstraints[2] = 0f;
                myFloatConstraints[3] = 0.5f;
            }
        }

        /// <summary>
        /// Data holder for a label's position, size, rotation and constraints; the Point and
        /// Dimension setters ignore null, while the int setters always write.
        /// </summary>
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/edge/Label+Descriptor;")]
        public class DescriptorImpl : com.tormera.modules.nlayout.graph.edge.Label.Descriptor {
            public virtual void setSize(java.awt.Dimension size) {
                if (size != null) {
                    width = size.width;
                    height = size.height;
                }
            }

            public virtual void setSize(int width, int height) {
                this.width = width;
                this.height = height;
            }

            public virtual int getWidth() {
                return width;
            }

            public virtual int getHeight() {
                return height;
            }

            public virtual void setWidth(int width) {
                this.width = width;
            }

            public virtual void setHeight(int height) {
                this.height = height;
            }

            public virtual void setPosition(java.awt.Point position) {
                if (position != null) {
                    x = position.x;
                    y = position.y;
                }
            }

            public virtual void setPosition(int x, int y) {
                this.x = x;
                this.y = y;
            }

            public virtual int getX() {
                return x;
            }

            public virtual int getY() {
                return y;
            }

            public virtual void setX(int x) {
                this.x = x;
            }

            public virtual void setY(int y) {
                this.y = y;
            }

            public virtual com.tormera.modules.nlayout.graph.edge.Label.Constraints getConstraints() {
                return myConstraints;
            }

            public virtual void setConstraints(com.tormera.modules.nlayout.graph.edge.Label.Constraints constraints) {
                myConstraints = constraints;
            }

            public virtual com.tormera.modules.nlayout.geometry.Rotation getRotation() {
                return rotation;
            }

            public virtual void setRotation(com.tormera.modules.nlayout.geometry.Rotation rotation) {
                this.rotation = rotation;
            }

            /// <summary>
            /// A null source leaves this descriptor unchanged. Rotation values are copied into this
            /// descriptor's own Rotation instead of taking the source's object, so both descriptors
            /// need a non-null rotation.
            /// </summary>
            public virtual void readFrom(com.tormera.modules.nlayout.graph.edge.Label.Descriptor descriptor) {
                if (descriptor == null) return;
                setPosition(descriptor.getX(), descriptor.getY());
                setSize(descriptor.getWidth(), descriptor.getHeight());
                rotation.setCos(descriptor.getRotation().getCos());
                rotation.setSin(descriptor.getRotation().getSin());
                com.tormera.modules.nlayout.graph.edge.Label.Constraints constraints = descriptor.getConstraints();
                // A null source constraint set clears ours; if we have none, a copy is made;
                // otherwise our existing object is overwritten in place, so other holders of it
                // see the new values.
                if (constraints == null)
                    setConstraints(null);
                else if (myConstraints == null)
                    myConstraints = (com.tormera.modules.nlayout.graph.edge.Label.Constraints)constraints.getCopy();
                else
                    myConstraints.readFrom(constraints);
            }

            /// <summary>
            /// Prints null for a missing rotation or constraint set instead of failing.
            /// </summary>
            public override string ToString() {
                return "(" + x + "," + y + " " + width + "x" + height + ") rot=" + (rotation == null ? "null" : rotation.ToString()) + " cns=" + (myConstraints == null ? "null" : myConstraints.ToString());
            }

            /// <summary>
            /// Every descriptor starts with its own Rotation and default ConstraintsImpl, which
            /// readFrom and LabelImpl's rotation and paint code depend on.
            /// </summary>
            public DescriptorImpl() {
                rotation = new com.tormera.modules.nlayout.geometry.Rotation();
                myConstraints = new ConstraintsImpl();
            }

            private int x;
            private int y;
            private int width;
            private int height;
            private com.tormera.modules.nlayout.geometry.Rotation rotation;

            [com.ms.vjsharp.cor.JavaFlags(4)]
            public com.tormera.modules.nlayout.graph.edge.Label.Constraints myConstraints;
        } //descriptor

        //
        // Constants
        //

        private static readonly GraphicsUtil.Color debugColor = GraphicsUtil.Color.red;  //for debug

        /// <summary>
        /// The descriptor behind this label, set in the constructor and handed out directly by
        /// getDescriptor.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.tormera.modules.nlayout.graph.edge.Label.Descriptor myDescriptor;
    }
}
