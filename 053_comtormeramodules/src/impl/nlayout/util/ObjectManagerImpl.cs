/*
 * Keeps pools of reusable objects keyed by their exact runtime class, so callers take an instance
 * with getObject and hand it back with addObject instead of allocating a new one. Each pooled
 * class needs a Guardian registered for it, and registerGuardians installs the standard set. The
 * guardian creates a fresh instance when the pool is empty and resets an instance both when it is
 * returned and when it is handed out again. The pools are java.util.ArrayList objects drawn from
 * the manager's own ArrayList pool, so the ArrayList guardian has to be registered before any
 * object is added. Getting is last-in-first-out, and three static counters track gets, adds and
 * creations for ToString.
 */
using System;

namespace com.tormera.modules.impl.nlayout.util
{
    using System.Collections;
    using ArrayList = java.util.ArrayList;
    using HashMap = java.util.HashMap;
    using HashSet = java.util.HashSet;
    using Iterator = java.util.Iterator;
    using LinkedList = java.util.LinkedList;
    using List = java.util.List;
    using TreeMap = java.util.TreeMap;
    using Class = java.lang.Class;
    using StringBuffer = java.lang.StringBuffer;
    using SysSystem = java.lang.System;
    using NullPointerException = java.lang.NullPointerException;
    using RuntimeException = java.lang.RuntimeException;
    using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
    using StringImpl = com.ms.vjsharp.lang.StringImpl;
    using Dimension = java.awt.Dimension;
    using Point = java.awt.Point;
    using Rectangle = java.awt.Rectangle;
    using GraphSubsetImpl = com.tormera.modules.impl.nlayout.graph.GraphSubsetImpl;
    using Polygon = com.tormera.modules.impl.nlayout.graph.Polygon;
    using VertexImpl = com.tormera.modules.impl.nlayout.graph.VertexImpl;
    using PithyVertex = com.tormera.modules.impl.nlayout.graph.structure.impl.pithy.PithyVertex;
    using LayoutAccess = com.tormera.modules.nlayout.LayoutAccess;
    using GraphElementFactory = com.tormera.modules.nlayout.graph.GraphElementFactory;
    using GraphSubset = com.tormera.modules.nlayout.graph.GraphSubset;
    using Vertex = com.tormera.modules.nlayout.graph.Vertex;
    using LineSegment = com.tormera.modules.nlayout.geometry.LineSegment;
    using PlaneLine = com.tormera.modules.nlayout.geometry.PlaneLine;
    using PlaneSegment = com.tormera.modules.nlayout.geometry.PlaneSegment;
    using Rotation = com.tormera.modules.nlayout.geometry.Rotation;
    using Sorter = com.tormera.modules.nlayout.geometry.Sorter;
    using ObjectManager = com.tormera.modules.nlayout.util.ObjectManager;
    using Guardian = com.tormera.modules.nlayout.util.ObjectManager.Guardian;

    /// <summary>
    /// This is the ObjectManager's implementation.
    /// <para>it is a standart implementation of the <tt>ObjectManager</tt> interface
    /// </para>
    /// </summary>
    public class ObjectManagerImpl : ObjectManager
    {
        // manager's internal storage - a hashMap object.
        // As it is shown below the hash maps the Class objects which represent classes
        // to the java.util.List objects which method add() stores added instances .
        private HashMap classesToObjectsMap = null;

        // hashMaps Class objects to ObjectManager.Guardian objects
        // the Class's getObject() method uses the appropriate guardian
        // in order to obtain an instance of desired class.
        // Note that when the guardian obtains an object the ObjectManager stops to take
        // into account this object. In other words the ObjectManager does not keep
        //  a reference to instance obtained with the guardian.
        private HashMap guardiansMap = null;
        #region statistic info
        /// <summary>
        /// Static, so every manager instance in the process adds to the same counts; only ToString
        /// reads them. Incremented in obtainObject, so it counts both reused and newly created
        /// objects.
        /// </summary>
        private static int objectsGeted = 0;
        /// <summary>
        /// Incremented only after the object is stored, so nulls and objects whose class has no
        /// guardian are not counted.
        /// </summary>
        private static int objectsAdded = 0;
        /// <summary>
        /// Counts guardian create() calls made because a pool was empty, so objectsGeted minus this
        /// is the number of reuses: 10 gets with 4 creations means 6 objects came from a pool.
        /// </summary>
        private static int objectsInstanciated = 0;
        #endregion statistic info

