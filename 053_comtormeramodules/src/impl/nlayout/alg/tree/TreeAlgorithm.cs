using System;
using java.awt;

namespace com.tormera.modules.impl.nlayout.alg.tree
{
	
	/// <summary> Данный класс описывает древовидный алгоритм расположения.
	/// 
	/// </summary>
	/// <version>  1.0
	/// 
	/// </version>
	/// <seealso cref="com.tormera.modules.nlayout.algorithm.Algorithm">
	/// </seealso>
	public partial class TreeAlgorithm:com.tormera.modules.nlayout.algorithm.Algorithm
	{
		// Модель иерархии, используемая алгоритмом
		private com.tormera.modules.impl.nlayout.alg.tree.Hierarchy hierarchy;

		// текущая координата при расстановке вершин
		private int currentCoordinate;
		
		// принимает 
		// 		true, если иерархия расположена вертикально
		// 		false, иначе
		private bool hierarchyIsVertical = true;

		// минимальное вертикальное расстояние между слоями вершин
		private int minVertDist = 60;

		// минимальное горизонтальное расстояние между вершинами
		private int minHorDist = 60;

		// задает выравнивние вершин в слое (одно из TreeAlgorithm.TOP, TreeAlgorithm.CENTER, или TreeAlgorithm.BOTTOM )
		private sbyte vertexAlign = CENTER;

		/// <summary> выравнивание в верхней части слоя
		/// 
		/// </summary>
		/// <seealso cref="com.tormera.modules.impl.nlayout.alg.tree.TreeAlgorithm">
		/// </seealso>
		/// <seealso cref="TreeAlgorithm.getVertexAlign">
		/// </seealso>
		public const sbyte TOP = 0;

		/// <summary> выравнивание по центру
		/// 
		/// </summary>
		/// <seealso cref="com.tormera.modules.impl.nlayout.alg.tree.TreeAlgorithm">
		/// </seealso>
		/// <seealso cref="TreeAlgorithm.getVertexAlign">
		/// </seealso>
		public const sbyte CENTER = 1;

		/// <summary> выравнивание в нижней части слоя
		/// 
		/// </summary>
		/// <seealso cref="com.tormera.modules.impl.nlayout.alg.tree.TreeAlgorithm">
		/// </seealso>
		/// <seealso cref="TreeAlgorithm.getVertexAlign">
		/// </seealso>
		public const sbyte BOTTOM = 2;

		// значение 
		// 		true, если необходимо изменить направление иерархии связных компонент не являющихся деревьями
		// 		false, иначе.
		private bool reverse = false;

		// значение 
		// 		true, если необходимо использовать не входящие в выстраиваемое дерево рёбра 
		//		false, иначе.
		private bool useNonTreeEdges = false;

		// менеджер координат, хранящий и создающий координаты для вершин и точек излома ребер
		private com.tormera.modules.impl.nlayout.alg.tree.CoordinateManager coordinateManager = com.tormera.modules.impl.nlayout.alg.tree.CoordinateManager.getManager();

		// расходуемое время на расположение.
		private double visibleAreaProportion = 1.0;

		/// <returns>  Логическое значение
		/// 
		/// </returns>
		/// <seealso cref="TreeAlgorithm">
		/// </seealso>
		public virtual bool isHierarchyIsVertical()
		{
			return hierarchyIsVertical;
		}
		
		/// <returns>  минимальное вертикальное расстояние
		/// 
		/// </returns>
		/// <seealso cref="TreeAlgorithm">
		/// </seealso>
		public virtual int getMinVertDist()
		{
			return minVertDist;
		}
		
		/// <returns>  минимальное горизонтальное расстояние
		/// 
		/// </returns>
		/// <seealso cref="TreeAlgorithm">
		/// </seealso>
		public virtual int getMinHorDist()
		{
			return minHorDist;
		}

		/// <returns>  выравнивание вершин в слоях
		/// 
		/// </returns>
		/// <seealso cref="TreeAlgorithm">
		/// </seealso>
		public virtual sbyte getVertexAlign()
		{
			return vertexAlign;
		}
		
