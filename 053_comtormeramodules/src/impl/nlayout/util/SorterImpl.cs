/*
 * Sorts integer arrays, reorders lists by parallel integer keys, and computes key-ordered index
 * permutations, alongside a linear search and an array fill. The sorting methods draw their
 * scratch lists, maps and MutableInteger holders from the object manager reached through
 * LayoutAccess.getUtilManager(). They pass these objects back through addObject or addAllObjects
 * before returning. Keys are grouped in a TreeMap, whose keys iterate in ascending order, and
 * items that share a key stay in input order.
 */
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.util;
using java.util;

namespace com.tormera.modules.impl.nlayout.util
{
    public class SorterImpl : Sorter
    {
        /// <summary>
        /// Insertion sort in place: each value goes in before the first holder with a larger value,
        /// so equal values keep their input order. For [3, 1, 3] the list becomes [3], then [1, 3],
        /// then [1, 3, 3]. The cost grows quadratically with the array length. Null or empty arrays
        /// return without touching the object manager.
        /// </summary>
        public virtual void sort(int[] array)
        {
            if (array != null && array.Length != 0) {
                ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
                ArrayList sorted = (ArrayList)objectManager.getObject(java.lang.Class.FromType(typeof(ArrayList)));

                int index;
                MutableInteger holder;
                for (index = 0; index < array.Length; ++index) {
                    int value = array[index];

                    int position;
                    for (position = 0; position < sorted.size(); ++position) {
                        holder = (MutableInteger)sorted.get(position);
                        if (holder.getValue() > value) {
                            break;
                        }
                    }

                    holder = (MutableInteger)objectManager.getObject(java.lang.Class.FromType(typeof(MutableInteger)));
                    holder.setValue(value);
                    sorted.add(position, holder);
                }

                for (index = 0; index < sorted.size(); ++index) {
                    array[index] = ((MutableInteger)sorted.get(index)).getValue();
                }

                objectManager.addAllObjects(sorted.iterator());
                objectManager.addObject(sorted);
            }
        }

        /// <summary>
        /// Returns null for a null list and the same list for size 0 or 1. Otherwise it returns a
        /// new list from sortByKeys, which is null when keys is null or its length differs from the
        /// list size. keys[i] belongs to the i-th item in iteration order.
        /// </summary>
        public virtual List sort(List objectsToSort, int[] keys, bool direction)
        {
            return objectsToSort == null ? null : (objectsToSort.size() <= 1 ? objectsToSort : this.sortByKeys(objectsToSort.iterator(), objectsToSort.size(), keys, direction));
        }

