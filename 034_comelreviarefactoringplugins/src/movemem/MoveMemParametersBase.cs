/*
 * Keeps the member-selection list for a move, one MSInfo per member, reachable both by position
 * and by signature. It also records "if selected then also select" dependencies between
 * signatures. For compound members with accessors, addMembers adds each accessor's underlying
 * member, unselected if it is not already listed, and makes it depend on the compound member.
 * shouldBeSelected reads these dependencies. sortSelectedMemberInfos reorders the list so that
 * selected members follow the members they depend on, with the remaining unselected members after
 * them.
 */
using java.util;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
namespace com.elrevia.refactoring.plugins.movemem
{
    public abstract class MoveMemParametersBase : RefactoringParameters
    {
        /// <summary>
        /// Members in display order; sortSelectedMemberInfos rewrites this order.
        /// </summary>
        private java.util.List info;
        /// <summary>
        /// Signature to MSInfo; a repeated signature keeps the most recently registered entry,
        /// while the list keeps both.
        /// </summary>
        private java.util.Map sign2info;
        /// <summary>
        /// Maps a "then" signature to the set of "if" signatures whose selection implies it.
        /// </summary>
        private java.util.Map weakReferences;
        public abstract string getPresentableSignature(MSInfo info);

        public abstract bool getShowAbstract();

        public MoveMemParametersBase(SciMember[] members, bool defaultSelection)
        {
            info = new ArrayList();
            sign2info = new HashMap();
            weakReferences = new HashMap();
            addMembers(members, defaultSelection);
        }

        /// <summary>
        /// Signatures are resolved only in the first source class, so sourceClasses must hold at
        /// least one class.
        /// </summary>
        public MoveMemParametersBase(string[] signatures, bool defaultSelection, SciClass[] sourceClasses)
        {
            info = new ArrayList();
            sign2info = new HashMap();
            weakReferences = new HashMap();
            SciClass mainSourceClass = sourceClasses[0];
            ArrayList membersList = new java.util.ArrayList();
            {
                for (int i = 0; i < signatures.Length; i++)
                    membersList.add(SciUtil.findMemberBySignature(mainSourceClass, signatures[i]));
            }
            addMembers((SciMember[])membersList.toArray(new SciMember[membersList.size()])
                      , defaultSelection);
        }

        /// <summary>
        /// First pass: every member is registered, and for each compound member, each accessor's
        /// underlying member is mapped to the compound members that use it. Second pass: each such
        /// underlying member gets an MSInfo, added unselected if missing. It then gets a dependency
        /// on every compound member that uses it, and those compound members have weak references
        /// turned off.
        /// </summary>
        private void addMembers(SciMember[] members, bool defaultSelection)
        {
            Hashtable accessor2members = new Hashtable();
            if (members.Length > 0)
            {
                LanguageHelper helper = LanguageHelperAccess.getLanguageHelper(members[0]);
                {
                    com.elrevia.tg.sci.SciMember member;
                    for (int i = 0; i < members.Length; i++)
                    {
                        member = members[i];
                        if (member is SciCompoundMember)
                        {
                            SciAccessorEnumeration accessorsEnum = ((SciCompoundMember)member).accessors();
                            if (accessorsEnum != null)
                            {
                                while (accessorsEnum.hasMoreElements())
                                {
                                    com.elrevia.tg.sci.SciAccessor accessor = accessorsEnum.nextSciAccessor();
                                    com.elrevia.tg.sci.SciMember memberPartOfAccessor = helper.getAccessorMember(accessor);
                                    if (memberPartOfAccessor != null)
                                    {
                                        ArrayList lmembers;
                                        if (!accessor2members.containsKey(memberPartOfAccessor))
                                            accessor2members.put(memberPartOfAccessor, lmembers = new ArrayList());
                                        else
                                            lmembers = (ArrayList)accessor2members.get(memberPartOfAccessor);
                                        lmembers.add(member);
                                    }
                                }
                            }
                        }
                        addMember(member, defaultSelection);
                    }
                }
                Enumeration keys = accessor2members.keys();
                while (keys.hasMoreElements())
                {
                    SciMember key = (SciMember)keys.nextElement();
                    {
                        MSInfo keyInfo = getMemberInfo(key);
                        if (keyInfo == null)
                        {
                            addMember(key, false);
                            keyInfo = getMemberInfo(key);
                        }
                        ArrayList values = (ArrayList)accessor2members.get(key);
                        {
                            for (int valueIndex = 0; valueIndex < values.size(); valueIndex++)
                            {
                                MSInfo valueInfo = getMemberInfo((SciMember)values.get(valueIndex));
                                valueInfo.setWeakReferences(false);
                                // Records "if the compound member is selected, the accessor member
                                // should be too".
                                addDependency(valueInfo.getSignature(), keyInfo.getSignature());
                            }
                        }
                    }
                }
            }
        }

        public virtual int getMembersCount()
        {
            return info.size();
        }

        public virtual bool hasSelectedMembers()
        {
            for (int i = 0; i < info.size(); i++)
            {
                if (((MSInfo)info.get(i)).isSelected())
                    return true;
            }
            return false;
        }

        public virtual int getInfoIndex(MSInfo info)
        {
            return (this.info.indexOf(info));
        }

        public virtual MSInfo getMemberInfo(int index)
        {
            return ((MSInfo)info.get(index));
        }

        public virtual MSInfo getMemberInfo(SciMember member)
        {
            return (getMemberInfo(member.getSignature()));
        }