		/// <param name="request">
		/// </param>
		/// <param name="response">
		/// 
		/// </param>
		public virtual bool doLayout(com.tormera.modules.nlayout.algorithm.ManagerRequest request, com.tormera.modules.nlayout.algorithm.ManagerResponse response)
		{
			if (request == null || response == null)
			{
				return false;
			}
			com.tormera.modules.nlayout.graph.Graph graph = request.getGraph();
			// Settings must be applied before layoutGraph reads the distances, the reversal and
			// the edge options.
			this.setProperty(request.getPropertyManager());
			this.setVisibleAreaProportion(request);
			this.layoutGraph(graph);
			response.setGraph(graph);
			return true;
		}

		/// <param name="request">
		/// </param>
		private void  setVisibleAreaProportion(com.tormera.modules.nlayout.algorithm.ManagerRequest request)
		{
			double visibleAreaProportion = request.getVisibleAreaProportion();
			// The proportion is kept at 0.2 or more. For example, 0.05 becomes 0.2 before it is
			// passed to the box packing.
			this.visibleAreaProportion = System.Math.Max(0.2, visibleAreaProportion);
		}

		/// <param name="graph">
		/// </param>
		private void  layoutGraph(com.tormera.modules.nlayout.graph.Graph graph)
		{
			TreeAlgorithm algorithm = this;
			// сконфигурировать менеджер координат для текущего алгоритма
			com.tormera.modules.impl.nlayout.alg.tree.CoordinateManager.getManager().configure(this);
			
			try
			{
				// сформировать модель иерархии для графа
				this.hierarchy = new com.tormera.modules.impl.nlayout.alg.tree.Hierarchy(graph);
				
				// сбросить тела рёбер
				this.resetEdgeBodies(graph);
				
				// получить корневые вершины
				java.util.List roots = this.hierarchy.getRoots();
				for (int i = 0; i < roots.size(); i++)
				{
					// рассмотреть поддерево с корнем roots[i]
					com.tormera.modules.nlayout.graph.Vertex root = (com.tormera.modules.nlayout.graph.Vertex) roots.get(i);
					
					// текущая координата при расстановке вершин
					this.currentCoordinate = 0;
					
					// рассчитать основные координаты
					algorithm.calculateMainCoordinates(graph, root);
					
					// расcчитать дополнительные координаты
					algorithm.calculateAuxiliaryCoordinates(graph, root, 0);
				}
				// упаковать компоненты графа согласно минимальным прямоугольникам
				this.packComponents();
				// This loop runs once per root. When non-tree edges are not used, every pass walks
				// over all graph edges again.
				for (int j = 0; j < roots.size(); j++)
				{
					// получить корень
					com.tormera.modules.nlayout.graph.Vertex root = (com.tormera.modules.nlayout.graph.Vertex) roots.get(j);

					// расположить секущие рёбра обыкновенным образом
					algorithm.placeCrossingEdges(graph, root);
					if (algorithm.useNonTreeEdges)
					{
						// проложить и рёбра, соединяющие дерево и рёбра, не входящие в него
						algorithm.placeNonTreeEdges(graph, root);
					}
					else
					{
						// cгенерировать тело по-умолчанию для каждого не обработанного ребра
						algorithm.createDefaultBodyForEachNonCompletedEdge(graph);
					}
				}
				// перевернуть иерархии не являющихся деревьями компонент
				if (this.reverse)
				{
					// вычислить компоненты связности
					java.util.List graphs = this.hierarchy.getConnectedConponents(graph);
					// перевернуть каждую из компонент
					for (int i = 0; i < graphs.size(); i++)
					{
						com.tormera.modules.nlayout.graph.GraphSubset gs = (com.tormera.modules.nlayout.graph.GraphSubset) graphs.get(i);
						this.coordinateManager.reverseComponent(gs);
					}
				}
			}
			catch (System.Exception throwable)
			{
				// Errors are only written to the error stream and are not passed on. Part of the
				// graph may be left laid out.
				System.Console.Error.WriteLine(throwable.Message);
				System.Console.Error.WriteLine(throwable.StackTrace);
			}
			finally
			{
				this.hierarchy.clear();
			}
		}

		/// <param name="graph">
		/// </param>
		private void  resetEdgeBodies(com.tormera.modules.nlayout.graph.Graph graph)
		{
			java.util.Iterator iterator = graph.edges();
			while (iterator.hasNext())
			{
				com.tormera.modules.nlayout.graph.Edge edge = (com.tormera.modules.nlayout.graph.Edge) iterator.next();
				// All edge bodies are cleared first. Later steps give a default body only to edges
				// whose body is empty.
				edge.getBody().reset(null);
			}
		}
		
