namespace com.elrevia.refactoring.plugins.changer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using com.elrevia.refactoring.api;
    using com.elrevia.refactoring.plugins.util.sci;
    using com.elrevia.refactoring.service;
    using com.elrevia.tg.sci;
    /// <summary>
    /// Accumulates text edits per owning element and applies them all at once in commit(); every
    /// keyed map holds one change set per owner, created on first use.
    /// </summary>
    public class TextualChanger
    {
        /// <summary>
        /// Kind code of the operation whose body is the class initializer; only such operations
        /// route edits into bodyThrowsChanges.
        /// </summary>
        private const int CLASS_INITIALIZER_KIND = 25;

        /// <summary>
        /// Keeps all cahnges inside routine bodies (ClassDefinition or method body)
        /// Map of (method, BodyChanges)
        /// </summary>
        private IDictionary<object,object> bodyChanges = new System.Collections.Generic.Dictionary<object,object>();
        /// <summary>
        /// Keeps all changes inside class initializer bodies
        /// Map of (operation, ClassInitializerChanges)
        /// </summary>
        private IDictionary<object,object> bodyThrowsChanges = new System.Collections.Generic.Dictionary<object,object>();
        /// <summary>
        /// Keeps all cahnges inside attribute owned by class
        /// Map of (class, AttrChanges)
        /// </summary>
        private IDictionary<object,object> attrChanges = new System.Collections.Generic.Dictionary<object,object>();
        /// <summary>
        /// Keeps all changes inside ClassInitializer
        /// Map of (attribute, InitChanges)
        /// </summary>
        private IDictionary<object,object> initChanges = new System.Collections.Generic.Dictionary<object,object>();
        /// <summary>
        /// Keeps all changes inside implementList owned by some member
        /// Map of (class, ImplementsListChanges)
        /// </summary>
        private IDictionary<object,object> implChanges = new System.Collections.Generic.Dictionary<object,object>();
        /// <summary>
        /// Keeps all changes inside constraints of template definition
        /// Map of (class, Constraints)
        /// </summary>
        private readonly IDictionary<object,object> constrChanges = new System.Collections.Generic.Dictionary<object,object>();

        /// <summary>
        /// Mark the pair newText as to be inserted in body of passed routine.
        /// After call to commit newText will be inserted with its beginning
        /// point to anchor position.
        /// Before contains flag whether to insert before or after anchor
        /// </summary>
        /// <param name="anchor"></param>
        /// <param name="newText"></param>
        /// <param name="before"></param>
        /// <roseuid>41C0B9E200E9</roseuid>
        public virtual SciTextPositions insertTextInBody(SciObject anchor, string newText, bool before)
        {
            // A null result means the anchor is not inside a routine; the caller then gets empty
            // positions instead of an exception.
            BaseChanges bc = getMethodBodyChanges(anchor);
            if (null != bc)
                return bc.addInsert(anchor, newText, before);
            return SciTools.EMPTY_POSITIONS;
        }

        /// <summary>
        /// Mark text to be inserted at byte offset <code>pos</code> of the owner
        /// (the owner is the start of the insertion position).
        /// <p>
        /// The insertion position will be relative to the start of owner rather then start
        /// of file. e.g. if we have class defintion <br>
        /// line 10: class def<br>
        /// line 11 {<br>
        /// line 12 method definition();<br>
        /// line 13 }<br>
        /// and call insertAt(methodDef, 8, "private ", ...)
        /// after commit() we
        /// will get line 12: void private method definition();
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="pos"></param>
        /// <param name="newText"></param>
        /// <roseuid>422EE5D4027F</roseuid>
        public virtual SciTextPositions insertTextInBody(SciObject owner, int pos, string newText, bool high_priority)
        {
            // Offsets here count from the start of the owner, not the file, so the same pos points
            // to different file text for different owners.
            BaseChanges bc = getMethodBodyChanges(owner);
            if (null != bc)
                return bc.addInsert(pos, newText, high_priority);
            return SciTools.EMPTY_POSITIONS;
        }

        /// <summary>
        /// Mark the give newText as to be inserted in place of othe object.
        /// Syntax check must be performed before call to this method.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="newText"></param>
        /// <roseuid>40799FAD03E9</roseuid>
        public virtual SciTextPositions changeTextInBody(SciObject obj, string newText)
        {
            // Several edits on the same routine share one BodyChanges, so their offsets are
            // resolved together at commit time.
            BaseChanges bc = getMethodBodyChanges(obj);
            if (null != bc)
                return bc.addChange(obj, newText);
            return SciTools.EMPTY_POSITIONS;
        }

        /// <summary>
        /// Same as above but takes current position to be replaced
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="tp"></param>
        /// <param name="newText"></param>
        /// <roseuid>41C0B939037F</roseuid>
        public virtual SciTextPositions changeTextInBody(SciObject obj, SciTextPositions tp, string newText)
        {
            BaseChanges bc = getMethodBodyChanges(obj);
            if (null != bc)
                return bc.addChange(tp, newText);
            return SciTools.EMPTY_POSITIONS;
        }

        /// <summary>
        /// Replaces text of given object inside the attribute owned by owner
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="newText"></param>
        /// <param name="owner"></param>
        /// <roseuid>426B0F4C0355</roseuid>
        public virtual SciTextPositions changeTextInAttribute(SciObject obj, string newText, SciObject owner)
        {
            BaseChanges bc = getOwnerChanges(owner);
            if (null != bc)
                return bc.addChange(obj, newText);
            return SciTools.EMPTY_POSITIONS;
        }

        /// <summary>
        /// Replaces fields intialize expresion. passed field shall be 
        /// Attribute containing classInitializer
        /// All offsets within parameter obj is to be considered as initializer relative.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="newText"></param>
        /// <param name="field"></param>
        /// <roseuid>42815E9F0167</roseuid>
        public virtual SciTextPositions changeTextInFieldInitializer(SciObject obj, string newText, SciAttribute field)
        {
            BaseChanges bc = getInitializerChanges(field);
            if (null != bc)
                return bc.addChange(obj, newText);
            return SciTools.EMPTY_POSITIONS;
        }

        /// <summary>
        /// Ensures only one implementList pro class is in valid state.
        /// This method replaces text, representing implementlist, in given owner SciClass.
        /// The replacement text is in form "implements iface2, iface3,iface4 ...".
        /// To delete the implementlist completelly pass null or empty string as a replacement.
        /// know that since this method changes whole impelements list at once, those the parameter obj is meaningles.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="newText"></param>
        /// <param name="owner"></param>
        /// <roseuid>43933F8603E1</roseuid>
        public virtual SciTextPositions changeTextInImplementsList(SciObject obj, string newText, SciMember owner)
        {
            // The whole implements list is replaced per member, so repeated calls for one owner
            // all land in the same ImplementsListChanges.
            BaseChanges bc = getImplementsListChanges(owner);
            if (null != bc)
                return bc.addChange(obj, newText);
            return SciTools.EMPTY_POSITIONS;
        }

        /// <summary>
        /// Replaces text of given object inside the constraints of given template definition.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="newText"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        /// <roseuid>43CBD55C038A</roseuid>
        public virtual SciTextPositions changeTextInConstraint(SciObject obj, string newText, SciTemplate owner)
        {
            BaseChanges bc = getConstraintChanges(owner
                );
            if (null != bc)
                return bc.addChange(obj, newText);
            return SciTools.EMPTY_POSITIONS;
        }

        /// <summary>
        /// Returns BaseChanges associated with given element
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private BaseChanges getOwnerChanges(SciObject element)
        {
            object found;
            // TryGetValue leaves found null when the key is absent, so the cast below yields null
            // and a new entry is created.
            this.attrChanges.TryGetValue(element, out found);
            AttributeChanges res = (AttributeChanges)found;
            if (null == res)
            {
                res = new AttributeChanges(element);
                // Add is safe here because the key was just shown to be absent; a second call for
                // the same element reuses this entry.
                this.attrChanges.Add(element, res);
            }
            return res;
        }

        /// <summary>
        /// Returns changes with respect to explicit initializer
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private BaseChanges getInitializerChanges(SciAttribute key)
        {
            object found;
            this.initChanges.TryGetValue(key, out found);
            InitializerChanges res = (InitializerChanges)found;
            if (null == res)
            {
                res = new InitializerChanges(key);
                this.initChanges.Add(key, res);
            }
            return res;
        }

        /// <summary>
        /// Returns changes inside member's implements list
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private BaseChanges getImplementsListChanges(SciMember key)
        {
            object found;
            this.implChanges.TryGetValue(key, out found);
            ImplementsListChanges res = (ImplementsListChanges)found;
            if (null == res)
            {
                res = new ImplementsListChanges(key);
                this.implChanges.Add(key, res);
            }
            return res;
        }

        /// <summary>
        /// Returns changes inside template's definition constraints
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private BaseChanges getConstraintChanges(SciTemplate key)
        {
            object found;
            this.constrChanges.TryGetValue(key, out found);
            ConstraintChanges res = (ConstraintChanges)found;
            if (null == res)
            {
                res = new ConstraintChanges(key);
                this.constrChanges.Add(key, res);
            }
            return res;
        }

        /// <summary>
        /// Returns changes inside routine body or class initializer body.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        /// <roseuid>41C0B8D3015E</roseuid>
        private BaseChanges getMethodBodyChanges(SciObject element)
        {
            TextualChanger _outer = this;

            // find method for given element. element has to belong to method regions
            SciObject owner = SciTools.getTopLevelOwner(element);
            if (owner is SciRoutine)
            {
                // it is a method - find it's bodychanger
                bool isClassBody = owner is SciOperation
                    && ((SciElement)owner).getKind() == CLASS_INITIALIZER_KIND
                     && _outer.mustInsertInClassBody(element);
                // The two maps are kept apart so the same routine can hold body edits and
                // initializer edits without one replacing the other.
                IDictionary<object,object> changes = isClassBody ? this.bodyThrowsChanges : this.bodyChanges;
                object found;
                changes.TryGetValue(owner, out found);
                BaseChanges g = (BaseChanges)found;
                if (null == g)
                {
                    if (isClassBody)
                    {
                        g = new ClassInitializerChanges((SciOperation)owner);
                    }
                    else
                    {
                        g = new BodyChanges((SciRoutine)owner);
                    }
                    changes.Add(owner, g);
                }
                return g;
            }
            // Edits outside any routine are dropped with a log entry; callers receive empty
            // positions.
            Logger.getLogger().severe(
                "changeTextInBody called for object which is not within method body");
            return null;
        }

        /// <summary>
        /// This method returns sign whether insertion of given object can be performed inside class initialization body
        /// This is possible in case whether given object is an expression, and it is not contained inside any
        /// local class or itelistener definition.
        /// As soon as this is possible we must cancell accumulated class body changes and perform this
        /// kind of changes inside class intialize body
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool mustInsertInClassBody(SciObject obj)
        {
            if (obj is SciExpression)
            {
                // trvarsing upper to expression's statement
                SciExpression expr = (SciExpression)obj;
                // Climbs to the outermost expression, because only the statement-level expression
                // knows its owning element.
                while (null != expr.getParent
                    ())
                {
                    expr = expr.getParent();
                }
                return expr.getOwner
                    () is SciOperation;
            }
            else
                return false;
        }

        /// <summary>
        /// Performes changes, accumulated during previe cycle
        /// </summary>
        /// <exception cref="RefactoringException">RefactoringException</exception>
        /// <roseuid>4191C9400311</roseuid>
        public virtual void commit()
        {
            TextualChanger _outer = this;

            // perform attributes changes:
            _outer.performChanges(this.bodyChanges);
            _outer.performChanges(this.implChanges);
            _outer.performChanges(this.bodyThrowsChanges);
            _outer.performChanges(this.attrChanges);
            _outer.performChanges(this.initChanges);
            _outer.performChanges(this.constrChanges);

            // cleanup internal mappings
            this.bodyChanges.Clear();
            this.implChanges.Clear();
            this.bodyThrowsChanges.Clear();
            this.attrChanges.Clear();
            this.initChanges.Clear();
            this.constrChanges.Clear();
        }

        /// <summary>
        /// performs changes accumulated within given map
        /// </summary>
        /// <param name="map"></param>
        private void performChanges(IDictionary<object,object> map)
        {
            IEnumerator<object> it = map.Values.GetEnumerator();
            while (it.MoveNext())
            {
                BaseChanges ch = (BaseChanges)it.Current;
                ch.performChanges();
            }
        }
    }
}
