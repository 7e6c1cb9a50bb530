/*
 * Models a graph edge between two graph elements, which may be vertices or other elements, and
 * keeps the edge's descriptor, geometric body and labels together. Construction stores the ends,
 * records whether each is a Vertex, builds the descriptor and then picks a body class from the
 * ends, so the ends must be set before createBody runs. Geometry changes go to the body first, and
 * the label helper then repositions the labels, either every time or only when the body reports a
 * change. The nested InfoImpl takes a snapshot of an edge as ids, a body structure copy and label
 * descriptor copies, and can write such a snapshot back onto an edge.
 */
namespace com.tormera.modules.impl.nlayout.graph
{
	using com.ms.vjsharp.cor;
	using System;
	
	[JavaInterfaces("1;com/tormera/modules/nlayout/graph/Edge;")]
	public class EdgeImpl : GraphElementImpl, com.tormera.modules.nlayout.graph.Edge
	{
		[JavaFlags(4)]
		public com.tormera.modules.nlayout.graph.Edge.Descriptor myDescriptor;
		[JavaFlags(4)]
		public com.tormera.modules.nlayout.graph.GraphElement myStart;
		[JavaFlags(4)]
		public com.tormera.modules.nlayout.graph.GraphElement myEnd;
		[JavaFlags(4)]
		public bool myStartIsVertex;
		[JavaFlags(4)]
		public bool myEndIsVertex;
		[JavaFlags(4)]
		public com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody myBody;
		[JavaFlags(4)]
		public java.util.List myLabels;
		
		public EdgeImpl()
		{
			
			// With this constructor myStart and myEnd stay null, and the simple body and
			// descriptor are built with a null structure and a null id; the ends have to be
			// supplied through setStart and setEnd afterwards.
			myStartIsVertex = true;
			myEndIsVertex = true;
			myDescriptor = new DescriptorImpl(null, new ConstraintsImpl());
			myBody = new impl.nlayout.graph.edge.SimpleEdgeBodyImpl(this, null);
		}
		
		public EdgeImpl(com.tormera.modules.nlayout.identification.GraphElementId id, com.tormera.modules.nlayout.graph.GraphElement start, com.tormera.modules.nlayout.graph.GraphElement end, com.tormera.modules.nlayout.graph.Edge.Constraints constraints, java.util.List bodyStructure)
		{
			// These presets are overwritten by init from the actual types of start and end.
			myStartIsVertex = true;
			myEndIsVertex = true;
			init(start, end, id, constraints, bodyStructure);
		}
		
		private void  init(com.tormera.modules.nlayout.graph.GraphElement start, com.tormera.modules.nlayout.graph.GraphElement end, com.tormera.modules.nlayout.identification.GraphElementId id, com.tormera.modules.nlayout.graph.Edge.Constraints constraints, java.util.List bodyStructure)
		{
			myStart = start;
			myEnd = end;

			// These flags steer the body choice in createBody and guard its casts to Vertex, so
			// they must be set before createBody is called.
			myStartIsVertex = (myStart is com.tormera.modules.nlayout.graph.Vertex);
			myEndIsVertex = (myEnd is com.tormera.modules.nlayout.graph.Vertex);

			// When constraints is null the descriptor creates its own default ConstraintsImpl;
			// otherwise it keeps the caller's object, which createBody may then change.
			myDescriptor = new DescriptorImpl(id, constraints);
			createBody(bodyStructure);
		}
		
		private void  createBody(java.util.List bodyStructure)
		{
			// The loop test comes first, so an edge whose ends share one id gets a LoopBody even
			// when that end is side affixed. For loops, one boolean constraint is switched off in
			// the descriptor's constraint set before the body is built.
			if (isLoop())
			{
				((com.tormera.modules.nlayout.util.ConstraintSet) myDescriptor.getConstraints()).setConstraint(64, false);
				myBody = new impl.nlayout.graph.edge.LoopBody(this, bodyStructure);
			}
			else if (((myStartIsVertex && VertexUtil.getVertexUtil().isSideAffixed(((com.tormera.modules.nlayout.graph.Vertex) myStart).getDescriptor()))) || ((myEndIsVertex && VertexUtil.getVertexUtil().isSideAffixed(((com.tormera.modules.nlayout.graph.Vertex) myEnd).getDescriptor()))))
			{
				// Reached when either end is a Vertex whose descriptor VertexUtil reports as side
				// affixed; short-circuit evaluation means each Vertex cast runs only when that
				// end's flag is set.
				myBody = new impl.nlayout.graph.edge.SmartEdgeBody(this, bodyStructure);
			}
			else
			{
				// All other edges get the simple body, for example two plain vertices, or ends
				// that are not vertices.
				myBody = new impl.nlayout.graph.edge.SimpleEdgeBodyImpl(this, bodyStructure);
			}
		}
		