		/// <summary> 
		/// Рассчитываем координату вершины и её потомков относительно основной оси.
		/// Координата рассчитывается как сумма координат вершины на основной оси и основного(главного) отступа.
		/// 
		/// </summary>
		/// <param name="graph">
		/// </param>
		/// <param name="root">
		/// 
		/// </param>
		private void  calculateMainCoordinates(com.tormera.modules.nlayout.graph.Graph graph, com.tormera.modules.nlayout.graph.Vertex root)
		{
			TreeAlgorithm algorithm = this;
			com.tormera.modules.nlayout.identification.GraphElementId rootId = root.getId();
			java.util.List children = this.hierarchy.getChildren(rootId);
			for (int i = 0; i < children.size(); i++)
			{
				// рассчитать основные координаты услов для детей вершины.
				algorithm.calculateMainCoordinates(graph, (com.tormera.modules.nlayout.graph.Vertex) children.get(i));
			}
			
			// расположить вершины листа или внутренний вершины
			if (children.size() == 0)
			{
				this.currentCoordinate = this.coordinateManager.setMainCoordinate(root, this.currentCoordinate);
			}
			else
			{
				this.currentCoordinate = this.coordinateManager.calculateParentMainCoordinate(root, children, this.currentCoordinate);
			}
		}

		/// <summary> Рассчитываем координату вершины и её потомков относительно дополнительной оси.
		/// Координата рассчитывается как сумма координат вершины на дополнительной оси и значения дополнительного(вспомогательного) отступа.
		/// 
		/// </summary>
		/// <param name="graph">
		/// </param>
		/// <param name="root">
		/// </param>
		/// <param name="auxOffset">
		/// 
		/// </param>
		private void  calculateAuxiliaryCoordinates(com.tormera.modules.nlayout.graph.Graph graph, com.tormera.modules.nlayout.graph.Vertex root, int auxOffset)
		{
			TreeAlgorithm algorithm = this;
			// рассчитать дополнительную координату для вершины
			int rootAuxOffset = this.coordinateManager.setAuxiliaryCoordinate(root, auxOffset);
			
			// получить детей вершины
			java.util.List children = this.hierarchy.getChildren(root.getId());
			// рассчитать и добавить к отступу всех детей размер вершины
			rootAuxOffset += this.coordinateManager.getAuxSizeAmendment(children);
			for (int i = 0; i < children.size(); i++)
			{
				// рассчитать дополнительные координаты для детей.
				com.tormera.modules.nlayout.graph.Vertex child = (com.tormera.modules.nlayout.graph.Vertex) children.get(i);
				algorithm.calculateAuxiliaryCoordinates(graph, child, rootAuxOffset);
			}
		}

		/// <summary> Упаковывает компоненты графа согласно их минимальным прямоугольникам.
		/// 
		/// </summary>
		private void  packComponents()
		{
			// получить корневые вершины
			java.util.List roots = this.hierarchy.getRoots();
			
			// число графов
			int graphsNumber = roots.size();
			
			// список минимальных прямоугольников
			Rectangle[] bounds = new Rectangle[graphsNumber];
			
			// список размеров
			Dimension[] dimensions = new Dimension[graphsNumber];
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			for (int i = 0; i < graphsNumber; i++)
			{
				com.tormera.modules.nlayout.graph.Vertex graphRoot = (com.tormera.modules.nlayout.graph.Vertex) roots.get(i);
				bounds[i] = this.hierarchy.calculcateComponentBound(graphRoot, (Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(Rectangle))));
				dimensions[i] = bounds[i].getSize();
			}
			// Integer division. With distances 60 and 90 the gap between packed boxes is max(20,
			// 30) = 30.
			int defMinDist = System.Math.Max(this.minVertDist / 3, this.minHorDist / 3);
			Point[] points = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getGraphUtil().packBoxes(dimensions, defMinDist, defMinDist, this.visibleAreaProportion);
			for (int i = 0; i < graphsNumber; i++)
			{
				Rectangle rect = bounds[i];
				Point intersection = points[i];
				this.hierarchy.moveComponent((com.tormera.modules.nlayout.graph.Vertex) roots.get(i), intersection.x - rect.x, intersection.y - rect.y);
			}
		}

