/*
 * Keeps a designer's descendant object in step with the ancestor it was inherited from. Each
 * TUpdateObject pairs one descendant object with its ancestor counterpart. It builds child nodes
 * for sub-objects held in class-typed properties and for inherited child components, so the nodes
 * form a tree. The constructor prunes each node's property list down to the properties whose
 * values still equal the ancestor's. A later UpdateFromAncestor call copies the ancestor's current
 * values into exactly those properties, then into the children, and restores the ancestor's child
 * order. TChildUpdateObjects is a short-lived helper that lists the child nodes of a descendant
 * and of its ancestor in streaming order, so the two sequences can be compared position by
 * position.
 */
namespace Elrevia.Vcl.Design.Update
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.TypInfo;
	using TypInfoUnit = Elrevia.Vcl.TypInfo.Unit;

    public class TUpdateObject : IDisposable
    {
        /// <summary>
        /// Bit tested against ComponentStyle. A component that has it set is treated like a
        /// property sub-object: it gets a property node, not a component node with its own root.
        /// </summary>
        private const int SubComponentStyle = 4;

        /// <summary>
        /// Bit tested against a child's ComponentState. AddChild pairs a child with an ancestor
        /// counterpart only when this bit is set.
        /// </summary>
        private const int AncestorState = 32;

        /// <summary>
        /// Bit tested against a child's ComponentState. When it is set, AddChild builds the child's
        /// node as a root of its own, so its FRoot and FAncestorRoot are the child and its ancestor
        /// rather than their owners.
        /// </summary>
        private const int InlineState = 512;

        /// <summary>
        /// Parent node, or null for the top of the tree. A non-component node reads its roots from
        /// it in the constructor and re-reads its objects through it in ResolveObjects, so such a
        /// node must have one.
        /// </summary>
        internal TUpdateObject FOwner;

        internal MarshalByRefObject FObject;

        internal MarshalByRefObject FAncestor;

        internal Component FRoot;

        internal Component FAncestorRoot;

        /// <summary>
        /// Starts as every published property of the object's class, in class order.
        /// CompareWithAncestor removes those the descendant changed, so what remains is the set
        /// UpdateFromAncestor copies from the ancestor. AddProperty and Revert rely on this list
        /// staying in class order.
        /// </summary>
        internal ArrayList FPropList;

        /// <summary>
        /// Holds both property nodes (FPropInfo set) and component child nodes (FPropInfo null).
        /// Disposing a child removes it from this list.
        /// </summary>
        internal TList FChildren;

        internal TUpdateFiler FFiler;

        internal bool FIsComponent;

        internal bool FIsCollection;

        /// <summary>
        /// Starts true. Once CompareWithAncestor finds the collections differ, it stays false and
        /// the comparison is not repeated. While it is true, UpdateFromAncestor assigns the whole
        /// ancestor collection.
        /// </summary>
        internal bool FCollectionEqual;

        /// <summary>
        /// Cleared by the owner's CheckChildOrder when the descendant holds this child at a
        /// different position than the ancestor does. UpdateChildOrder then leaves the child where
        /// the descendant put it.
        /// </summary>
        internal bool FSyncOrder;

        /// <summary>
        /// Target position set by the owner's UpdateChildOrder, or -1 when the child already sits
        /// in the ancestor's position.
        /// </summary>
        internal int FChildIndex;

        /// <summary>
        /// Property of the owner's object through which this node's object is reached. It is null
        /// for component children, which is how FindPropObject and UpdateFromAncestor tell the two
        /// kinds of children apart.
        /// </summary>
        internal MemberInfo FPropInfo;

        /// <summary>
        /// False only while a node built with Compare false is being constructed. In that case
        /// CompareWithAncestor keeps every property of a kind within the simple-kind range without
        /// comparing values, and child order is not checked. The constructor sets it to true at the
        /// end.
        /// </summary>
        internal bool FCompare;

        protected internal bool Disposed_;

        /// <summary>
        /// Builds the node and its whole subtree, then trims FPropList. The steps run in a fixed
        /// order. Property nodes are created first, because CompareWithAncestor keeps a class
        /// property when FindPropObject finds a node for it. Component children are added after the
        /// comparison. For example, a component owned by a form gets the form as FRoot, while a
        /// component built with AsRoot, or one with no owner, becomes its own root.
        /// </summary>
        internal TUpdateObject(TUpdateObject AOwner, MarshalByRefObject AObject, MarshalByRefObject AAncestor, MemberInfo APropInfo, bool Compare, bool AsRoot = false)
        {
            FObject = AObject;
            FAncestor = AAncestor;
            FChildren = new TList();
            FOwner = AOwner;
            FCompare = Compare;
            FSyncOrder = true;
            FCollectionEqual = true;
            FPropInfo = APropInfo;
            if (FOwner != null)
            {
                // Registering with the owner here lets the owner's FindUpdateObject and
                // FindPropObject reach this node as soon as it exists.
                FOwner.FChildren.Add(this);
            }

            FPropList = new ArrayList(TypInfoUnit.GetPropInfos(AObject.GetType()));
            // A component carrying the SubComponentStyle bit counts as a non-component. It then
            // takes the owner's roots and is reached through its property.
            FIsComponent = AObject is Component && ((int)TComponentHelper.get_ComponentStyle(AObject as Component) & SubComponentStyle) == 0;
            FIsCollection = AObject is TCollection;
            if (FIsComponent)
            {
                FRoot = TComponentHelper.get_Owner(FObject as Component);
                FAncestorRoot = TComponentHelper.get_Owner(FAncestor as Component);
                if (AsRoot || (FRoot == null))
                {
                    FRoot = FObject as Component;
                }

                if (AsRoot || (FAncestorRoot == null))
                {
                    FAncestorRoot = FAncestor as Component;
                }
            }
            else
            {
                // Property sub-objects share the roots of the node that holds them, so ancestor
                // references found inside them map against the same pair of roots.
                FRoot = AOwner.FRoot;
                FAncestorRoot = AOwner.FAncestorRoot;
            }

            FFiler = new TUpdateFiler(this, Compare);
            CreatePropertyObjects(this, AObject, AAncestor, Compare);
            CompareWithAncestor();
            if (FIsComponent)
            {
                // GetChildren calls AddChild once for each child of the component. Only inherited
                // children that have an ancestor counterpart become nodes.
                new TFilerAccess(FObject).GetChildren(new TGetChildProc(this.AddChild), FRoot);
            }

            CheckChildOrder();
            // From here on, later CompareWithAncestor and CheckChildOrder calls really compare,
            // even when the node was built with Compare false.
            FCompare = true;
        }

        /// <summary>
        /// Pairs an inherited child with its ancestor counterpart. If the child is owned by the
        /// root, it is looked up in the ancestor root. If it is owned by this object, it is looked
        /// up in the ancestor object. Lookup is by name, or by ComponentIndex when the name is
        /// empty. A child with any other owner, or with no match, gets no node.
        /// </summary>
        internal void AddChild(Component Child)
        {
            if (((int)TComponentHelper.get_ComponentState(Child) & AncestorState) != 0)
            {
                Component ancestorChild = null;
                Component ancestorOwner = null;
                if (object.Equals(TComponentHelper.get_Owner(Child), FRoot))
                {
                    ancestorOwner = FAncestorRoot;
                }
                else if (object.Equals(TComponentHelper.get_Owner(Child), FObject))
                {
                    ancestorOwner = FAncestor as Component;
                }

                if (ancestorOwner != null)
                {
                    if (!string.IsNullOrEmpty(TComponentHelper.get_Name(Child)))
                    {
                        ancestorChild = TComponentHelper.FindComponent(ancestorOwner, TComponentHelper.get_Name(Child));
                    }
                    else
                    {
                        ancestorChild = TComponentHelper.get_Components(ancestorOwner, TComponentHelper.get_ComponentIndex(Child));
                    }
                }

                if (ancestorChild != null)
                {
                    // The new node adds itself to FChildren through its constructor, so the
                    // reference needs no keeping here. It inherits this node's current FCompare.
                    new TUpdateObject(this, Child, ancestorChild, null, FCompare, ((int)TComponentHelper.get_ComponentState(Child) & InlineState) != 0);
                }
            }
        }

        /// <summary>
        /// Looks for the node whose FObject is AObject, depth first, and reports in NotFound
        /// whether that node lies in this subtree. The result is true only when the property is
        /// readable, writable and stored on a non-null ancestor. When no node matches, the result
        /// is whatever the last child searched returned.
        /// </summary>
        internal bool CanUpdateProp(MarshalByRefObject AObject, MemberInfo APropInfo, ref bool NotFound)
        {
            bool result = false;
            if (object.Equals(AObject, FObject))
            {
                NotFound = false;
                result = (APropInfo != null) && (FAncestor != null) && TypInfoUnit.CanRead(APropInfo) && TypInfoUnit.CanWrite(APropInfo) && TypInfoUnit.IsStoredProp(FAncestor, APropInfo);
            }
            else
            {
                NotFound = true;
                for (int i = 0; i < FChildren.Count; i++)
                {
                    // Each child overwrites result. The loop stops at the first child whose
                    // subtree contains AObject, so that child's answer is the one returned.
                    result = (FChildren[i] as TUpdateObject).CanUpdateProp(AObject, APropInfo, ref NotFound);
                    if (!NotFound)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Puts a property the descendant had changed back on the list of those taken from the
        /// ancestor, at its place in the class's property order, so the next update copies the
        /// ancestor's value again; true when AObject lies in this subtree.
        /// </summary>
        internal bool Revert(MarshalByRefObject AObject, MemberInfo APropInfo)
        {
            if (!object.Equals(AObject, FObject))
            {
                for (int i = 0; i < FChildren.Count; i++)
                {
                    if ((FChildren[i] as TUpdateObject).Revert(AObject, APropInfo))
                    {
                        return true;
                    }
                }
                return false;
            }
            // A property already on the list is left alone, so calling this twice does not
            // duplicate the entry.
            if (FPropList.Contains(APropInfo))
            {
                return true;
            }
            ArrayList original = new ArrayList(TypInfoUnit.GetPropInfos(FObject.GetType()));
            int place = original.IndexOf(APropInfo);
            if (place >= 0)
            {
                int index = 0;
                // Skips every entry that comes earlier in class order. For example, with class
                // order A,B,C,D and a list of A,D, reverting C stops at D and gives A,C,D.
                while (index < FPropList.Count && original.IndexOf(FPropList[index]) < place)
                {
                    index++;
                }
                FPropList.Insert(index, APropInfo);
            }
            return true;
        }

        /// <summary>
        /// Reads the ancestor's handler for the property. When the handler's instance is the
        /// ancestor root, it is rebound to this node's root. This lets a descendant's handler on
        /// its own form compare equal to the inherited one, and lets copying it bind to the
        /// descendant form.
        /// </summary>
        internal TMethod GetAncestorMethod(MemberInfo APropInfo)
        {
            TMethod result = TypInfoUnit.GetMethodProp(FAncestor, APropInfo);
            if (object.Equals(result.Data, FAncestorRoot))
            {
                result.Data = FRoot;
            }

            return result;
        }

        /// <summary>
        /// Translates an ancestor reference into the descendant's world. A component owned by the
        /// ancestor root is replaced by the component of the same name in FRoot, which gives null
        /// when FRoot has none. Other components are returned as they are. Null and non-component
        /// values give null.
        /// </summary>
        internal object MapAncestorObject(object AValue)
        {
            object result = null;
            if (AValue != null && AValue is Component)
            {
                if (object.Equals(TComponentHelper.get_Owner(AValue as Component), FAncestorRoot))
                {
                    result = TComponentHelper.FindComponent(FRoot, TComponentHelper.get_Name(AValue as Component));
                }
                else
                {
                    result = AValue;
                }
            }

            return result;
        }

        internal object GetAncestorObject(MemberInfo APropInfo) => this.MapAncestorObject(TypInfoUnit.GetObjectProp(FAncestor, APropInfo, null));

        /// <summary>
        /// Returns this node when AComponent is its object or its ancestor. Otherwise it checks all
        /// direct children before searching deeper, so a match one level down wins over a deeper
        /// one. It returns null when nothing in the subtree matches.
        /// </summary>
        internal TUpdateObject FindUpdateObject(Component AComponent)
        {
            TUpdateObject result = this;
            if ((!object.Equals(FObject, AComponent)) && (!object.Equals(FAncestor, AComponent)))
            {
                for (int i = 0; i < FChildren.Count; i++)
                {
                    result = FChildren[i] as TUpdateObject;
                    if (object.Equals(result.FObject, AComponent) || object.Equals(result.FAncestor, AComponent))
                    {
                        return result;
                    }
                }

                for (int i = 0; i < FChildren.Count; i++)
                {
                    result = (FChildren[i] as TUpdateObject).FindUpdateObject(AComponent);
                    if (result != null)
                    {
                        return result;
                    }
                }

                result = null;
            }

            return result;
        }

        /// <summary>
        /// Finds the direct child reached through this property. A null property never matches, so
        /// component children are never returned.
        /// </summary>
        internal TUpdateObject FindPropObject(MemberInfo APropInfo)
        {
            if (APropInfo != null)
            {
                for (int i = 0; i < FChildren.Count; i++)
                {
                    TUpdateObject child = FChildren[i] as TUpdateObject;
                    if (object.Equals(child.FPropInfo, APropInfo))
                    {
                        return child;
                    }
                }
            }

            return null;
        }

        internal void RemoveComponent(Component AComponent)
        {
            if (object.Equals(AComponent, FObject))
            {
                Free();
            }
            else
            {
                // Counts down because a freed child removes itself from FChildren, which would
                // shift later entries under an upward loop.
                for (int i = FChildren.Count - 1; i >= 0; i--)
                {
                    (FChildren[i] as TUpdateObject).RemoveComponent(AComponent);
                }
            }
        }

        /// <summary>
        /// Walks FPropList from the end, so RemoveAt never shifts an entry that has not yet been
        /// checked. A property is kept when it is writable and still equals the ancestor's value.
        /// When there is no comparison, or the ancestor does not store it, a property is kept when
        /// its kind lies in the simple-kind range. Kinds the switch does not list are removed.
        /// After the list, the node handles collection equality and the filer, then recurses into
        /// every child.
        /// </summary>
        internal void CompareWithAncestor()
        {
            // Property nodes re-read their objects first, so the comparison uses the instances the
            // owner holds now.
            ResolveObjects();
            for (int i = FPropList.Count - 1; i >= 0; i--)
            {
                MemberInfo prop = FPropList[i] as MemberInfo;
                bool keep = false;
                if (IsWritableProp(this, prop))
                {
                    TTypeKind kind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(prop));
                    if (FCompare && TypInfoUnit.IsStoredProp(FAncestor, prop))
                    {
                        switch (kind)
                        {
                            case TTypeKind.tkInteger:
                            case TTypeKind.tkChar:
                            case TTypeKind.tkEnumeration:
                            case TTypeKind.tkSet:
                            case TTypeKind.tkWChar:
                                keep = TypInfoUnit.GetOrdProp(FObject, prop) == TypInfoUnit.GetOrdProp(FAncestor, prop);
                                break;

                            case TTypeKind.tkFloat:
                                keep = TypInfoUnit.GetFloatProp(FObject, prop) == TypInfoUnit.GetFloatProp(FAncestor, prop);
                                break;

                            case TTypeKind.tkString:
                            case TTypeKind.tkLString:
                                // A null string and an empty string count as equal. The comparison
                                // is ordinal, so case and culture differences count as changes.
                                keep = string.CompareOrdinal(TypInfoUnit.GetStrProp(FObject, prop) ?? string.Empty, TypInfoUnit.GetStrProp(FAncestor, prop) ?? string.Empty) == 0;
                                break;

                            case TTypeKind.tkWString:
                                keep = string.CompareOrdinal(TypInfoUnit.GetWideStrProp(FObject, prop) ?? string.Empty, TypInfoUnit.GetWideStrProp(FAncestor, prop) ?? string.Empty) == 0;
                                break;

                            case TTypeKind.tkMethod:
                                keep = Unit.SameMethod(TypInfoUnit.GetMethodProp(FObject, prop), this.GetAncestorMethod(prop));
                                break;

                            case TTypeKind.tkClass:
                                // A property backed by a property node stays on the list, and its
                                // contents are compared in that child node. Otherwise the
                                // descendant's reference must equal the mapped ancestor reference.
                                // A reference to a same-named component in the descendant's root
                                // therefore counts as unchanged.
                                keep = FindPropObject(prop) != null || object.Equals(TypInfoUnit.GetObjectProp(FObject, prop, null), GetAncestorObject(prop));
                                break;
                        }
                    }
                    else
                    {
                        keep = kind >= TTypeKind.tkInteger && kind <= TTypeKind.tkWString;
                    }
                }

                if (!keep)
                {
                    FPropList.RemoveAt(i);
                }
            }

            CheckChildOrder();
            if (FIsCollection && FCollectionEqual && FCompare)
            {
                // The collections are compared with both pairs of roots, so references inside
                // items can be matched across ancestor and descendant.
                FCollectionEqual = Elrevia.Vcl.Classes.Unit.CollectionsEqual(FObject as TCollection, FAncestor as TCollection, FRoot, FAncestorRoot);
            }

            if (FCompare)
            {
                FFiler.Filter();
            }

            for (int i = 0; i < FChildren.Count; i++)
            {
                (FChildren[i] as TUpdateObject).CompareWithAncestor();
            }
        }

        /// <summary>
        /// Pairs the inherited children of the descendant with the ancestor's children in streaming
        /// order. Children with no node are skipped. When a pair differs, the ancestor-side node
        /// loses FSyncOrder. For example, a descendant order of Y,X against an ancestor order of
        /// X,Y clears FSyncOrder on both X and Y. The walk stops once the ancestor list runs out.
        /// </summary>
        internal void CheckChildOrder()
        {
            if (FIsComponent && FCompare)
            {
                TChildUpdateObjects children = new TChildUpdateObjects(this, FObject as Component, FAncestor as Component);
                try
                {
                    int ancestorIndex = 0;
                    for (int i = 0; i < children.DescendentCount; i++)
                    {
                        if (children.get_Descendents(i) != null)
                        {
                            if (ancestorIndex >= children.AncestorCount)
                            {
                                return;
                            }

                            TUpdateObject ancestor = children[ancestorIndex];
                            if ((ancestor != null) && (!object.Equals(ancestor, children.get_Descendents(i))))
                            {
                                ancestor.FSyncOrder = false;
                            }

                            ancestorIndex++;
                        }
                    }
                }
                finally
                {
                    // The helper's lists are freed even when the early return runs.
                    children.Free();
                }
            }
        }

        /// <summary>
        /// Inserts APropInfo into the FPropList of the node whose object is AObject, keeping class
        /// order. It returns true when that node is in this subtree, even when nothing was
        /// inserted. For example, with class order A,B,C,D and a list of A,D, adding C stops at D,
        /// which comes later in class order, and gives A,C,D.
        /// </summary>
        internal bool AddProperty(MarshalByRefObject AObject, MemberInfo APropInfo)
        {
            bool result;
            if (object.Equals(AObject, FObject))
            {
                result = true;
                int count = TypInfoUnit.GetTypeData(FObject.GetType()).PropCount();
                MemberInfo[] propInfos = TypInfoUnit.GetPropInfos(FObject.GetType());
                int propIndex = -1;
                for (int i = 0; i < count; i++)
                {
                    if (object.Equals(propInfos[i], APropInfo))
                    {
                        propIndex = i;
                        break;
                    }
                }

                // A property the class does not have is not inserted, but the result stays true
                // because the object was found.
                if (propIndex >= 0)
                {
                    int infoIndex = 0;
                    int listIndex = 0;
                    for (; listIndex < FPropList.Count; listIndex++)
                    {
                        MemberInfo prop = FPropList[listIndex] as MemberInfo;
                        if (object.Equals(prop, APropInfo))
                        {
                            return result;
                        }

                        // infoIndex only moves forward, which requires FPropList to be in class
                        // order. If an entry cannot be found in the class order, the method
                        // returns without inserting.
                        while (!object.Equals(propInfos[infoIndex], prop))
                        {
                            infoIndex++;
                            if (infoIndex >= count)
                            {
                                return result;
                            }
                        }

                        if (infoIndex > propIndex)
                        {
                            break;
                        }
                    }

                    // When every entry comes earlier in class order, listIndex equals Count and
                    // the property is appended.
                    FPropList.Insert(listIndex, APropInfo);
                }
            }
            else
            {
                result = true;
                for (int i = 0; i < FChildren.Count; i++)
                {
                    if ((FChildren[i] as TUpdateObject).AddProperty(AObject, APropInfo))
                    {
                        return result;
                    }
                }

                result = false;
            }

            return result;
        }

        /// <summary>
        /// Copies the ancestor's current values into the properties still on FPropList, writing
        /// only those that differ. It then runs the filer update, restores child order, assigns the
        /// whole collection when it was equal, and finally updates the component children. Property
        /// nodes are updated inside the tkClass case, and only when their property is still on the
        /// list.
        /// </summary>
        internal void UpdateFromAncestor(TUpdateManager AManager)
        {
            ResolveObjects();
            if (FIsComponent)
            {
                // Every component touched is registered with the manager before any of its
                // properties change.
                AManager.AddUpdating(FObject as Component);
            }

            // The list is not changed inside this loop, so taking the count once is enough.
            int count = FPropList.Count;
            for (int i = 0; i < count; i++)
            {
                MemberInfo prop = FPropList[i] as MemberInfo;
                if (TypInfoUnit.IsStoredProp(FAncestor, prop))
                {
                    switch (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(prop)))
                    {
                        case TTypeKind.tkInteger:
                        case TTypeKind.tkChar:
                        case TTypeKind.tkEnumeration:
                        case TTypeKind.tkSet:
                        case TTypeKind.tkWChar:
                            int ordValue = TypInfoUnit.GetOrdProp(FAncestor, prop);
                            if (ordValue != TypInfoUnit.GetOrdProp(FObject, prop))
                            {
                                TypInfoUnit.SetOrdProp(FObject, prop, ordValue);
                            }

                            break;

                        case TTypeKind.tkFloat:
                            double floatValue = TypInfoUnit.GetFloatProp(FAncestor, prop);
                            if (floatValue != TypInfoUnit.GetFloatProp(FObject, prop))
                            {
                                TypInfoUnit.SetFloatProp(FObject, prop, floatValue);
                            }

                            break;

                        case TTypeKind.tkString:
                        case TTypeKind.tkLString:
                            string strValue = TypInfoUnit.GetStrProp(FAncestor, prop);
                            if (string.CompareOrdinal(strValue ?? string.Empty, TypInfoUnit.GetStrProp(FObject, prop) ?? string.Empty) != 0)
                            {
                                TypInfoUnit.SetStrProp(FObject, prop, strValue);
                            }

                            break;

                        case TTypeKind.tkWString:
                            string wideValue = TypInfoUnit.GetWideStrProp(FAncestor, prop);
                            if (string.CompareOrdinal(wideValue ?? string.Empty, TypInfoUnit.GetWideStrProp(FObject, prop) ?? string.Empty) != 0)
                            {
                                TypInfoUnit.SetWideStrProp(FObject, prop, wideValue);
                            }

                            break;

                        case TTypeKind.tkMethod:
                            // Handlers are copied only on component nodes. The ancestor's handler
                            // is first rebound from the ancestor root to FRoot by
                            // GetAncestorMethod.
                            if (FIsComponent && (!Unit.SameMethod(TypInfoUnit.GetMethodProp(FObject, prop), this.GetAncestorMethod(prop))))
                            {
                                TypInfoUnit.SetMethodProp(FObject, prop, this.GetAncestorMethod(prop));
                            }

                            break;

                        case TTypeKind.tkClass:
                            TUpdateObject propObject = FindPropObject(prop);
                            if (propObject != null)
                            {
                                propObject.UpdateFromAncestor(AManager);
                            }
                            else
                            {
                                // With no property node, the reference is copied after mapping, so
                                // an ancestor reference becomes the same-named component of the
                                // descendant's root, or null.
                                object value = GetAncestorObject(prop);
                                if (!object.Equals(value, TypInfoUnit.GetObjectProp(FObject, prop, null)))
                                {
                                    TypInfoUnit.SetObjectProp(FObject, prop, value, true);
                                }
                            }

                            break;
                    }
                }
            }

            FFiler.Update();
            UpdateChildOrder(this);
            if (FIsCollection && FCollectionEqual)
            {
                (FObject as TCollection).Assign(FAncestor as TCollection);
            }

            for (int i = FChildren.Count - 1; i >= 0; i--)
            {
                TUpdateObject child = FChildren[i] as TUpdateObject;
                // Property children are skipped here, because the tkClass case above already
                // updated those whose property is kept.
                if (child.FPropInfo == null)
                {
                    child.UpdateFromAncestor(AManager);
                }
            }
        }

        /// <summary>
        /// A property node does not hold its objects for good. It re-reads them from the owner's
        /// current objects through FPropInfo, since the owner may now hold a different instance.
        /// When a value is not a MarshalByRefObject, it becomes null. When an owner side is null,
        /// that side is left unchanged.
        /// </summary>
        internal void ResolveObjects()
        {
            if (FPropInfo != null)
            {
                if (FOwner.FObject != null)
                {
                    FObject = TypInfoUnit.GetObjectProp(FOwner.FObject, FPropInfo, null) as MarshalByRefObject;
                }

                if (FOwner.FAncestor != null)
                {
                    FAncestor = TypInfoUnit.GetObjectProp(FOwner.FAncestor, FPropInfo, null) as MarshalByRefObject;
                }
            }
        }

        /// <summary>
        /// Detaches from the owner first, so the owner's list no longer refers to this node.
        /// Children are freed from the end because each one removes itself from FChildren.
        /// Disposed_ makes a second call do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (FOwner != null)
                {
                    FOwner.FChildren.Remove(this);
                }

                TObjectHelper.Free(FPropList);
                for (int i = FChildren.Count - 1; i >= 0; i--)
                {
                    (FChildren[i] as TUpdateObject).Free();
                }

                FChildren.Free();
                FFiler.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Creates a property node for every class-typed property holding a non-null
        /// MarshalByRefObject that is not an ordinary component. Ordinary components are left to
        /// AddChild or to plain reference comparison. Sub-components and other objects get their
        /// own node. The ancestor side is read from the same property and may be null.
        /// </summary>
        private static void CreatePropertyObjects(TUpdateObject AUpdateObject, MarshalByRefObject AObject, MarshalByRefObject AAncestor, bool Compare)
        {
            int count = AUpdateObject.FPropList.Count;
            for (int i = 0; i < count; i++)
            {
                MemberInfo prop = AUpdateObject.FPropList[i] as MemberInfo;
                if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(prop)) == TTypeKind.tkClass)
                {
                    object value = TypInfoUnit.GetObjectProp(AObject, prop, null);
                    if (value != null)
                    {
                        if ((!(value is Component)) || (((int)TComponentHelper.get_ComponentStyle(value as Component) & SubComponentStyle) != 0))
                        {
                            if (value is MarshalByRefObject)
                            {
                                object ancestorValue = TypInfoUnit.GetObjectProp(AAncestor, prop, null);
                                new TUpdateObject(AUpdateObject, value as MarshalByRefObject, ancestorValue as MarshalByRefObject, prop, Compare, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A property counts as writable when it can be both read and written. A read-only class
        /// property also counts when it currently holds a sub-component, because its contents can
        /// be updated in place through its property node.
        /// </summary>
        private static bool IsWritableProp(TUpdateObject AUpdateObject, MemberInfo APropInfo)
        {
            bool result = false;
            if (TypInfoUnit.CanRead(APropInfo))
            {
                if (TypInfoUnit.CanWrite(APropInfo))
                {
                    result = true;
                }
                else if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(APropInfo)) == TTypeKind.tkClass)
                {
                    Component value = TypInfoUnit.GetObjectProp(AUpdateObject.FObject, APropInfo, null) as Component;
                    result = (value != null) && (((int)TComponentHelper.get_ComponentStyle(value) & SubComponentStyle) != 0);
                }
            }

            return result;
        }

        /// <summary>
        /// Makes two passes. The first walks the descendant's children in streaming order, pairing
        /// each inherited one with the next ancestor entry. A mismatched ancestor node is given the
        /// descendant position i it should occupy, and a matched one gets -1. For example,
        /// descendants Y, Z (no node), X against ancestors X, Y give X the index 0 and Y the index
        /// 2. The second pass moves only the nodes that still have FSyncOrder set and an index
        /// other than -1.
        /// </summary>
        private static void UpdateChildOrder(TUpdateObject AUpdateObject)
        {
            if (AUpdateObject.FIsComponent)
            {
                TChildUpdateObjects children = new TChildUpdateObjects(AUpdateObject, AUpdateObject.FObject as Component, AUpdateObject.FAncestor as Component);
                try
                {
                    int ancestorIndex = 0;
                    for (int i = 0; i < children.DescendentCount; i++)
                    {
                        TUpdateObject descendent = children.get_Descendents(i);
                        if (descendent != null)
                        {
                            if (ancestorIndex >= children.AncestorCount)
                            {
                                break;
                            }

                            TUpdateObject ancestor = children[ancestorIndex];
                            if (ancestor != null)
                            {
                                if (!object.Equals(ancestor, descendent))
                                {
                                    // i counts every descendant child, including those without a
                                    // node, so it is a real position in the descendant's child
                                    // order.
                                    ancestor.FChildIndex = i;
                                }
                                else
                                {
                                    ancestor.FChildIndex = -1;
                                }
                            }

                            ancestorIndex++;
                        }
                    }

                    for (int i = 0; i < children.AncestorCount; i++)
                    {
                        TUpdateObject ancestor = children[i];
                        if ((ancestor != null) && ancestor.FSyncOrder && (ancestor.FChildIndex != -1))
                        {
                            new TFilerAccess(AUpdateObject.FObject).SetChildOrder(ancestor.FObject as Component, ancestor.FChildIndex);
                        }
                    }
                }
                finally
                {
                    children.Free();
                }
            }
        }
    }

    /// <summary>
    /// Holds two lists of nodes for one component's children, one for the descendant side and one
    /// for the ancestor side, in the order GetChildren reports them. A child with no node in the
    /// tree is stored as null, so both lists keep their full length. The lists are filled once in
    /// the constructor.
    /// </summary>
    internal class TChildUpdateObjects : IDisposable
    {
        internal TUpdateObject FUpdateObject;

        internal TList FAncestors;

        internal TList FDescendents;

        protected internal bool Disposed_;

        internal TUpdateObject GetAncestor(int Index)
        {
            return FAncestors[Index] as TUpdateObject;
        }

        internal int GetAncestorCount()
        {
            return FAncestors.Count;
        }

        internal TUpdateObject GetDescendent(int Index)
        {
            return FDescendents[Index] as TUpdateObject;
        }

        internal int GetDescendentCount()
        {
            return FDescendents.Count;
        }

        /// <summary>
        /// FindUpdateObject also matches on FAncestor, so an ancestor child resolves to the same
        /// node as its descendant counterpart. That is what lets the two lists be compared by
        /// reference.
        /// </summary>
        internal void AddAncestor(Component Child)
        {
            FAncestors.Add(FUpdateObject.FindUpdateObject(Child));
        }

        internal void AddDescendent(Component Child)
        {
            FDescendents.Add(FUpdateObject.FindUpdateObject(Child));
        }

        /// <summary>
        /// The descendant side is enumerated relative to the descendant root, and the ancestor side
        /// relative to the ancestor root, so each component reports the children that root owns.
        /// </summary>
        public TChildUpdateObjects(TUpdateObject UpdateObject, Component Descendent, Component Ancestor)
        {
            FUpdateObject = UpdateObject;
            FAncestors = new TList();
            FDescendents = new TList();
            new TFilerAccess(Descendent).GetChildren(new TGetChildProc(this.AddDescendent), UpdateObject.FRoot);
            new TFilerAccess(Ancestor).GetChildren(new TGetChildProc(this.AddAncestor), UpdateObject.FAncestorRoot);
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FAncestors.Free();
                FDescendents.Free();
                Disposed_ = true;
            }
        }

        [IndexerName("Ancestors")]
        [Browsable(false)]
        public TUpdateObject this[int Index]
        {
            get
            {
                return this.GetAncestor(Index);
            }
        }

        [Browsable(false)]
        public int AncestorCount
        {
            get
            {
                return this.GetAncestorCount();
            }
        }

        [SpecialName]
        public TUpdateObject get_Descendents(int Index)
        {
            return this.GetDescendent(Index);
        }

        [Browsable(false)]
        public int DescendentCount
        {
            get
            {
                return this.GetDescendentCount();
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