		public virtual com.tormera.modules.nlayout.graph.GraphElement getStart()
		{
			return myStart;
		}
		
		public virtual com.tormera.modules.nlayout.graph.GraphElement getEnd()
		{
			return myEnd;
		}
		
		/// <summary>
		/// Only the reference and the vertex flag change. The body chosen at construction is kept,
		/// so a change into or out of a loop or a side-affixed end does not rebuild it.
		/// </summary>
		public virtual void  setStart(com.tormera.modules.nlayout.graph.GraphElement start)
		{
			myStart = start;
			
			myStartIsVertex = (myStart is com.tormera.modules.nlayout.graph.Vertex);
		}
		
		public virtual void  setEnd(com.tormera.modules.nlayout.graph.GraphElement end)
		{
			myEnd = end;
			
			myEndIsVertex = (myEnd is com.tormera.modules.nlayout.graph.Vertex);
		}
		
		public virtual bool startIsVertex()
		{
			return myStartIsVertex;
		}
		
		public virtual bool endIsVertex()
		{
			return myEndIsVertex;
		}
		
		/// <summary>
		/// Sets the flag without checking the element's type; isSemi and ToString read this flag
		/// rather than the type.
		/// </summary>
		public virtual void setStartIsVertex(bool startIsVertex)
		{
			myStartIsVertex = startIsVertex;
		}
		
		public virtual void setEndIsVertex(bool endIsVertex)
		{
			myEndIsVertex = endIsVertex;
		}
		
		public override com.tormera.modules.nlayout.identification.GraphElementId getId()
		{
			return myDescriptor.getId();
		}
		
		public virtual com.tormera.modules.nlayout.graph.Edge.Descriptor getDescriptor()
		{
			return myDescriptor;
		}
		
		public override com.tormera.modules.nlayout.graph.GraphElement.Info getInfo()
		{
			InfoImpl info = new InfoImpl(getId());
			info.readFromEdge(this);
			
			return info;
		}
		
		/// <summary>
		/// For a loop the start test matches first and returns myEnd, which carries the same id. A
		/// null id, or one that matches neither end, gives null.
		/// </summary>
		public virtual com.tormera.modules.nlayout.graph.GraphElement getAnotherEndPoint(com.tormera.modules.nlayout.identification.GraphElementId antiGuideVertexId)
		{
			if (antiGuideVertexId == null)
			{
				return null;
			}
			if (startsWith(antiGuideVertexId))
			{
				return myEnd;
			}
			if (endsWith(antiGuideVertexId))
			{
				return myStart;
			}
			return null;
		}
		
		/// <summary>
		/// Compares ids with Equals, so myStart must be set before this is called; endsWith needs
		/// myEnd in the same way.
		/// </summary>
		public virtual bool startsWith(com.tormera.modules.nlayout.identification.GraphElementId id)
		{
			return myStart.getId().Equals(id);
		}
		
		public virtual bool endsWith(com.tormera.modules.nlayout.identification.GraphElementId id)
		{
			return myEnd.getId().Equals(id);
		}
		
		/// <summary>
		/// Loops are detected by id equality, not by reference, so two distinct objects with equal
		/// ids also count as a loop.
		/// </summary>
		public virtual bool isLoop()
		{
			return myStart.getId().Equals(myEnd.getId());
		}
		
		/// <summary>
		/// True when at least one end is not flagged as a vertex. For example, a Vertex start with
		/// an edge end makes the conjunction false, which maps to 1, so the result is true.
		/// </summary>
		public virtual bool isSemi()
		{
			return (((myStartIsVertex && myEndIsVertex))?0:1) != 0;
		}
		