		/// <param name="graph">
		/// </param>
		/// <param name="root">
		/// </param>
		private void  placeCrossingEdges(com.tormera.modules.nlayout.graph.Graph graph, com.tormera.modules.nlayout.graph.Vertex root)
		{
			TreeAlgorithm algorithm = this;
			// создать ребро
			com.tormera.modules.nlayout.graph.GraphElementFactory graphElementFactory = com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			
			// получить детей вершины
			java.util.List children = this.hierarchy.getChildren(root.getId());
			
			// получить bound`ы детей и положить их в список
			java.util.List boundsOfChildren = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			int i;
			for (i = 0; i < children.size(); i++)
			{
				boundsOfChildren.add(((com.tormera.modules.nlayout.graph.Vertex) children.get(i)).getBoundsTo((Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(Rectangle)))));
			}
			
			// список точек, которые необходимо обойти
			java.util.List pointsToBypass;
			pointsToBypass = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			for (i = 0; i < children.size(); i++)
			{
				Point bend = null;
				
				// получить ребро и вершину для связи
				com.tormera.modules.nlayout.graph.Vertex first = (com.tormera.modules.nlayout.graph.Vertex) children.get(i);
				
				// получить рёбра между first и родителем
				java.util.List edgeToFather = this.getEdgesBetween(graph, first, root);
				for (int childNum = 0; childNum < edgeToFather.size(); childNum++)
				{
					com.tormera.modules.nlayout.graph.Edge edge = (com.tormera.modules.nlayout.graph.Edge) edgeToFather.get(childNum);
					// cгенерировать тело по-умолчанию
					edge.calculateDefaultBody();
					for (int childrenNum = 0; childrenNum < boundsOfChildren.size(); childrenNum++)
					{
						// пропустить first
						if (childrenNum == i)
						{
							continue;
						}
						
						// обойти последующие потомки
						Rectangle currentBounds = (Rectangle) boundsOfChildren.get(childrenNum);
						
						// если имеется пересечение
						if (edge.getBody().intersectsWithRectangle(currentBounds))
						{
							// получить точку излома
							Point thisBend = this.coordinateManager.getBendForTreeEdge(edge, currentBounds.getLocation(), first);
							if (bend == null)
							{
								// если была вычислена единственная точка излома
								bend = new Point(thisBend);
							}
							else
							{
								// если есть несколько точек излома, приблизить их все к одной
								this.coordinateManager.updateBend(bend, pointsToBypass);
							}
						}
					}
					
					// если был обнаружен хотя бы один излом
					if (bend != null)
					{
						// предоставить точку излома менеджеру координат, модифицировать её при необходимости.
						Point bendPoint = this.coordinateManager.getBendForTreeEdge(edge, bend, first);
						
						// принять модификации точке излома для привязки ребра от first.
						this.coordinateManager.updateBend(bend, pointsToBypass);
						
						// извлечь сегмент прямой, соединяющей основную вершину с её ребенком first.
						com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine coreSegment = edge.getBody().getFirstCoreSegment();
						// The point is copied before setInPoint. Without the copy, the new
						// segment's end would move along with the changed core segment.
						Point coreSegmentOutPoint = new Point(coreSegment.getInPoint());
						
						// модифицировать координату вход/выход сегмента, растягивая его точку входа до ранее вычисленной.
						coreSegment.setInPoint(bendPoint);
						
						// создать сегмент линии, соединящий входную точку тела ребра с привязанной точкой.
						com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine newSegment = graphElementFactory.createEdgeSegmentLine(bendPoint, coreSegmentOutPoint);
						edge.getBody().addSegment(newSegment);
						
						// добавить концы сегментов в точки, кототорые необходимо обойти.
						pointsToBypass.add(coreSegment.getInPoint());
						pointsToBypass.add(newSegment.getOutPoint());
					}
				}
				
				// просмотреть остальные дочерние вершины данного узла дерева
				algorithm.placeCrossingEdges(graph, first);
				
				// Each list of parent edges goes back to the pool after the subtree below the
				// child has been handled.
				objectManager.addObject(edgeToFather);
			}
			
			objectManager.addAllObjects(boundsOfChildren.iterator());
			objectManager.addObject(boundsOfChildren);
			objectManager.addObject(pointsToBypass);
			