        /// <summary>
        /// <para>Adds a <tt>object</tt> insance to its internal storage</para>
        /// *
        /// @param object: an instance of any class the storage is ment for storing objects
        /// to be used by other methods.
        /// </summary>
        public virtual void addObject(Object object_Renamed)
        {

            // doesn't necessary, but should be in 3.5 version :)
            if (object_Renamed == null)
            {
                // A null has no class to file under, so it is dropped without being stored or
                // counted.
                return ;
            }
            // The exact runtime class is the pool key, so a subclass instance goes to its own pool
            // and needs its own guardian even when its base class is guarded.
            Class objClass = ObjectImpl.getClass(object_Renamed);

            // get internal storage for object
            List objects = getOrCreateObjectsForClass(objClass);

            // clear it
            Guardian objectGuardian = getGuardian(objClass);
            // The pool is looked up, and created if needed, before the guardian is fetched, so for
            // an unguarded class an empty pool gets mapped and then getGuardian throws
            // NoGuardianException. Clearing on the way in keeps the pools holding only reset
            // objects; obtainObject resets them once more on the way out.
            objectGuardian.clear(object_Renamed);

            // place it into storage
            objects.add(object_Renamed);

            #region statistic info
            objectsAdded++;
            #endregion statistic info
        }

        /// <summary>
        /// Drains the iterator through addObject, so null elements are skipped. The first element
        /// of an unguarded class throws, which leaves the earlier elements already pooled and the
        /// iterator partly consumed.
        /// </summary>
        public virtual void addAllObjects(Iterator obejcts)
        {
            while (obejcts.hasNext())
            {
                this.addObject(obejcts.next());
            }
        }


        /// <summary>
        /// <para>returns  an instance of class <tt>clazz</tt>; for the info concerning  <tt>getObject()</tt> method see interface definiition
        /// </para> </summary>
        public virtual Object getObject(Class clazz)
        {
            // Fetched before the pool is touched, so an unguarded class throws NoGuardianException
            // here; unlike addObject, this path never creates a pool.
            Guardian geuard = getGuardian(clazz);
            Object res = null;

            // get object from storage
            List objects = getObjectsForClass(clazz);
            if (!CollectionUtil.listIsEmpty(objects))
            {
                // Taking the last element makes each pool a stack: after adding A and then B, the
                // next get returns B. Removing from the end of an ArrayList also avoids shifting
                // the remaining elements.
                res = objects.remove(objects.size() - 1);
            }

            // if storage had no object, then instanciate it
            return obtainObject(res, geuard);
        }

        /// <summary>
        /// Same as getObject(Class), but a non-null result is also appended to referenceCollector
        /// when one is given. The caller then holds a list of everything it borrowed and can return
        /// it all at once, for example with addAllObjects(referenceCollector.iterator()).
        /// </summary>
        public virtual Object getObject(Class clazz, List referenceCollector)
        {
            Object res = this.getObject(clazz);
            if (res != null && referenceCollector != null)
            {
                referenceCollector.add(res);
            }
            return res;
        }

        /// <summary>
        /// Scans _list comparing identity hash codes with _object's; at the first match it logs the
        /// top of the current stack trace (depth 3) with _class's name and stops. Identity hash
        /// codes are not guaranteed unique, so a match marks a likely duplicate rather than a
        /// certain one.
        /// </summary>
        private void checkDubleRegistrationOf(List _list, Object _object, Class _class)
        {

            for (int i = 0; i < _list.size(); i++)
            {
                Object indexed = _list.get(i);
                if (SysSystem.identityHashCode(indexed) == SysSystem.identityHashCode(_object))
                {
                    LoggingCenter.printTopOfStackTrace("\n attaempt to dublicate ref to class " + _class.getName() + " from ", 3, (StringBuffer)null);
                    break;
                }
            }
        }

        /// <summary>
        /// Shared tail of getObject: res_Renamed is the object popped from the pool, or null when
        /// the pool was missing or empty. Null leads to a guardian create(), counted as an
        /// instantiation. Otherwise the object is cleared again, so an object that was added and
        /// then taken is reset twice. Every call counts one get.
        /// </summary>
        private Object obtainObject(Object res_Renamed, Guardian objGuard)
        {
            // if storage had no object, then instanciate it
            if (res_Renamed == null)
            {

                // instanciating
                res_Renamed = objGuard.create();

                #region statistic info
                objectsInstanciated++;
                #endregion statistic info

            }
            else
            {
                // cleaning
                objGuard.clear(res_Renamed);

            }
            #region statistic info
            objectsGeted++;
            #endregion statistic info
            return res_Renamed;
        }