		/// <summary>
		/// The strict copy carries the id, ends, constraints, body structure, parent and
		/// descriptor; data and copied labels are added here.
		/// </summary>
		public override com.tormera.modules.nlayout.graph.GraphElement getCopy()
		{
			EdgeImpl eCopy = (EdgeImpl) getStrictCopty();
			eCopy.setData(getData());
			eCopy.setLabels(getLabelsCopy());
			
			return eCopy;
		}
		
		public virtual com.tormera.modules.nlayout.graph.GraphElement getStrictCopty()
		{
			// The copy shares the same start and end objects but gets its own constraints copy and
			// body structure copy, and its constructor chooses the body class again.
			EdgeImpl copy = new EdgeImpl(getId(), getStart(), getEnd(), (com.tormera.modules.nlayout.graph.Edge.Constraints)myDescriptor.getConstraints().getCopy(), myBody.getStructureCopy());
			copy.setParent(myParent);
			// readFrom also clears the default-body flag on this edge's descriptor, so making a
			// copy hands that flag over to the copy.
			copy.getDescriptor().readFrom(myDescriptor);
			
			return copy;
		}
		
		public virtual com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody getBody()
		{
			return myBody;
		}
		
		public override java.awt.Rectangle getBoundsTo(java.awt.Rectangle storage)
		{
			return myBody.getBoundsTo(storage);
		}
		
		/// <summary>
		/// Labels are repositioned only when the body reports a change; updateStart, updateEnd and
		/// reduceBody follow the same pattern.
		/// </summary>
		public virtual bool updateEnds()
		{
			bool changed = myBody.updateEnds();
			
			if (changed)
			{
				positionLabels();
			}
			
			return changed;
		}
		
		public virtual bool updateStart()
		{
			bool changed = myBody.updateStart();
			
			if (changed)
			{
				positionLabels();
			}
			
			return changed;
		}
		
		public virtual bool updateEnd()
		{
			bool changed = myBody.updateEnd();
			
			if (changed)
			{
				positionLabels();
			}
			
			return changed;
		}
		
		public virtual bool validate()
		{
			// Unlike the update methods, this repositions labels even when validation returns
			// false.
			bool validation = myBody.validate();
			positionLabels();
			
			return validation;
		}
		
		public virtual bool reduceBody()
		{
			bool changed = myBody.reduceBody();
			
			if (changed)
			{
				positionLabels();
			}
			
			return changed;
		}
		
		public virtual void calculateDefaultBody()
		{
			myBody.calculateDefaultBody();
			positionLabels();
		}
		
		public override void applyParallelTranslation(int shiftX, int shiftY)
		{
			// Body and labels move by the same offset, so positionLabels is not called afterwards.
			myBody.applyParallelTranslation(shiftX, shiftY);
			
			java.util.Iterator it = impl.nlayout.util.CollectionUtil.getNonNullIterator(myLabels);
			while (it.hasNext())
			{
				((com.tormera.modules.nlayout.graph.edge.Label) it.next()).applyParallelTranslation(shiftX, shiftY);
			}
		}
		
		/// <summary>
		/// Returns the live list, which may be null; setLabels likewise stores the given list
		/// without copying it.
		/// </summary>
		public virtual java.util.List getLabels()
		{
			return myLabels;
		}
		
		public virtual void setLabels(java.util.List labels)
		{
			myLabels = labels;
		}
		