			// удалить вырожденные сегменты рёбер
			java.util.Iterator edgeIt = graph.edges();
			while (edgeIt.hasNext())
			{
				com.tormera.modules.nlayout.graph.Edge edge = (com.tormera.modules.nlayout.graph.Edge) edgeIt.next();
				if (edge.getBody().isEmpty())
				{
					continue;
				}
				java.util.Iterator segIt = edge.getBody().segments(true);
				while (segIt.hasNext())
				{
					com.tormera.modules.nlayout.graph.edge.EdgeSegment seg = (com.tormera.modules.nlayout.graph.edge.EdgeSegment) segIt.next();
					// Only valid segments of type 5 are tested, and they are cast to
					// EdgeSegmentLine. A segment whose start and end points are equal is removed
					// through the iterator.
					if (seg == null || seg.getType() != 5 || !seg.isValid())
					{
						continue;
					}
					Point ip = ((com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine) seg).getInPoint();
					Point op = ((com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine) seg).getOutPoint();
					if (ip.Equals(op))
					{
						segIt.remove();
					}
				}
			}
		}
		
		/// <summary> Данный метод обрабатывает всех таков ребер в графе, для которых отсутствуют
		/// 		неоконченные тела.
		/// 
		/// </summary>
		/// <param name="graph">
		/// </param>
		private void  createDefaultBodyForEachNonCompletedEdge(com.tormera.modules.nlayout.graph.Graph graph)
		{
			// Разложить по концам рёбра
			java.util.Iterator iterator = graph.edges();
			while (iterator.hasNext())
			{
				com.tormera.modules.nlayout.graph.Edge edge = (com.tormera.modules.nlayout.graph.Edge) iterator.next();
				if (edge.getBody().isEmpty())
				{
					// cгенерировать тело по-умолчанию.
					edge.calculateDefaultBody();
				}
			}
		}
		
		/// <param name="graph">
		/// </param>
		/// <param name="root">
		/// 
		/// </param>
		private void  placeNonTreeEdges(com.tormera.modules.nlayout.graph.Graph graph, com.tormera.modules.nlayout.graph.Vertex root)
		{
			TreeAlgorithm algorithm = this;
			com.tormera.modules.nlayout.identification.GraphElementId rootId = root.getId();
			// получить инцидентные рёбра вершины
			java.util.List incidentEdges = graph.getIncidentEdges(rootId);
			
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			// список рёбер, входящих в вершину.
			java.util.List inputEdges;
			inputEdges = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			// список рёбер, выходящих из вершины.
			java.util.List ouputEdges;
			ouputEdges = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			this.coordinateManager.sortEdgeAccordingToMainCoordinate(incidentEdges, root, inputEdges, ouputEdges);
			algorithm.placeEdges(inputEdges, true, root, incidentEdges);
			algorithm.placeEdges(ouputEdges, false, root, incidentEdges);
			objectManager.addObject(inputEdges);
			objectManager.addObject(ouputEdges);
			
			// повторить для каждого потомка
			java.util.List children = this.hierarchy.getChildren(rootId);
			for (int i = 0; i < children.size(); i++)
			{
				algorithm.placeNonTreeEdges(graph, (com.tormera.modules.nlayout.graph.Vertex) children.get(i));
			}
		}

		/// <param name="edges">
		/// </param>
		/// <param name="isInputEdges">
		/// </param>
		/// <param name="root">
		/// </param>
		/// <param name="incidentEdges">
		/// 
		/// </param>
		private void  placeEdges(java.util.List edges, bool isInputEdges, com.tormera.modules.nlayout.graph.Vertex root, java.util.List incidentEdges)
		{
			com.tormera.modules.nlayout.graph.GraphElementFactory graphElementFactory = com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			
			// пересекают ли рёбра стороны вершины.
			com.tormera.modules.nlayout.geometry.LineSegment horStrip = (com.tormera.modules.nlayout.geometry.LineSegment) objectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.LineSegment)));
			// пересекают ли рёбра стороны вершины.
			com.tormera.modules.nlayout.geometry.LineSegment verStrip = (com.tormera.modules.nlayout.geometry.LineSegment) objectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.LineSegment)));
			
			for (int i = 0; i < edges.size(); i++)
			{
				// получить ребро
				com.tormera.modules.nlayout.graph.Edge edge = (com.tormera.modules.nlayout.graph.Edge) edges.get(i);
				
				com.tormera.modules.nlayout.graph.Vertex startVertex = (com.tormera.modules.nlayout.graph.Vertex) edge.getStart();
				// The overlap of the two vertices is computed on each axis into the pooled
				// segments.
				com.tormera.modules.nlayout.graph.Vertex finishVertex = (com.tormera.modules.nlayout.graph.Vertex) edge.getEnd();
				com.tormera.modules.nlayout.geometry.LineSegment horOverlap = com.tormera.modules.nlayout.geometry.LineSegment.getIntersectionTo((float) startVertex.getDescriptor().getX(), (float) (startVertex.getDescriptor().getX() + startVertex.getDescriptor().getWidth()), (float) finishVertex.getDescriptor().getX(), (float) (finishVertex.getDescriptor().getX() + finishVertex.getDescriptor().getWidth()), horStrip);
				com.tormera.modules.nlayout.geometry.LineSegment verOverlap = com.tormera.modules.nlayout.geometry.LineSegment.getIntersectionTo((float) startVertex.getDescriptor().getY(), (float) (startVertex.getDescriptor().getY() + startVertex.getDescriptor().getHeight()), (float) finishVertex.getDescriptor().getY(), (float) (finishVertex.getDescriptor().getY() + finishVertex.getDescriptor().getHeight()), verStrip);
				// The check uses the results of the overlap computation, which are null when the
				// vertices do not overlap on that axis.
				if (horOverlap != null || verOverlap != null)
				{
					// просто сгенерировать тело по-умолчанию
					edge.calculateDefaultBody();
					continue;
				}
				Point start = this.coordinateManager.getRootAttach(isInputEdges, root, incidentEdges);
				Point finish = this.coordinateManager.getAnotherEndAttach(isInputEdges, (com.tormera.modules.nlayout.graph.Vertex) edge.getAnotherEndPoint(root.getId()));
				
				Point bend = this.coordinateManager.getBend(start, finish);
				java.util.ArrayList segments = new java.util.ArrayList(2);
				// The segment order follows the edge direction. When the edge starts at the root,
				// the path runs from start to the bend to finish; otherwise it runs from finish to
				// the bend to start.
				if (edge.startsWith(root.getId()))
				{
					segments.add(graphElementFactory.createEdgeSegmentLine(start, bend));
					// The bend point is copied so that the two segments do not share one Point
					// object.
					segments.add(graphElementFactory.createEdgeSegmentLine(new Point(bend), finish));
				}
				else
				{
					segments.add(graphElementFactory.createEdgeSegmentLine(finish, bend));
					segments.add(graphElementFactory.createEdgeSegmentLine(new Point(bend), start));
				}
				
				// скорректировать тело ребра
				edge.getBody().reset(segments);
				
				// избавиться при необходимости от ненужных сегментов
				edge.reduceBody();
			}
			objectManager.addObject(horStrip);
			objectManager.addObject(verStrip);
		}

		/// <returns>  Возвращает список рёбер, соединяющих вершины root и son.
		/// 
		/// </returns>
		private java.util.List getEdgesBetween(com.tormera.modules.nlayout.graph.Graph graph, com.tormera.modules.nlayout.graph.Vertex root, com.tormera.modules.nlayout.graph.Vertex son)
		{
			// получить инцидентные рёбра вершины
			com.tormera.modules.nlayout.identification.GraphElementId rootId = root.getId();
			com.tormera.modules.nlayout.identification.GraphElementId sonId = son.getId();
			java.util.List incidentEdges = graph.getIncidentEdges(rootId);

			// положить подходящие рёбра в резултирующий список.
			java.util.List edges = (java.util.List) com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			for (int j = 0; j < incidentEdges.size(); j++)
			{
				com.tormera.modules.nlayout.graph.Edge currentEdge = (com.tormera.modules.nlayout.graph.Edge) incidentEdges.get(j);
				// Compares the ids of the far ends of the edges. Several parallel edges all match,
				// and each is returned.
				if (currentEdge.getAnotherEndPoint(rootId).getId().Equals(sonId))
				{
					edges.add(currentEdge);
				}
			}
			
			return edges;
		}
	}
}