        /// <summary>
        /// Sets up the guardian <tt>guardian</tt> for the class <tt>clazz</tt>
        /// <para>Arguments: </para>
        /// <para>   guardian  </para>
        /// <para>   clazz </para>
        /// <para>    - the class</para>
        /// </summary>
        public virtual Guardian registerGuardian(Guardian guardian, Class clazz)
        {
            if (guardian == null)
            {
                // The guardian is checked first, so when both arguments are null this message,
                // with the class shown as null, is the one thrown.
                throw new NullPointerException("Attempt to register null guardian for class " + clazz);
            }
            if (clazz == null)
            {
                throw new NullPointerException("Attempt to register guardian for null class");
            }
            // Created on the first registration; until then getGuardian throws for every class.
            if (guardiansMap == null)
            {
                guardiansMap = new HashMap();
            }
            // HashMap.put returns the guardian that was mapped to clazz before, or null.
            // Registering again therefore replaces the old guardian and hands it back, while any
            // pool already filled for clazz stays as it is.
            return (Guardian)guardiansMap.put(clazz, guardian);
        }

        /// <summary>
        /// removes guardian for the class <tt>clazz</tt> from the managers's internal storage.
        /// <para>Argument: </para>
        /// <para>   clazz  </para>
        /// *                - the class for which   it is desired to remove the guardian
        /// </summary>
        public virtual void removeGuardian(Class clazz)
        {
            if (clazz == null)
            {
                return ;
            }
            // With no guardians ever registered, the method returns without touching the pools
            // either.
            if (guardiansMap == null)
            {
                return ;
            }
            // The guardian is removed before the pool is handled, so the pool list below is filed
            // under its own class's guardian, not clazz's.
            guardiansMap.remove(clazz);
            if (classesToObjectsMap != null)
            {
                // The value here is the class's pool list, not a pooled object. addObject files
                // that list under the list's own class (java.util.ArrayList when it came from
                // getOrCreateObjectsForClass) and clears it, so the objects it held are dropped
                // and the emptied list becomes reusable. A null value, when no pool exists, is
                // ignored by addObject.
                Object object_Renamed = classesToObjectsMap.get(clazz);
                addObject(object_Renamed);
                // After unmapping, a later addObject for clazz would map a new empty pool and then
                // throw, because its guardian is gone.
                classesToObjectsMap.remove(clazz);
            }
        }

        /// <summary>
        /// Cheks if  the class <tt>clazz</tt> is guarded  by the manager
        /// <para>Returns:    <tt>true</tt>  if the class is guraded; <tt>false</tt> otherwise </para>
        /// </summary>
        public virtual bool classIsGuarded(Class clazz)
        {
            // Returns false instead of throwing when nothing is registered or clazz is null,
            // unlike getGuardian.
            if (guardiansMap == null || clazz == null)
            {
                return false;
            }
            // registerGuardian rejects null guardians, so a non-null lookup means clazz was
            // registered.
            return (guardiansMap.get(clazz) != null);
        }

        /// <summary>
        /// The guardian exception. It is thrown calling of <tt>addObject(Object object)</tt>
        /// for the unguarded objects.
        /// </summary>
        public class NoGuardianException:RuntimeException
        {
            /// <summary>
            /// Thrown by getGuardian, and so by addObject and getObject, for any class without a
            /// registered guardian. It derives from RuntimeException, so callers are not forced to
            /// catch it.
            /// </summary>
            public NoGuardianException(String message):
                base(message)
            {
            }

            public override Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }

        // not protected is acceptable
        /// <summary>
        /// Obtains guardian for the class <tt>clazz</tt>
        /// <para>Arguments: </para>
        /// <para>   clazz  </para>
        /// <para> - the class for which the guardian is reqired </para>
        /// <para>Returns: </para>
        /// <para> guardian for the class <tt>clazz</tt> </para>
        /// </summary>
        public virtual Guardian getGuardian(Class clazz)
        {
            if (guardiansMap == null)
            {
                // Before the first registration there is no map, and every class is reported as
                // unguarded.
                throw new NoGuardianException("ObjectManager error: there is no guardian for class " + clazz.getName());
            }

            Guardian ret = (Guardian)guardiansMap.get(clazz);
            if (ret == null)
            {
                // A null clazz also reaches this point because HashMap.get(null) finds nothing.
                // Building the message then calls getName on null, so a NullPointerException is
                // thrown instead of NoGuardianException.
                throw new NoGuardianException("ObjectManager error: there is no guardian for class " + clazz.getName());
            }
            return ret;
        }