		public virtual void  readLabels(java.util.List labelDescriptors)
		{
			// A null argument empties the existing list but keeps the list object. Otherwise the
			// list is resized to the number of descriptors and each label's descriptor is
			// overwritten in order, so existing label objects are reused, not replaced.
			if (labelDescriptors == null)
			{
				if (myLabels != null)
				{
					myLabels.clear();
				}
				return ;
			}
			
			if (myLabels == null)
			{
				myLabels = new java.util.ArrayList();
			}
			
			int to = labelDescriptors.size();
			int curSize = myLabels.size();
			if (curSize < to)
			{
				//add
				for (int i = 0; i < to - curSize; i++)
				{
					// New labels start with default settings and are filled by the loop below.
					myLabels.add(new impl.nlayout.graph.edge.LabelImpl());
				}
			}
			else if (curSize > to)
			{
				//remove
				for (int i = 0; i < curSize - to; i++)
				{
					// Surplus labels are removed from the front. With 3 labels and 1 descriptor,
					// the first two are dropped and the former third label takes descriptor 0.
					myLabels.remove(0);
				}
			}

			for (int i = 0; i < labelDescriptors.size(); i++)
			{
				((com.tormera.modules.nlayout.graph.edge.Label)myLabels.get(i)).getDescriptor().readFrom((com.tormera.modules.nlayout.graph.edge.Label.Descriptor) labelDescriptors.get(i));
			}
		}
		
		public virtual java.util.List getLabelsCopy()
		{
			// Gives null rather than an empty list when no label list is set, so a copy keeps the
			// difference between no list and an empty one.
			if (myLabels == null)
			{
				return null;
			}
			java.util.List copy = new java.util.ArrayList();
			for (int i = 0; i < myLabels.size(); i++)
			{
				copy.add(((com.tormera.modules.nlayout.graph.edge.Label) myLabels.get(i)).getCopy());
			}
			return copy;
		}
		
		public virtual void positionLabels()
		{
			// Placement is delegated to the label helper from HelperService, which receives the
			// whole edge.
			HelperService.getLabelHelper().positionLabels(this);
		}
		
		public override void scan(com.tormera.modules.nlayout.graph.GraphElement elementToScan)
		{
			// Anything that is not an Edge is ignored. The descriptor is read first, then body and
			// labels, then data; the ends of this edge are not changed.
			if (elementToScan == null || !(elementToScan is com.tormera.modules.nlayout.graph.Edge))
			{
				return ;
			}
			
			com.tormera.modules.nlayout.graph.Edge ec = (com.tormera.modules.nlayout.graph.Edge) elementToScan;
			myDescriptor.readFrom(ec.getDescriptor());
			scanCoordinates(elementToScan);
			setData(ec.getData());
		}
		
		public override void scanCoordinates(com.tormera.modules.nlayout.graph.GraphElement elementToScan)
		{
			if (elementToScan == null || !(elementToScan is com.tormera.modules.nlayout.graph.Edge))
			{
				return ;
			}
			
			com.tormera.modules.nlayout.graph.Edge ec = (com.tormera.modules.nlayout.graph.Edge) elementToScan;
			com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody ecb = ec.getBody();
			// If the scanned edge has no body, the reset gets null.
			java.util.List bodyCoords = ecb == null?null:ecb.getStructureCopy();
			myBody.reset(bodyCoords);
			// Labels are replaced by copies, or by null when the scanned edge has none.
			setLabels(ec.getLabelsCopy());
		}
		
		public virtual void  paint(GraphicsUtil.Graphics g)
		{
			// Paints at scale 1 in both directions, with text and with no offset.
			paint(g, 1.0f, 1.0f, true, null);
		}
		
		public virtual void  paint(GraphicsUtil.Graphics g, float xProportion, float yProportion, bool withText, java.awt.Point offset)
		{
			// The body is painted only when a graphics object is given, and the cast requires the
			// body to be a SimpleEdgeBodyImpl or a subclass of it; labels are painted in either
			// case.
			if (g != null)
			{
				((impl.nlayout.graph.edge.SimpleEdgeBodyImpl) myBody).paint(g, xProportion, yProportion, withText, offset);
			}
			
			java.util.Iterator it = impl.nlayout.util.CollectionUtil.getNonNullIterator(myLabels);
			while (it.hasNext())
			{
				com.tormera.modules.nlayout.graph.edge.Label l = (com.tormera.modules.nlayout.graph.edge.Label) it.next();
				if (l != null)
				{
					((impl.nlayout.graph.edge.LabelImpl) l).paint(g, xProportion, yProportion, withText, offset);
				}
			}
		}
		