        public virtual MSInfo getMemberInfo(string signature)
        {
            return ((MSInfo)sign2info.get(signature));
        }

        public virtual MSInfo addMember(SciMember member, bool selected)
        {
            MSInfo newInfo = new MSInfo(member, selected);
            registerMemberInfo(newInfo);
            return (newInfo);
        }

        public virtual MSInfo addMember(string signature, bool selected, SciClass[] sourceClasses)
        {
            MSInfo newInfo = new MSInfo(signature, selected, sourceClasses);
            registerMemberInfo(newInfo);
            return (newInfo);
        }

        private void registerMemberInfo(MSInfo newInfo)
        {
            info.add(newInfo);
            sign2info.put(newInfo.getSignature(), newInfo);
        }

        public virtual void addDependency(SciMember ifMember, SciMember thenMember)
        {
            addDependency(ifMember.getSignature(), thenMember.getSignature());
        }

        public virtual void addDependency(string ifSign, string thenSign)
        {
            // getDependencies creates an empty set for an unknown signature, so the first call for
            // a signature also stores that empty set.
            getDependencies(thenSign).add(ifSign);
        }

        private Set getDependencies(string memberSign)
        {
            Set dependencies = (Set)weakReferences.get(memberSign);
            if (dependencies == null)
            {
                dependencies = new HashSet();
                weakReferences.put(memberSign, dependencies);
            }
            return (dependencies);
        }

        /// <summary>
        /// True as soon as one "if" member is selected. A selected "if" member that is abstract and
        /// keeps weak references does not count. Unknown signatures are skipped, and looking a
        /// signature up also stores an empty set for it.
        /// </summary>
        public virtual bool shouldBeSelected(string signature)
        {
            Set ifs = getDependencies(signature);
            java.util.Iterator ifIterator = ifs.iterator();
            while (ifIterator.hasNext())
            {
                string ifSign = (string)ifIterator.next();
                MSInfo ifMSInfo = getMemberInfo(ifSign);
                if (ifMSInfo != null && ifMSInfo.isSelected())
                {
                    if (ifMSInfo.isAbstract() && ifMSInfo.weakReferences())
                        continue;
                    return (true);
                }
            }
            return (false);
        }

        /// <summary>
        /// Places each selected member with placeMInfoIntoList; this also pulls in the unselected
        /// members it depends on. Unselected members not already placed are appended in their
        /// original order, so the list keeps its size.
        /// </summary>
        public virtual void sortSelectedMemberInfos()
        {
            ArrayList mInfosOfSelectedMembers = new java.util.ArrayList();
            ArrayList mInfosOfUnselectedMembers = new java.util.ArrayList();
            {
                MSInfo mInfo;
                for (int i = 0; i < info.size(); i++)
                {
                    mInfo = (MSInfo)info.get(i);
                    if (mInfo.isSelected())
                        mInfosOfSelectedMembers.add(mInfo);
                    else
                        mInfosOfUnselectedMembers.add(mInfo);
                }
            }
            ArrayList sortedMembersList = new java.util.ArrayList();
            {
                MSInfo selectedMInfo;
                for (int j = 0; j < mInfosOfSelectedMembers.size(); j++)
                {
                    selectedMInfo = (MSInfo)mInfosOfSelectedMembers.get(j);
                    placeMInfoIntoList(selectedMInfo, sortedMembersList, new java.util.LinkedList());
                }
            }
            int size = info.size();
            info.clear();
            int ssize = sortedMembersList.size();
            mInfosOfUnselectedMembers.removeAll(sortedMembersList);
            for (int k = 0; k < size; k++)
            {
                if (k < ssize)
                    info.add(sortedMembersList.get(k));
                else
                    info.add(mInfosOfUnselectedMembers.get(k - ssize));
            }
        }

        /// <summary>
        /// Places each of mInfo's "if" members first, then inserts mInfo at the smallest index
        /// among them, ahead of all of them. Example: after addDependency(A, B), placing A gives
        /// [A]; placing B then inserts it at index 0, giving [B, A].
        /// </summary>
        private int placeMInfoIntoList(MSInfo mInfo, java.util.List placeList, java.util.LinkedList remainingStack)
        {
            if (placeList.contains(mInfo))
                return (-1);
            // A member already on the stack means a dependency cycle; it returns -1 so the caller
            // ignores this link instead of recursing forever.
            if (remainingStack.contains(mInfo))
                return (-1);
            remainingStack.addLast(mInfo);
            Set dependencies = getDependencies(mInfo.getSignature());
            // With no placed dependencies the member is appended at the end.
            int mInfoIndexInPlaceList = placeList.size();
            {
                java.util.Iterator depsIterator = dependencies.iterator();
                while (depsIterator.hasNext())
                {
                    string depSign = (string)depsIterator.next();
                    MSInfo depMInfo = getMemberInfo(depSign);
                    int indexOfDependendency = placeList.indexOf(depMInfo);
                    if (indexOfDependendency < 0)
                        indexOfDependendency = placeMInfoIntoList(depMInfo, placeList, remainingStack);
                    if (indexOfDependendency >= 0)
                    {
                        if (mInfoIndexInPlaceList > indexOfDependendency)
                            mInfoIndexInPlaceList = indexOfDependendency;
                    }
                }
            }
            placeList.add(mInfoIndexInPlaceList, mInfo);
            remainingStack.removeLast();
            return (mInfoIndexInPlaceList);
        }
    }
}