        // not protected is acceptable
        /// <summary>
        /// Obtains  an internal storage the elements of class <tt>clazz</tt>;
        /// the storage is <tt>java.util.List</tt> object; if the storage does not exist, it is created.
        /// <para>Arguments: </para>
        /// <para>   clazz  </para>
        /// <para> - the class </para>
        /// <para>Returns: </para>
        /// <para> the internal objects storage for the class <tt>clazz</tt> </para>
        /// </summary>
        public virtual List getOrCreateObjectsForClass(Class clazz)
        {
            // init storage if not exists
            if (classesToObjectsMap == null)
            {
                // Created lazily on the first pool request.
                classesToObjectsMap = new HashMap();
            }

            // obtain storage for the class
            List storage = (List)this.classesToObjectsMap.get(clazz);

            // if storage does not exist, create it
            if (storage == null)
            {

                // create it with guardian
                storage = (List)getObject(Class.FromType(typeof(ArrayList)));

                // map a class to its storage
                classesToObjectsMap.put(clazz, storage);
            }

            // Pools come from the manager's own ArrayList pool through getObject, so an ArrayList
            // guardian must already be registered. This does not recurse endlessly, because
            // getObject reads pools through getObjectsForClass, which never creates one. The
            // ArrayList pool itself therefore starts as a plain guardian create(). The returned
            // list is the live pool, so anything a caller adds to or removes from it changes the
            // pool.
            return storage;
        }

        // not protected is acceptable
        /// <summary>
        /// Obtains  an internal storage the elements of class <tt>clazz</tt>;
        /// the storage is <tt>java.util.List</tt> object
        /// <para>Arguments: </para>
        /// <para>   clazz  </para>
        /// <para> - the class </para>
        /// <para>Returns: </para>
        /// <para> the internal objects storage for the class <tt>clazz</tt> </para>
        /// </summary>
        public virtual List getObjectsForClass(Class clazz)
        {
            // Read-only counterpart of getOrCreateObjectsForClass: it returns null when no pool
            // has ever been made or none exists for clazz, and it never creates one.
            if (classesToObjectsMap == null)
            {
                return null;
            }
            return (List)this.classesToObjectsMap.get(clazz);
        }

        /// <summary>
        /// Prints the content of the ObjectManager's storage.
        /// <para>Returns: this information encapsulated in the String object </para>
        /// </summary>
        public override string ToString()
        {

            // The report starts with the three static counters, which cover all managers, followed
            // by this manager's guardians and pools.
            StringBuffer buf = new StringBuffer("\nObject Manager :");

            buf.append("geted: ");
            buf.append(objectsGeted);
            buf.append(", added: ");
            buf.append(objectsAdded);
            buf.append(", instanciated: ");
            buf.append(objectsInstanciated);

            String margin = "\n     ";

            // print guardians
            buf.append("\n  has guardians for following classes :");
            // Guardian class names come out in HashMap iteration order, which is unspecified.
            if (guardiansMap == null)
            {
                buf.append("no guardians");
            }
            else
            {
                Iterator iter = guardiansMap.keySet().iterator();
                while (iter.hasNext())
                {
                    buf.append(margin);
                    buf.append(((Class)iter.next()).getName());
                }
            }

            // print information about objects
            buf.append("\n  element storage's state :");
            if (classesToObjectsMap == null)
            {
                buf.append("no objects");
            }
            else
            {
                Iterator iter = classesToObjectsMap.keySet().iterator();
                while (iter.hasNext())
                {
                    Class clazz = (Class)iter.next();
                    buf.append("\n     ");
                    // lastIndexOf('.') + 1 strips the package: for "a.b.Vertex" the last dot is at
                    // index 3, so the substring starts at 4 and gives "Vertex". With no dot, -1 +
                    // 1 = 0 keeps the whole name.
                    String fullName = clazz.getName();

                    // print only the class name
                    buf.append(StringImpl.substring(fullName, StringImpl.lastIndexOf(fullName, '.') + 1));
                    buf.append(" : ");
                    List list = (List)classesToObjectsMap.get(clazz);
                    // Prints the pool's current size, that is, how many idle objects of that class
                    // are waiting for reuse.
                    buf.append(list == null?"null":Convert.ToString(list.size()));
                }
            }
            buf.append("\n");
            return buf.ToString();
        }