		public override System.String ToString()
		{
			// The buffer comes from the shared object manager and is handed back with addObject
			// only after its text has been copied into str.
			java.lang.StringBuffer stringRepr = (java.lang.StringBuffer) com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
			
			stringRepr.append("id=");
			stringRepr.append((object) getId());
			stringRepr.append("; start(");
			// The letter shows whether each end is flagged as a vertex (v) or not (e).
			stringRepr.append(myStartIsVertex?"v":"e");
			stringRepr.append(")=");
			stringRepr.append(myStart != null?new java.lang.StringBuffer().append((object) myStart.getId()).ToString():"null");
			stringRepr.append("; end(");
			stringRepr.append(myEndIsVertex?"v":"e");
			stringRepr.append(")=");
			stringRepr.append(myEnd != null?new java.lang.StringBuffer().append((object) myEnd.getId()).ToString():"null");
			stringRepr.append(";par=");
			stringRepr.append(myParent != null?new java.lang.StringBuffer().append((object) myParent.getId()).ToString():"null");
			
			stringRepr.append(";\n\t data = ");
			stringRepr.append(myData);
			stringRepr.append(";\n\t costraints = ");
			stringRepr.append((object) myDescriptor.getConstraints());
			stringRepr.append(";\n\t body = ");
			stringRepr.append((object) myBody);
			stringRepr.append("\t labels = ");
			stringRepr.append(!impl.nlayout.util.CollectionUtil.listIsEmpty(myLabels)?"\n":"");
			stringRepr.append(impl.nlayout.util.CollectionUtil.printList(myLabels, impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter()));
			
			String str = stringRepr.ToString();
			
			com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().addObject(stringRepr);
			
			return str;
		}
		 
		/// <summary>
		/// Edge constraint set. Its constructor starts from the fixed default flags in
		/// resetDefault, and getCopy builds a fresh instance and reads this one into it.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/tormera/modules/nlayout/graph/Edge+Constraints;")]
		public class ConstraintsImpl : impl.nlayout.util.ConstraintSetImpl, com.tormera.modules.nlayout.graph.Edge.Constraints
		{
			public ConstraintsImpl()
			{
				resetDefault();
			}
			
			public override com.tormera.modules.nlayout.util.ConstraintSet getCopy()
			{
				com.tormera.modules.nlayout.graph.Edge.Constraints cc = new ConstraintsImpl();
				cc.readFrom(this);
				
				return cc;
			}
			
			public override void  resetDefault()
			{
				// Replaces all boolean flags at once with the edge default mask.
				myBoolConstraints = 224;
			}
		}
		
		/// <summary>
		/// Edge descriptor that adds start and end attach permissions, constraints and a
		/// default-body flag to the base element descriptor.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/tormera/modules/nlayout/graph/Edge+Descriptor;")]
		public class DescriptorImpl : GraphElementImpl.DescriptorImpl, com.tormera.modules.nlayout.graph.Edge.Descriptor
		{
			private bool myIsDefaulBody;
			[JavaFlags(4)]
			public com.tormera.modules.nlayout.graph.edge.BoxAttachPermission myStartAttachPermission;
			[JavaFlags(4)]
			public com.tormera.modules.nlayout.graph.edge.BoxAttachPermission myEndAttachPermission;
			[JavaFlags(4)]
			public com.tormera.modules.nlayout.graph.Edge.Constraints myConstraints;
			
			public DescriptorImpl(com.tormera.modules.nlayout.identification.GraphElementId id, com.tormera.modules.nlayout.graph.Edge.Constraints constraints) : base(id)
			{
				myIsDefaulBody = false;
				// A missing constraints argument is replaced by a fresh default set, so
				// getConstraints is not null after construction.
				myConstraints = constraints == null?new ConstraintsImpl():constraints;
			}
			
			public virtual com.tormera.modules.nlayout.graph.edge.BoxAttachPermission getStartAttachPermission()
			{
				return myStartAttachPermission;
			}
			
			public virtual void setStartAttachPermission(com.tormera.modules.nlayout.graph.edge.BoxAttachPermission startAttachPermission)
			{
				myStartAttachPermission = startAttachPermission;
			}
			
			public virtual com.tormera.modules.nlayout.graph.edge.BoxAttachPermission getEndAttachPermission()
			{
				return myEndAttachPermission;
			}
			
