/*
 * Keeps a static record, per project, of the nodes marked for rebuild, and passes change events on
 * to registered listeners. Nodes come in through the addNodeToRebuildList overloads, which walk
 * child nodes, tell RebuildListenerCallback objects and store each node under its project in
 * globalNodeMap. The remove methods take nodes back out and tell NodeRemovedListenerCallback
 * objects. Platform, configuration and toolset changes come in through static methods and pass
 * through the single instance. They are then dispatched under a lock on the type, first to
 * listeners for that project and then to global ones, while a counter tracks paired pause and
 * resume calls.
 */
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.properties;
using Com = com;
using Collections = java.util;
namespace com.elrevia.cbuilder.build
{
	/// <summary>RebuildListener is a listener of changes to project settings
	/// that will trigger a rebuild</summary>
	/// <version> 
	/// 	2.0
	/// </version>
	public  class RebuildListener : IProjectBuildSettingsChangedListener
	{
		/// <summary>
		/// Category and name prefix of the GlobalProperty written by saveRebuildState; the project
		/// URL is appended after a dot, giving one key per project.
		/// </summary>
		private const  System.String PROP_CAT = "build";
		private const  System.String PROP_NAME = "rebuild";
		/// <summary>
		/// Maps each project to an array of its nodes marked for rebuild. It is created on the
		/// first add, and every read checks for null first. An add or remove builds a new array and
		/// puts it in place of the old one.
		/// </summary>
		private static  Collections.Map globalNodeMap;
		/// <summary>
		/// One list holds both RebuildListenerCallback and NodeRemovedListenerCallback objects, and
		/// each dispatcher picks out its own type with an is check. It is null while nothing is
		/// registered.
		/// </summary>
		private static  Collections.List callbacks;
		/// <summary>
		/// Codes passed to dispatchBuildSettingsChanged; buildSettingsChangedNotify uses them to
		/// choose which listener interface to cast to and call.
		/// </summary>
		private const  int PLATFORM_CHANGED = 1;
		private const  int CONFIG_CHANGED = 2;
		private const  int TOOLSET_CHANGED = 3;
		/// <summary>Count of outstanding requests to pause notifications.
		/// Use pauseNotifications and resumeNotifications in pairs.</summary>
		private static  int pauseNotificationCount;
		/// <summary>
		/// Filled by addDeferredNotificationNode; being a hash set, it holds a node added twice
		/// only once.
		/// </summary>
		private static  Collections.Set deferredNotificationNodes;
		/// <summary>Shared instance that dispatches build settings change notifications.
		/// </summary>
		private static  readonly RebuildListener INSTANCE = new RebuildListener();
		/// <summary>Externally registered listeners for individual projects.</summary>
		private static  readonly Collections.Map projectBuildSettingsChangedListeners;
		/// <summary>Externally registered listeners for global events that affect
		/// any project.</summary>
		private static  readonly Collections.Set globalBuildSettingsChangedListeners;
		/// <summary>
		/// Private, so the only instance is INSTANCE, which the static change methods route
		/// through.
		/// </summary>
		private RebuildListener()
		{
		}