        /// <summary>
        /// Like ToString without the counters, but it also lists each pooled object's identity hash
        /// code, sorted. An entry equal to the one before it is marked "double!", which points to
        /// the same object pooled twice. Sorting brings equal codes together: 7, 3, 7 becomes 3, 7,
        /// 7, and the third line is marked.
        /// </summary>
        public virtual String toStringInDetails()
        {
            StringBuffer buf = new StringBuffer("\nObject Manager :");
            String margin = "\n     ";

            // print guardians
            buf.append("\n  has guardians for following classes :");
            if (guardiansMap == null)
            {
                buf.append("no guardians");
            }
            else
            {
                Iterator iter = guardiansMap.keySet().iterator();
                while (iter.hasNext())
                {
                    buf.append(margin);
                    buf.append(((Class)iter.next()).getName());
                }
            }

            // print information about objects
            buf.append("\n  element storage's state :");
            if (classesToObjectsMap == null)
            {
                buf.append("no objects");
            }
            else
            {
                // The sorter comes from the layout's utility manager through LayoutAccess, so that
                // must be reachable when this report is built.
                Sorter sorter = LayoutAccess.getUtilManager().getSorter();
                Iterator iter = classesToObjectsMap.keySet().iterator();
                while (iter.hasNext())
                {
                    Class clazz = (Class)iter.next();
                    buf.append("\n     ");
                    String fullName = clazz.getName();
                    buf.append(StringImpl.substring(fullName, StringImpl.lastIndexOf(fullName, '.') + 1));
                    buf.append(" : ");
                    List list = (List)classesToObjectsMap.get(clazz);
                    buf.append(list == null?"null":Convert.ToString(list.size()));

                    int[] ids = new int[list.size()];
                    for (int i = 0; i < list.size(); i++)
                    {
                        // Identity hash codes are used because they depend on the object itself
                        // and not on equals or hashCode overrides, so two equal but distinct lists
                        // are not reported as the same object.
                        ids[i] = SysSystem.identityHashCode(list.get(i));
                    }

                    sorter.sort(ids);
                    for (int i = 0; i < ids.Length; i++)
                    {
                        buf.append(margin);
                        buf.append("\t");
                        buf.append(ids[i]);
                        // The i > 0 guard skips the first entry, which has nothing before it to
                        // compare with.
                        if (i > 0 && ids[i] == ids[i - 1])
                        {
                            buf.append("\t<<<------ double!");
                        }
                    }
                }
            }

            buf.append("\n");
            return buf.ToString();
        }