			public virtual void setEndAttachPermission(com.tormera.modules.nlayout.graph.edge.BoxAttachPermission endAttachPermission)
			{
				myEndAttachPermission = endAttachPermission;
			}
			
			public virtual com.tormera.modules.nlayout.graph.Edge.Constraints getConstraints()
			{
				return myConstraints;
			}
			
			public virtual void setConstraints(com.tormera.modules.nlayout.graph.Edge.Constraints constraints)
			{
				myConstraints = constraints;
			}
			
			public virtual void  readFrom(com.tormera.modules.nlayout.graph.Edge.Descriptor descriptor)
			{
				// Attach permissions are copied, constraints are read into the existing object,
				// and the default-body flag is taken over and then cleared on the source, so it
				// passes on only once.
				if (descriptor == null)
				{
					return ;
				}

				base.readFrom((com.tormera.modules.nlayout.graph.GraphElement.Descriptor) descriptor);

				com.tormera.modules.nlayout.graph.edge.BoxAttachPermission bap = descriptor.getStartAttachPermission();
				setStartAttachPermission(bap != null?bap.getCopy():null);

				bap = descriptor.getEndAttachPermission();
				setEndAttachPermission(bap != null?bap.getCopy():null);

				myConstraints.readFrom(descriptor.getConstraints());

				setIsDefaultBody(descriptor.isDefaultBody());
				descriptor.setIsDefaultBody(false);
			}
			
			public virtual bool isDefaultBody()
			{
				return myIsDefaulBody;
			}
			
			public virtual void setIsDefaultBody(bool isDefault)
			{
				myIsDefaulBody = isDefault;
			}
			
			public override System.String ToString()
			{
				return new java.lang.StringBuffer().append(base.ToString()).append(";cnsts=").append((object) myConstraints).ToString();
			}
		}
		
		/// <summary>
		/// Detached snapshot of an edge: the descriptor fields plus parent, start and end ids, a
		/// body structure list and copies of the label descriptors.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/tormera/modules/nlayout/graph/Edge+Info;")]
		public class InfoImpl : DescriptorImpl, com.tormera.modules.nlayout.graph.Edge.Info
		{
			[JavaFlags(4)]
			public com.tormera.modules.nlayout.identification.GraphElementId myParentId;
			[JavaFlags(4)]
			public java.util.List myLabelDescriptors;
			[JavaFlags(4)]
			public java.util.List myBody;
			[JavaFlags(4)]
			public com.tormera.modules.nlayout.identification.GraphElementId myStartElementId;
			[JavaFlags(4)]
			public com.tormera.modules.nlayout.identification.GraphElementId myEndElementId;
			
			/// <summary>
			/// The base gets null constraints, so it starts with a fresh default set that later
			/// reads fill.
			/// </summary>
			public InfoImpl(com.tormera.modules.nlayout.identification.GraphElementId id) : base(id, null)
			{
				myLabelDescriptors = null;
				myBody = null;
			}

			public InfoImpl(com.tormera.modules.nlayout.identification.GraphElementId id, com.tormera.modules.nlayout.identification.GraphElementId startId, com.tormera.modules.nlayout.identification.GraphElementId endId) : base(id, null)
			{
				myLabelDescriptors = null;
				myBody = null;

				myStartElementId = startId;
				myEndElementId = endId;
			}
			
			public virtual com.tormera.modules.nlayout.identification.GraphElementId getParentId()
			{
				return myParentId;
			}
			
			public virtual void setParentId(com.tormera.modules.nlayout.identification.GraphElementId id)
			{
				myParentId = id;
			}
			
			public virtual com.tormera.modules.nlayout.identification.GraphElementId getStartElementId()
			{
				return myStartElementId;
			}
			
			public virtual void setStartElementId(com.tormera.modules.nlayout.identification.GraphElementId startElementId)
			{
				myStartElementId = startElementId;
			}
			
			public virtual com.tormera.modules.nlayout.identification.GraphElementId getEndElementId()
			{
				return myEndElementId;
			}
			
			public virtual void setEndElementId(com.tormera.modules.nlayout.identification.GraphElementId endElementId)
			{
				myEndElementId = endElementId;
			}
			
			public virtual java.util.List getBody()
			{
				return myBody;
			}
			