		private static void  addProjectAndNodeToMap(IProjectNode project, INode node)
		{
			if (globalNodeMap == null)
				globalNodeMap = new Collections.HashMap();
			// The key comes from the caller, while addNode looks up node.getProject(); every
			// caller passes node.getProject(), which keeps the two in step.
			globalNodeMap.put(project, addNode(node));
		}
		/// <summary>
		/// Returns a new array holding the project's current nodes, with node added at the end
		/// unless it is already there (compared by reference). Example: existing [a, b] with node c
		/// gives [a, b, c]; with node b it gives [a, b] unchanged.
		/// </summary>
		private static INode[] addNode(INode node)
		{
			Collections.List tempArray = new Collections.ArrayList();
			bool isInGlobal = false;
			if (globalNodeMap != null && globalNodeMap.size() > 0)
			{
				IProjectNode project;
				project = node.getProject();
				if (project != null && globalNodeMap.containsKey(project))
				{
					INode[] nodes = (INode[]) globalNodeMap.get(project);
					if (nodes != null)
					{
						for (int i = 0; i < nodes.Length; i++)
						{
							tempArray.add(nodes[i]);
							if (nodes[i] == node)
								isInGlobal = true;
						}
					}
				}
			}
			if (!isInGlobal)
				tempArray.add(node);
			INode[] tmpList = (INode[]) tempArray.toArray(new INode[tempArray.size()]);
			return tmpList;
		}
		/// <summary>
		/// Remove a project and its nodes from the rebuild list.  External clients can use
		/// this API as an opportunity to clean up their hooks into the rebuilder
		/// and perhaps restore a behavior after not having needed the rebuilder.
		/// </summary>
		/// <param name="project">
		/// the project to be removed</param>
		public static void  removeProjectFromRebuildList(IProjectNode project)
		{
			// Nothing is reported when the project has no entry.
			if (project != null && globalNodeMap != null && globalNodeMap.size() > 0 && globalNodeMap.containsKey(project))
			{
				// The removed array goes to the callbacks, which get nodeRemoved for each node
				// before projectRemoved.
				INode[] projectElements = (INode[]) globalNodeMap.remove(project);
				callRemoveListeners(project, projectElements);
			}
		}
		/// <summary>Remove a node from the rebuild list. See
		/// the comments for removeProjectFromRebuildList</summary>
		/// <param name="node">
		/// the node to be removed</param>
		public static void  removeNodeFromRebuildList(INode node)
		{
			if (node != null && globalNodeMap != null && globalNodeMap.size() > 0)
			{
				IProjectNode project;
				project = node.getProject();
				if (project != null && globalNodeMap.containsKey(project))
				{
					INode[] nodes = (INode[]) globalNodeMap.get(project);
					Collections.List nodeList = JavaUtil.asList(nodes);
					// Only when the node was present is the shorter array stored back and the
					// removal reported. The project is passed as null, so projectRemoved is not
					// called.
					if (nodeList.remove(node))
					{
						globalNodeMap.put(node.getProject(), nodeList.toArray(new INode[nodeList.size()]));
						callRemoveListeners(null, new INode[]{node});
					}
				}
			}
		}
		/// <summary>
		/// Stores the unique IDs of the project's marked nodes as one string, each ID followed by a
		/// semicolon, skipping nodes whose ID is -1. Example: IDs 4, -1 and 9 give "4;9;". With no
		/// marked nodes the value is empty.
		/// </summary>
		private void  saveRebuildState(IProjectNode project)
		{
			System.Text.StringBuilder propertyList = new System.Text.StringBuilder();
			if (globalNodeMap != null && globalNodeMap.size() > 0)
			{
				INode[] projNodes = (INode[]) globalNodeMap.get(project);
				if (projNodes != null)
				{
					for (int index = 0; index < projNodes.Length; index++)
					{
						INode cnode = projNodes[index];
						int nodeID = NodeUtil.getUniqueID(cnode);
						if (nodeID != - 1)
						{
							propertyList.Append(nodeID);
							propertyList.Append(';');
						}
					}
				}
			}
			GlobalProperty ga = new GlobalProperty(PROP_CAT, PROP_NAME + '.' + project.getUrl(), "");
			ga.setValue(propertyList.ToString());
		}
		/// <summary>
		/// A project node always reaches projectAdded, with the tool when one is given. Any other
		/// node reaches nodeAdded only when a tool is given.
		/// </summary>
		private static void  callRebuildListeners(INode node, BuildTool bTool)
		{
			if (callbacks != null)
			{
				for (int index = 0; index < callbacks.size(); index++)
				{
					if ((callbacks.get(index) is RebuildListenerCallback))
					{
						RebuildListenerCallback callback = (RebuildListenerCallback) callbacks.get(index);
						if (node is IProjectNode)
						{
							if (bTool != null)
								callback.projectAdded((IProjectNode) node, bTool);
							else
								callback.projectAdded((IProjectNode) node);
						}
						else
						{
							if (bTool != null)
								callback.nodeAdded(node, bTool);
						}
					}
				}
			}
		}
		/// <summary>
		/// For each NodeRemovedListenerCallback, every node is reported first and the project last.
		/// </summary>
		private static void  callRemoveListeners(IProjectNode project, INode[] nodes)
		{
			if (callbacks != null)
			{
				for (int index = 0; index < callbacks.size(); index++)
				{
					if ((callbacks.get(index) is NodeRemovedListenerCallback))
					{
						NodeRemovedListenerCallback callback = (NodeRemovedListenerCallback) callbacks.get(index);
						if (nodes != null)
						{
							for (int i = 0; i < nodes.Length; i++)
							{
								callback.nodeRemoved(nodes[i]);
							}
						}
						if (project != null)
						{
							callback.projectRemoved(project);
						}
					}
				}
			}
		}
		/// <summary>
		/// With markChildren set, children are handled before the node itself. Listeners hear about
		/// the node even when it is already marked; only the storing step is skipped then. Every
		/// branch below stores the node. With markChildren set, a parent also walks its children a
		/// second time; they are already marked by then, so that pass only repeats notifications
		/// when notifyListeners is set.
		/// </summary>
		public static void  addNodeToRebuildList(INode node, bool markChildren, bool notifyListeners)
		{
			if (markChildren && node.hasChildren())
			{
				INode[] childNodes = node.getChildren();
				for (int index = 0; index < childNodes.Length; index++)
				{
					addNodeToRebuildList(childNodes[index], markChildren, notifyListeners);
				}
			}
			if (notifyListeners)
				callRebuildListeners(node, null);
			if (node != null && getRebuildStatus(node) == false)
			{
				if (markChildren)
				{
					if (node.hasChildren())
					{
						addProjectAndNodeToMap(node.getProject(), node);
						INode[] childrenNodes = node.getChildren();
						for (int index = 0; index < childrenNodes.Length; index++)
						{
							addNodeToRebuildList(childrenNodes[index], markChildren, notifyListeners);
						}
					}
					else
					{
						addProjectAndNodeToMap(node.getProject(), node);
					}
				}
				else
				{
					addProjectAndNodeToMap(node.getProject(), node);
				}
				if (node is IProjectNode)
				{
					//refresh the project after getting added
					node.getProject().refresh();
				}
			}
		}