        /// <summary>
        /// Installs the standard guardians for 21 classes, each built with this manager. Calling it
        /// again replaces every one of them with a fresh guardian object and leaves the existing
        /// pools as they are.
        /// </summary>
        public virtual void registerGuardians()
        {

            // register all neccessary guardians,
            // the guardians instances obtain memory themselves
            Guardian listGuardian = new ListGuardian(this);
            // This guardian also supplies the manager's own pool lists, see
            // getOrCreateObjectsForClass.
            registerGuardian(listGuardian, Class.FromType(typeof(ArrayList)));

            Guardian linkedListGuardian = new LinkedListGuardian(this);
            registerGuardian(linkedListGuardian, Class.FromType(typeof(LinkedList)));

            Guardian stringGuardian = new StringBuffer_Guardian(this);
            registerGuardian(stringGuardian, Class.FromType(typeof(StringBuffer)));

            Guardian hashMapGuardian = new HashMapGuardian(this);
            registerGuardian(hashMapGuardian, Class.FromType(typeof(HashMap)));

            Guardian treeMapGuardian = new TreeMapGuardian(this);
            registerGuardian(treeMapGuardian, Class.FromType(typeof(TreeMap)));

            Guardian hashSetGuardian = new HashSetGuardian(this);
            registerGuardian(hashSetGuardian, Class.FromType(typeof(HashSet)));

            Guardian mutableBooleanImplGuardian = new MutableBooleanGuardian(this);
            registerGuardian(mutableBooleanImplGuardian, Class.FromType(typeof(com.tormera.modules.nlayout.util.MutableBoolean)));

            Guardian mutableIntegerImplGuardian = new MutableIntegerGuardian(this);
            registerGuardian(mutableIntegerImplGuardian, Class.FromType(typeof(com.tormera.modules.nlayout.util.MutableInteger)));

            Guardian squareGuardian = new SquareGuardian(this);
            // java.awt.Rectangle objects are pooled by SquareGuardian.
            registerGuardian(squareGuardian, Class.FromType(typeof(Rectangle)));

            Guardian pointGuardian = new PointGuardian(this);
            registerGuardian(pointGuardian, Class.FromType(typeof(Point)));

            Guardian dimensionGuardian = new DimensionGuardian(this);
            registerGuardian(dimensionGuardian, Class.FromType(typeof(Dimension)));

            Guardian graphSubsetGuardian = new GraphSubsetGuardian(this);
            // Keyed to GraphSubsetImpl, while the guardian creates subsets through the graph
            // element factory. A returned subset is filed by its runtime class, so it lands in
            // this pool only when the factory produced a GraphSubsetImpl.
            registerGuardian(graphSubsetGuardian, Class.FromType(typeof(GraphSubsetImpl)));

            Guardian planeLineGuardian = new PlaneLineGuardian(this);
            registerGuardian(planeLineGuardian, Class.FromType(typeof(PlaneLine)));

            Guardian lineSegmentGuardian = new LineSegmentGuardian(this);
            registerGuardian(lineSegmentGuardian, Class.FromType(typeof(LineSegment)));

            Guardian planeSegmentGuardian = new PlaneSegmentGuardian(this);
            registerGuardian(planeSegmentGuardian, Class.FromType(typeof(PlaneSegment)));

            Guardian rotationGuardian = new RotationGuardian(this);
            registerGuardian(rotationGuardian, Class.FromType(typeof(Rotation)));

            Guardian polygonGuardian = new PolygonGuardian(this);
            registerGuardian(polygonGuardian, Class.FromType(typeof(Polygon)));

            Guardian planeSegmentSegmentStepperGuardian = new PlaneSegmentStepperGuardian(this);
            registerGuardian(planeSegmentSegmentStepperGuardian, Class.FromType(typeof(PlaneSegmentStepper)));

            Guardian rectangleStepperGuardian = new RectangleStepperGuardian(this);
            registerGuardian(rectangleStepperGuardian, Class.FromType(typeof(RectangleStepper)));


            Guardian vertexGuardian = new VertexGuardian(this);
            registerGuardian(vertexGuardian, Class.FromType(typeof(VertexImpl)));

            Guardian pithyVertexGuardian = new PithyVertexGuardian(this);
            // PithyVertex gets a pool separate from VertexImpl's, because pools are keyed by exact
            // class.
            registerGuardian(pithyVertexGuardian, Class.FromType(typeof(PithyVertex)));
        }