			public virtual void setBody(java.util.List body)
			{
				myBody = body;
			}
			
			public virtual java.util.List getLabelDescriptors()
			{
				return myLabelDescriptors;
			}
			
			public virtual void setLabelDescriptors(java.util.List labelDescriptors)
			{
				myLabelDescriptors = labelDescriptors;
			}
			
			public virtual void  readFromEdge(com.tormera.modules.nlayout.graph.Edge edge)
			{
				// The parent id is not taken from the edge here. The label descriptors become null
				// when the edge's label list is empty or missing; otherwise the existing list is
				// reused and refilled.
				base.readFrom(edge.getDescriptor());
				
				setStartElementId(edge.getStart().getId());
				setEndElementId(edge.getEnd().getId());
				
				setBody(edge.getBody().getStructureCopy());
				
				java.util.List labels = edge.getLabels();
				if (impl.nlayout.util.CollectionUtil.listIsEmpty(labels))
				{
					setLabelDescriptors(null);
				}
				else
				{
					if (myLabelDescriptors == null)
					{
						myLabelDescriptors = new java.util.ArrayList();
					}
					else
					{
						myLabelDescriptors.clear();
					}
					
					for (int i = 0; i < labels.size(); i++)
					{
						com.tormera.modules.nlayout.graph.edge.Label l = ((com.tormera.modules.nlayout.graph.edge.Label) labels.get(i));
						// These are copies of the labels' descriptors. Later changes to the labels
						// do not show up in this record.
						myLabelDescriptors.add(l.getCopy().getDescriptor());
					}
				}
			}
			
			public virtual void  writeToEdge(com.tormera.modules.nlayout.graph.Edge edge)
			{
				// Reading this snapshot into the edge's descriptor also clears this snapshot's
				// default-body flag. The edge's ends and parent are not changed.
				edge.getDescriptor().readFrom(this);
				
				edge.getBody().reset(myBody);
				
				// No descriptors means the edge's labels become null. Otherwise the labels are
				// resized from the front, as in readLabels, and their descriptors are overwritten
				// in order.
				if (impl.nlayout.util.CollectionUtil.listIsEmpty(myLabelDescriptors))
				{
					edge.setLabels(null);
				}
				else
				{
					java.util.List labels = edge.getLabels();
					
					if (labels == null)
					{
						labels = new java.util.ArrayList();
						edge.setLabels(labels);
					}
					
					int to = myLabelDescriptors.size();
					int curSize = labels.size();
					if (curSize < to)
					{
						//create new
						for (int i = 0; i < to - curSize; i++)
						{
							labels.add(new impl.nlayout.graph.edge.LabelImpl());
						}
					}
					else if (curSize > to)
					{
						//remove
						for (int i = 0; i < curSize - to; i++)
						{
							labels.remove(0);
						}
					}
					
					for (int i = 0; i < myLabelDescriptors.size(); i++)
					{
						((com.tormera.modules.nlayout.graph.edge.Label) labels.get(i)).getDescriptor().readFrom((com.tormera.modules.nlayout.graph.edge.Label.Descriptor) myLabelDescriptors.get(i));
					}
				}
			}
			
			public override System.String ToString()
			{
				// Uses a pooled buffer from the object manager and hands it back only after the
				// text has been read out.
				java.lang.StringBuffer strRepr = (java.lang.StringBuffer) com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
				strRepr.append(base.ToString());
				
				strRepr.append(";\n(");
				strRepr.append((object) myStartElementId);
				strRepr.append("->");
				strRepr.append((object) myEndElementId);
				strRepr.append(");parent=");
				strRepr.append((object) myParentId);
				strRepr.append(";\n\tbody=\n");
				impl.nlayout.util.ObjectPrinter nlStringPrinter = impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter();
				strRepr.append(impl.nlayout.util.CollectionUtil.printList(myBody, nlStringPrinter));
				strRepr.append("\nlabels=");
				strRepr.append(impl.nlayout.util.CollectionUtil.printList(myLabelDescriptors, nlStringPrinter));
				
				String str = strRepr.ToString();
				
				com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().addObject(strRepr);
				
				return str;
			}
		}
	}
}