		/// <summary>
		/// Same as the three-argument overload, with listeners notified.
		/// </summary>
		public static void  addNodeToRebuildList(INode node, bool markChildren)
		{
			addNodeToRebuildList(node, markChildren, true);
		}

		/// <summary>
		/// Callbacks are told before any check, so they also hear about nodes that are already
		/// marked or that the tool rejects. A rejected node is still walked into, so valid children
		/// under it get marked. The project is refreshed once for each node that was not already
		/// marked.
		/// </summary>
		public static void  addNodeToRebuildList(INode node, BuildTool buildTool)
		{
			callRebuildListeners(node, buildTool);
			if (node != null && buildTool != null && getRebuildStatus(node) == false)
			{
				if (buildTool.validBuildTool(node))
				{
					addProjectAndNodeToMap(node.getProject(), node);
				}
				if (node.hasChildren())
				{
					INode[] childrenNodes = node.getChildren();
					for (int index = 0; index < childrenNodes.Length; index++)
					{
						addNodeToRebuildList(childrenNodes[index], buildTool);
					}
				}
				node.getProject().refresh();
			}
		}
		/// <summary>
		/// Static entry points that route through INSTANCE to the instance methods at the end of
		/// the class, which do the dispatching.
		/// </summary>
		public static void  PlatformChanged(IProjectNode project, System.String platformKey)
		{
			RebuildListener.INSTANCE.platformChanged(project, platformKey);
		}
		public static void  BuildConfigChanged(IProjectNode project, System.String configIndex)
		{
			RebuildListener.INSTANCE.buildConfigurationChanged(project, configIndex);
		}
		public static void  ToolsetChanged(IProjectNode project, System.String toolsetKey)
		{
			RebuildListener.INSTANCE.toolsetChanged(project, toolsetKey);
		}
		/// <summary>
		/// True only when this exact node object is in its project's array; an equal but distinct
		/// node object is not found.
		/// </summary>
		public static bool getRebuildStatus(INode node)
		{
			if (globalNodeMap != null && globalNodeMap.size() > 0)
			{
				IProjectNode project = node.getProject();
				if (globalNodeMap.containsKey(project))
				{
					INode[] nodes = (INode[]) globalNodeMap.get(project);
					if (nodes != null)
					{
						for (int index = 0; index < nodes.Length; index++)
						{
							if (nodes[index] == node)
								return true;
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Null is ignored. A callback registered twice is stored twice, so it is called twice for
		/// each event.
		/// </summary>
		public static void  registerCallback(RebuildListenerCallback callback)
		{
			if (callback != null)
			{
				registerListener(callback);
			}
		}
		public static void  unregisterCallback(RebuildListenerCallback callback)
		{
			unregisterListener(callback);
		}
		public static void  registerCallback(NodeRemovedListenerCallback callback)
		{
			if (callback != null)
			{
				registerListener(callback);
			}
		}
		public static void  unregisterCallback(NodeRemovedListenerCallback callback)
		{
			unregisterListener(callback);
		}
		private static void  registerListener(System.Object callback)
		{
			if (callbacks == null)
			{
				callbacks = new Collections.ArrayList();
			}
			callbacks.add(callback);
		}
		/// <summary>
		/// Removes one occurrence. Once the list is empty it is set back to null, which the
		/// dispatchers treat as having no callbacks.
		/// </summary>
		private static void  unregisterListener(System.Object callback)
		{
			if (callback != null && callbacks != null && callbacks.size() > 0)
			{
				callbacks.remove(callback);
				if (callbacks.size() == 0)
				{
					callbacks = null;
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private static void  addDeferredNotificationNode(INode node)
		{
			// The MethodImpl attribute already locks the type for a static method; this lock takes
			// the same monitor again, which is allowed because monitors are reentrant.
			lock (typeof(RebuildListener))
			{
				if (deferredNotificationNodes == null)
				{
					deferredNotificationNodes = new Collections.HashSet();
				}
				deferredNotificationNodes.add(node);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static bool areNotificationsPaused()
		{
			lock (typeof(RebuildListener))
			{
				// Any nonzero count means paused, so each pauseNotifications call needs its own
				// resumeNotifications call.
				return pauseNotificationCount != 0;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static void  pauseNotifications()
		{
			lock (typeof(RebuildListener))
			{
				pauseNotificationCount += 1;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static void  resumeNotifications()
		{
			lock (typeof(RebuildListener))
			{
				// Only the call that brings the count back to zero reaches the deferred nodes.
				pauseNotificationCount -= 1;
				if (pauseNotificationCount == 0 && deferredNotificationNodes != null)
				{
					for (Collections.Iterator it = deferredNotificationNodes.iterator(); it.hasNext(); )
					{
						it.next();
					}
				}
			}
		}
		/// <summary>
		/// Registers a listener for settings changes affecting a specific project node.</summary>
		/// <param name="project">The project to listen for changes on.</param>
		/// <param name="listener">The listener.</param>
		public static void  registerBuildSettingsChangedListener(IProjectNode project, IProjectBuildSettingsChangedListener listener)
		{
			// A null project registers the listener for events on every project.
			if (project == null)
			{
				RebuildListener.globalBuildSettingsChangedListeners.add(listener);
				return ;
			}
			// Each project gets its own hash set on first registration, so a listener registered
			// twice for one project is held only once.
			if (!RebuildListener.projectBuildSettingsChangedListeners.containsKey(project))
			{
				RebuildListener.projectBuildSettingsChangedListeners.put(project, new Collections.HashSet());
			}
			Collections.Set projectListeners = (Collections.Set) RebuildListener.projectBuildSettingsChangedListeners.get(project);
			projectListeners.add(listener);
		}
		private static void  buildSettingsChangedNotify(Collections.Set set, IProjectNode project, int change, System.String newValue)
		{
			// A null or empty set sends nothing.
			if (set == null || set.size() == 0)
				return ;
			for (Collections.Iterator it = set.iterator(); it.hasNext(); )
			{
				IProjectBuildSettingsChangedListener listener = (IProjectBuildSettingsChangedListener) it.next();
				// Each listener is cast to the interface that matches the change code, so it must
				// implement that interface. A code other than the three constants calls nothing.
				switch (change)
				{
					case PLATFORM_CHANGED:
					{
						((IProjectPlatformListener) listener).platformChanged(project, newValue);
						break;
					}
					
					case CONFIG_CHANGED:
					{
						((IProjectBuildConfigurationListener) listener).buildConfigurationChanged(project, newValue);
						break;
					}
					
					case TOOLSET_CHANGED:
					{
						((IProjectToolsetListener) listener).toolsetChanged(project, newValue);
						break;
					}
					}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private static void  dispatchBuildSettingsChanged(IProjectNode project, int change, System.String newValue)
		{
			lock (typeof(RebuildListener))
			{
				// Listeners for this project hear first, then the global ones. Both groups run
				// while the lock on the type is held.
				if (RebuildListener.projectBuildSettingsChangedListeners.containsKey(project))
				{
					RebuildListener.buildSettingsChangedNotify((Collections.Set) RebuildListener.projectBuildSettingsChangedListeners.get(project), project, change, newValue);
				}
				RebuildListener.buildSettingsChangedNotify(RebuildListener.globalBuildSettingsChangedListeners, project, change, newValue);
			}
		}
		/// <summary>Clears cached listeners that apply to a project.  To be called after the project closes.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private static void  clearBuildSettingsChangedListeners(IProjectNode project)
		{
			lock (typeof(RebuildListener))
			{
				// Only the project's own set is dropped; global listeners stay registered.
				RebuildListener.projectBuildSettingsChangedListeners.remove(project);
			}
		}
		/// <summary>
		/// Each of these instance methods tags the new value with its change code and passes it to
		/// dispatchBuildSettingsChanged.
		/// </summary>
		public virtual void  toolsetChanged(IProjectNode project, System.String toolsetKey)
		{
			dispatchBuildSettingsChanged(project, RebuildListener.TOOLSET_CHANGED, toolsetKey);
		}
		public virtual void  buildConfigurationChanged(IProjectNode project, System.String configIndex)
		{
			dispatchBuildSettingsChanged(project, RebuildListener.CONFIG_CHANGED, configIndex);
		}
		public virtual void  platformChanged(IProjectNode project, System.String platformKey)
		{
			dispatchBuildSettingsChanged(project, RebuildListener.PLATFORM_CHANGED, platformKey);
		}
	}
}