        // others:
        public virtual Object MemberwiseClone()
        {
            // ObjectImpl.clone(this) runs before the shallow base copy. The copy references the
            // same two maps as the original, so both managers would share pools and guardians.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }


        /// <summary>
        /// Hands out empty ArrayLists and empties returned ones through List.clear.
        /// </summary>
        private class ListGuardian:Guardian
        {
            public virtual Object create()
            {
                return new ArrayList();
            }
            public virtual void clear(Object object_Renamed)
            {
                ((List)object_Renamed).clear();
            }

            internal ListGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }


        /// <summary>
        /// The reset casts to List, which LinkedList implements, and empties it.
        /// </summary>
        private class LinkedListGuardian:Guardian
        {
            public virtual Object create()
            {
                return new LinkedList();
            }
            public virtual void clear(Object object_Renamed)
            {
                ((List)object_Renamed).clear();
            }

            internal LinkedListGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }


        /// <summary>
        /// setLength(0) discards the contents but keeps the buffer's capacity, so a reused buffer
        /// does not have to grow again.
        /// </summary>
        private class StringBuffer_Guardian:Guardian
        {
            public virtual Object create()
            {
                return new StringBuffer();
            }
            public virtual void clear(Object object_Renamed)
            {
                ((StringBuffer)object_Renamed).setLength(0);
            }

            internal StringBuffer_Guardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }


        /// <summary> private static final class <tt>HashMapGuardian</tt> guards a <tt>java.util.HashMap</tt> object</summary>
        private class HashMapGuardian:Guardian
        {
            /// <summary>
            /// Hands out and empties java.util.HashMap objects, so a reused map starts with no
            /// entries.
            /// </summary>
            public virtual Object create()
            {
                return new HashMap();
            }
            public virtual void clear(Object object_Renamed)
            {
                ((HashMap)object_Renamed).clear();
            }

            internal HashMapGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }


        /// <summary>
        /// private static final class <tt>TreeMapGuardian</tt> guards a <tt>java.util.TreeMap</tt> object
        /// </summary>
        private class TreeMapGuardian:Guardian
        {
            /// <summary>
            /// A new TreeMap uses natural key ordering, so keys put into a pooled map must be
            /// mutually comparable.
            /// </summary>
            public virtual Object create()
            {
                return new TreeMap();
            }
            public virtual void clear(Object object_Renamed)
            {
                ((TreeMap)object_Renamed).clear();
            }

            internal TreeMapGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// private static final class <tt>HashSetGuardian</tt> guards a <tt>java.util.HashSet</tt> object
        /// </summary>
        private class HashSetGuardian:Guardian
        {
            /// <summary>
            /// Empties a returned HashSet so a reused set starts with no elements.
            /// </summary>
            public virtual Object create()
            {
                return new HashSet();
            }
            public virtual void clear(Object object_Renamed)
            {
                ((HashSet)object_Renamed).clear();
            }

            internal HashSetGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// private static final class <tt>MutableBooleanGuardian</tt> guards a
        /// <tt>MutableBoolean</tt> object
        /// </summary>
        private class MutableBooleanGuardian:Guardian
        {
            public virtual Object create()
            {
                return new com.tormera.modules.nlayout.util.MutableBoolean();
            }
            /// <summary>
            /// A reused MutableBoolean comes back as false.
            /// </summary>
            public virtual void clear(Object object_Renamed)
            {
                ((com.tormera.modules.nlayout.util.MutableBoolean)object_Renamed).setValue(false);
            }

            internal MutableBooleanGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// private static final class <tt>MutableIntegerGuardian</tt> guards a
        /// <tt>MutableInteger</tt> object
        /// </summary>
        private class MutableIntegerGuardian:Guardian
        {
            public virtual Object create()
            {
                return new com.tormera.modules.nlayout.util.MutableInteger();
            }
            /// <summary>
            /// A reused MutableInteger comes back holding Int32.MinValue, while a new one holds
            /// whatever its no-argument constructor sets.
            /// </summary>
            public virtual void clear(Object object_Renamed)
            {
                ((com.tormera.modules.nlayout.util.MutableInteger)object_Renamed).setValue(System.Int32.MinValue);
            }

            internal MutableIntegerGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// private static final class <tt>SquareGuardian</tt> guards a <tt>java.awt.Rectangle</tt> object
        /// </summary>
        private class SquareGuardian:Guardian
        {
            public virtual Object create()
            {
                return new Rectangle(0, 0, 0, 0);
            }
            public virtual void clear(Object object_Renamed)
            {
                // Location and size are reset to the zero values that create() uses, so new and
                // reused rectangles start alike.
                Rectangle square = (Rectangle)object_Renamed;
                square.setLocation(0, 0);
                square.setSize(0, 0);
            }

            internal SquareGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        private class PointGuardian:Guardian
        {
            /// <summary>
            /// Moving to (0, 0) matches the point that create() builds.
            /// </summary>
            public virtual void clear(Object o)
            {
                ((Point)o).move(0, 0);
            }
            public virtual Object create()
            {
                return new Point(0, 0);
            }

            internal PointGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        private class DimensionGuardian:Guardian
        {
            /// <summary>
            /// Zero width and height, matching the dimension that create() builds.
            /// </summary>
            public virtual void clear(Object o)
            {
                ((Dimension)o).setSize(0, 0);
            }
            public virtual Object create()
            {
                return new Dimension(0, 0);
            }

            internal DimensionGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        private class GraphSubsetGuardian:Guardian
        {
            public virtual Object create()
            {
                // Built through the layout's graph element factory rather than a constructor, so
                // LayoutAccess has to be set up before the first subset is taken from an empty
                // pool.
                return LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().createGraphSubset();
            }
            public virtual void clear(Object object_Renamed)
            {
                ((GraphSubset)object_Renamed).clear();
            }

            internal GraphSubsetGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        private class PlaneLineGuardian:Guardian
        {
            public virtual Object create()
            {
                // Created with both generatrix points null, and reset the same way, so a line from
                // the pool holds no points until the caller sets them.
                return new PlaneLine((Point) null, (Point)null);
            }
            public virtual void clear(Object object_Renamed)
            {
                ((com.tormera.modules.nlayout.geometry.PlaneLine)object_Renamed).setGeneratrixPoints(null, null);
            }

            internal PlaneLineGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        private class LineSegmentGuardian:Guardian
        {
            public virtual Object create()
            {
                // Bounds (0, 0), the same values that clear sets on a returned segment.
                return new LineSegment(0f, 0f);
            }
            public virtual void clear(Object object_Renamed)
            {
                ((com.tormera.modules.nlayout.geometry.LineSegment)object_Renamed).setBounds(0f, 0f);
            }

            internal LineSegmentGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        private class PlaneSegmentGuardian:Guardian
        {
            public virtual Object create()
            {
                // Created, and reset below, with both bound points null.
                return new PlaneSegment((Point) null, (Point)null);
            }
            public virtual void clear(Object object_Renamed)
            {
                ((com.tormera.modules.nlayout.geometry.PlaneSegment)object_Renamed).setBoundPoints(null, null);
            }

            internal PlaneSegmentGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        private class RotationGuardian:Guardian
        {
            public virtual void clear(Object o)
            {
                Rotation rotation = (Rotation)o;
                // Cosine 1 and sine 0 describe an angle of zero, so a reused rotation is the
                // identity rotation.
                rotation.setCos(1);
                rotation.setSin(0);
            }
            public virtual Object create()
            {
                return new Rotation();
            }

            internal RotationGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// private static final class <tt>PolygonGuardian</tt> guards a <tt>Polygon</tt> object
        /// </summary>
        private class PolygonGuardian:Guardian
        {
            public virtual void clear(Object object_Renamed)
            {
                Polygon polygon = (Polygon)object_Renamed;
                // A returned polygon is emptied through its own reset.
                polygon.reset();
            }
            public virtual Object create()
            {
                return new Polygon();
            }

            internal PolygonGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        private class PlaneSegmentStepperGuardian:Guardian
        {
            public virtual void clear(Object o)
            {
                PlaneSegmentStepper pss = (PlaneSegmentStepper) o;
                // Both reset and configure run on every clear, with null arguments and -1.
                pss.reset(null, null, - 1);
                pss.configure(null, null);
            }
            public virtual Object create()
            {
                return new PlaneSegmentStepper();
            }

            internal PlaneSegmentStepperGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        private class RectangleStepperGuardian:Guardian
        {
            /// <summary>
            /// A returned stepper is reset through its own clear method.
            /// </summary>
            public virtual void clear(Object o)
            {
                ((RectangleStepper)o).clear();
            }
            public virtual Object create()
            {
                return new RectangleStepper();
            }

            internal RectangleStepperGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        private class VertexGuardian:Guardian
        {
            public virtual void clear(Object o)
            {
                // The vertex is reset through its descriptor: id, size, position, constraints and
                // area each get a fixed value. getConstraints must return non-null here, since
                // resetDefault is called on its result.
                Vertex.Descriptor vd = ((VertexImpl)o).getDescriptor();
                vd.setId(null);
                vd.setSize( - 1, - 1);
                vd.setPosition(33, 33);
                vd.getConstraints().resetDefault();
                vd.setArea(null);
            }
            public virtual Object create()
            {
                return new VertexImpl();
            }

            internal VertexGuardian(ObjectManagerImpl enclosingInstance)
            {
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }


        private class PithyVertexGuardian:Guardian
        {
            /// <summary>
            /// This is the one guardian that keeps its manager, because clearing a vertex hands the
            /// vertex's parts back to the pools.
            /// </summary>
            private ObjectManagerImpl enclosingInstance;

            public virtual void clear(Object o)
            {
                com.tormera.modules.impl.nlayout.graph.structure.impl.pithy.PithyVertex v = (com.tormera.modules.impl.nlayout.graph.structure.impl.pithy.PithyVertex)o;

                // Each part is read before the matching clear call, so it is captured before the
                // vertex lets go of it. addObject skips a null part and resets any other part
                // through that part's own guardian. A part of an unguarded class throws
                // NoGuardianException, which stops this method midway and leaves the later parts
                // of the vertex as they were.
                enclosingInstance.addObject(v.getIncomingEdgesList());
                v.clearIncomingEdges();

                enclosingInstance.addObject(v.getOutGoingEdgesList());
                v.clearOutgouingEdges();

                // The element is pooled by its runtime class like any other object, so its class
                // must be guarded too unless it is null.
                enclosingInstance.addObject(v.getElement());
                v.setElement(null);

                enclosingInstance.addObject(v.getNeighboursList());
                v.clearNeighbours();

                enclosingInstance.addObject(v.getChildrenList());
                v.clearChildren();
            }
            public virtual Object create()
            {
                return new com.tormera.modules.impl.nlayout.graph.structure.impl.pithy.PithyVertex();
            }

            internal PithyVertexGuardian(ObjectManagerImpl enclosingInstance)
            {
                // Stored for clear, which returns the vertex's lists and element to this manager's
                // pools.
                this.enclosingInstance = enclosingInstance;
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }


    }
}