        /// <summary>
        /// Items are bucketed by key in iteration order, and the buckets are then emitted in the
        /// TreeMap's ascending key order. With direction true, keys [2, 1, 2] for items a, b, c
        /// give b, a, c.
        /// </summary>
        private ArrayList sortByKeys(Iterator objects, int count, int[] keys, bool direction)
        {
            bool ascending = true;
            if (keys != null && count == keys.Length) {
                ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
                TreeMap groups = (TreeMap)objectManager.getObject(java.lang.Class.FromType(typeof(TreeMap)));

                int index;
                MutableInteger key;
                ArrayList group;
                for (index = 0; index < count; ++index) {
                    key = (MutableInteger)objectManager.getObject(java.lang.Class.FromType(typeof(MutableInteger)));
                    key.setValue(keys[index]);
                    group = (ArrayList)groups.get(key);
                    if (group == null) {
                        group = (ArrayList)objectManager.getObject(java.lang.Class.FromType(typeof(ArrayList)));
                        groups.put(key, group);
                    }

                    group.add(objects.next());
                }

                ArrayList result = new ArrayList(count);
                Iterator keyIterator = groups.keySet().iterator();

                while (keyIterator.hasNext()) {
                    ArrayList sameKeyGroup = (ArrayList)groups.get(keyIterator.next());
                    if (direction == ascending) {
                        ListUtil.addAll(result, sameKeyGroup);
                    } else {
                        ListUtil.addAll(result, 0, sameKeyGroup);
                    }
                }

                objectManager.addAllObjects(groups.keySet().iterator());
                objectManager.addAllObjects(groups.values().iterator());
                objectManager.addObject(groups);
                return result;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Moves nothing; it returns the positions of objectsToSort in ascending key order, so keys
        /// [5, 2, 5] give [1, 0, 2]. Null arguments or unequal lengths give null, an empty input
        /// gives an empty array, and a single element gives [0]. Only the length of objectsToSort
        /// is read.
        /// </summary>
        public virtual int[] sort(object[] objectsToSort, int[] keys)
        {
            if (objectsToSort != null && keys != null && objectsToSort.Length == keys.Length) {
                int[] order = new int[objectsToSort.Length];
                if (objectsToSort.Length == 0) {
                    return order;
                } else if (objectsToSort.Length <= 1) {
                    order[0] = 0;
                    return order;
                } else {
                    int count = keys.Length;
                    ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
                    TreeMap groups = (TreeMap)objectManager.getObject(java.lang.Class.FromType(typeof(TreeMap)));

                    for (int index = 0; index < count; ++index) {
                        MutableInteger key = (MutableInteger)objectManager.getObject(java.lang.Class.FromType(typeof(MutableInteger)));
                        key.setValue(keys[index]);
                        ArrayList group = (ArrayList)groups.get(key);
                        if (group == null) {
                            group = (ArrayList)objectManager.getObject(java.lang.Class.FromType(typeof(ArrayList)));
                            groups.put(key, group);
                        }

                        // Each group stores original indexes as holders. The read-out loop below
                        // copies them into order by key, keeping input order within a key.
                        MutableInteger position = (MutableInteger)objectManager.getObject(java.lang.Class.FromType(typeof(MutableInteger)));
                        position.setValue(index);
                        group.add(position);
                    }

                    Iterator keyIterator = groups.keySet().iterator();
                    int resultIndex = 0;

                    while (keyIterator.hasNext()) {
                        ArrayList sameKeyGroup = (ArrayList)groups.get(keyIterator.next());

                        for (int groupIndex = 0; groupIndex < sameKeyGroup.size(); ++groupIndex) {
                            MutableInteger position = (MutableInteger)sameKeyGroup.get(groupIndex);
                            order[resultIndex] = position.getValue();
                            ++resultIndex;
                        }
                    }

                    // The keys, the index holders inside every group, the groups and finally the
                    // map all go back to the object manager.
                    objectManager.addAllObjects(groups.keySet().iterator());

                    Iterator groupIterator = groups.values().iterator();
                    while (groupIterator.hasNext()) {
                        objectManager.addAllObjects(((ArrayList)groupIterator.next()).iterator());
                    }

                    objectManager.addAllObjects(groups.values().iterator());
                    objectManager.addObject(groups);
                    return order;
                }
            } else {
                return null;
            }
        }

        /// <summary>
        /// Instance method used as a demonstration. It sorts 45 random values below 1000 and prints
        /// them, then orders 45 labels by random keys from 0 to 44 and prints the labels in key
        /// order.
        /// </summary>
        public void main(string[] s)
        {
            int size = 45;
            int[] numbers = new int[size];

            int index;
            for (index = 0; index < numbers.Length; ++index) {
                numbers[index] = (int)(java.lang.Math.random() * 1000.0);
            }

            SorterImpl sorter = new SorterImpl();
            sorter.sort(numbers);
            java.lang.System.err.println();

            for (index = 0; index < numbers.Length; ++index) {
                java.lang.System.err.print(numbers[index] + "  ");
            }

            string[] names = new string[45];
            int[] keys = new int[size];

            for (int keyIndex = 0; keyIndex < 45; ++keyIndex) {
                keys[keyIndex] = (int)(java.lang.Math.random() * 45.0);
                names[keyIndex] = "" + keys[keyIndex];
            }

            int[] order = sorter.sort(names, keys);

            for (int orderIndex = 0; orderIndex < size; ++orderIndex) {
                java.lang.System.err.print("\n\t" + names[order[orderIndex]]);
            }

            java.lang.System.err.println();
        }

        /// <summary>
        /// Returns the index of the first element equal to value, or -1 when there is none or the
        /// array is null.
        /// </summary>
        public virtual int linearSearch(sbyte[] toBeSearchThrough, sbyte value)
        {
            if (toBeSearchThrough == null) {
                return -1;
            } else {
                for (int index = 0; index < toBeSearchThrough.Length; ++index) {
                    if (toBeSearchThrough[index] == value) {
                        return index;
                    }
                }

                return -1;
            }
        }

        /// <summary>
        /// Sets every element to value; a null array is ignored.
        /// </summary>
        public virtual void fill(int[] array, int value)
        {
            if (array != null) {
                for (int index = 0; index < array.Length; ++index) {
                    array[index] = value;
                }
            }
        }
    }
}
