/*
 * Finds the code element under an editor offset in a parsed source file: the class, member,
 * parameter, variable, namespace or referenced element at that point. getEditorObject first checks
 * a one-entry cache keyed by file path, file timestamp and offset. On a miss, getEditorObjectCore
 * takes the object the file reports at the position and sends it, by its type, to helpers that
 * test text ranges (inPosition) or compare the identifier at the offset with a name (isEqualText).
 * For other elements it runs an OffsetSearcher visitor, which ends its walk by throwing
 * SequentialVisitor.StopException with the object found as cargo. findClass separately finds the
 * innermost class around a selection and aborts through EditorSearcher.StopException when the
 * selection cuts an inner class boundary.
 */
using com.elrevia.refactoring.gate;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;

namespace com.elrevia.refactoring.plugins.searcher.editor
{
   /// <summary>
   /// Each instance owns one Cache, so repeated getEditorObject calls with the same file and offset
   /// can skip the search; the lookup methods keep no other state between calls.
   /// </summary>
   public class EditorSearcher
   {
      /// <summary>
      /// Stores the last result as a kind plus a qualified name, not as the object itself, together
      /// with the file path, timestamp and offset it came from. A hit re-resolves the name through
      /// the project. Only one entry exists, and each put overwrites it.
      /// </summary>
      private class Cache
      {
         /// <summary>
         /// These three Kind instances are identity tags built once in the static constructor;
         /// getInCaseOfHit compares them with == to pick the project lookup.
         /// </summary>
         private static readonly Kind memberKind;

         private static readonly Kind classKind;

         private static readonly Kind namespaceKind;

         /// <summary>
         /// Null or empty means there is no usable entry, and get then always misses.
         /// </summary>
         private string _name;

         private string _path;

         /// <summary>
         /// The file timestamp at put time; once the file's timestamp changes, get misses.
         /// </summary>
         private long _timeStamp;

         /// <summary>
         /// Starts at -1 and _kind starts null, so a fresh cache never hits.
         /// </summary>
         private int _offset;

         private Kind _kind;

         /// <summary>
         /// Records only packages and elements; any other object leaves the cache untouched.
         /// SciClass is tested before SciMember, so an object that is both is stored as a class. An
         /// element of none of the three kinds clears kind and name, so later gets miss, but path,
         /// timestamp and offset are still overwritten. The file must be non-null; getEditorObject
         /// ensures this.
         /// </summary>
         public virtual void put(SciObject obj, SciFile file, int offset)
         {
            if (obj is SciPackage || obj is SciElement)
            {
               if (obj is SciClass)
               {
                  this._kind = Cache.classKind;
                  this._name = ((SciClass)obj).getQualifiedName();
               }
               else
               {
                  if (obj is SciMember)
                  {
                     this._kind = Cache.memberKind;
                     this._name = ((SciMember)obj).getQualifiedName();
                  }
                  else
                  {
                     if (obj is SciNamespace)
                     {
                        this._kind = Cache.namespaceKind;
                        this._name = ((SciNamespace)obj).getQualifiedName();
                     }
                     else
                     {
                        this._kind = null;
                        this._name = null;
                     }
                  }
               }
               this._path = file.getQualifiedName();
               this._timeStamp = file.getTimeStamp();
               this._offset = offset;
            }
         }

         /// <summary>
         /// A hit needs a kind, a non-empty name, the same offset, the same file path and the same
         /// timestamp. Example: after a put at offset 120, a get at offset 121 misses even inside
         /// the same identifier. On a hit, the result is whatever the project lookup yields now,
         /// which may be null, and getEditorObject then runs the full search.
         /// </summary>
         public virtual SciObject get(SciFile file, int offset)
         {
            if (this._kind != null && this._name != null && this._name.Length > 0 && this._offset == offset && string.Equals(file.getQualifiedName(), this._path) && file.getTimeStamp() == this._timeStamp)
            {
               return this.getInCaseOfHit(((SciObject)file).getProject(), this._kind, this._name);
            }
            return null;
         }

         /// <summary>
         /// Members and classes are found by qualified name in the project; namespaces go through
         /// the gate from SciGateAccess. An unknown kind yields null.
         /// </summary>
         private SciObject getInCaseOfHit(SciProject project, Kind kind, string name)
         {
            if (kind == Cache.memberKind)
            {
               return project.findMember(name);
            }
            if (kind == Cache.classKind)
            {
               return project.findClass(name);
            }
            if (kind == Cache.namespaceKind)
            {
               return SciGateAccess.getGate().findNamespace(project, name);
            }
            return null;
         }

         /// <summary>
         /// Carries only a label for ToString. Equals is not overridden, so two Kinds are equal
         /// only if they are the same instance.
         /// </summary>
         private class Kind
         {
            private string _name;

            public Kind(string name)
            {
               this._name = name;
            }

            public override string ToString()
            {
               return this._name;
            }
         }

         /// <summary>
         /// An empty path, an offset of -1 and a null kind make up the empty state that get
         /// rejects.
         /// </summary>
         public Cache()
         {
            this._path = "";
            this._timeStamp = 0L;
            this._offset = -1;
         }

         static Cache()
         {
            EditorSearcher.Cache.memberKind = new EditorSearcher.Cache.Kind("member");
            EditorSearcher.Cache.classKind = new EditorSearcher.Cache.Kind("class");
            EditorSearcher.Cache.namespaceKind = new EditorSearcher.Cache.Kind("namespace");
         }
      }

      /// <summary>
      /// searchInnerClasses throws this to abandon findClass. findClass and getEditorObject catch
      /// it and return null. It carries no data apart from the owning searcher.
      /// </summary>
      private class StopException : java.lang.Exception
      {
		 private EditorSearcher Editorsearcher;

         public StopException(EditorSearcher this_param)
         {
            this.Editorsearcher = this_param;
            if (this_param == null)
            {
               ObjectImpl.getClass((object)this_param);
            }
         }
      }

      /// <summary>
      /// A SequentialVisitor that enters only the parts whose text range holds the offset, and
      /// stops by throwing SequentialVisitor.StopException with the hit as cargo.
      /// getEditorObjectCore creates a new one for each element it searches, so the cached _text
      /// never belongs to another element.
      /// </summary>
      private class OffsetSearcher : SequentialVisitor
      {
         private int _offset;

         private SciElement _element;

         private string _text;

         private EditorSearcher Editorsearcher;

         /// <summary>
         /// Reads the containing file's text once and keeps it. search must have set _element
         /// first.
         /// </summary>
         private string getFileText()
         {
            if (this._text == null)
            {
               this._text = ((SciObject)this._element.getContainingFile()).getText();
            }
            return this._text;
         }

         /// <summary>
         /// Picks the process method by element type. SciParameter is tested before SciVariable
         /// because a parameter is also handled as a variable (getObjectAtOperation casts one to
         /// SciVariable). Local variables go straight to the base visitor with no range check of
         /// their own. The cargo is returned only if it is a SciObject; a walk that finishes
         /// without a stop, or stops with other cargo, returns null.
         /// </summary>
         public virtual SciObject search(SciElement element, int offset)
         {
            this._element = element;
            this._offset = offset;
            try
            {
               if (element is SciAttribute)
               {
                  this.processAttrib((SciAttribute)element);
               }
               else
               {
                  if (element is SciOperation)
                  {
                     this.processOper((SciOperation)element);
                  }
                  else
                  {
                     if (element is SciInitializer)
                     {
                        this.processInitializer((SciInitializer)element);
                     }
                     else
                     {
                        if (element is SciParameter)
                        {
                           this.processParam((SciParameter)element);
                        }
                        else
                        {
                           if (element is SciVariable)
                           {
                              base.processLocalVar((SciVariable)element);
                           }
                           else
                           {
                              if (element is SciCompoundMember)
                              {
                                 this.processCompoundMember((SciCompoundMember)element);
                              }
                           }
                        }
                     }
                  }
               }
            }
            catch (SequentialVisitor.StopException stopException)
            {
               if (stopException.getCargo() is SciObject)
               {
                  return (SciObject)stopException.getCargo();
               }
            }
            return null;
         }

         /// <summary>
         /// Attributes, parameters, code blocks and statements are entered only when their range
         /// holds the offset, which keeps the walk on the branch under the cursor.
         /// </summary>
         public override void processAttrib(SciAttribute attr)
         {
            if (this.inPosition((SciObject)attr))
            {
               base.processAttrib(attr);
            }
         }

         public override void processParam(SciParameter param)
         {
            if (this.inPosition((SciObject)param))
            {
               base.processParam(param);
            }
         }

         /// <summary>
         /// The children are visited first, so a more specific hit inside the operation stops the
         /// walk before the operation's own name is tested.
         /// </summary>
         public override void processOper(SciOperation opr)
         {
            if (this.inPosition((SciObject)opr))
            {
               base.processOper(opr);
               if (this.Editorsearcher.isEqualText(((SciElement)opr).getName(), this._offset, this.getFileText(), LanguageHelperAccess.getLanguageHelper((SciObject)opr).isCaseSensitive()))
               {
                  throw new SequentialVisitor.StopException((SciObject)opr);
               }
            }
         }

         /// <summary>
         /// The name test here sits outside the range check, so it runs whether or not the member's
         /// range holds the offset.
         /// </summary>
         public override void processCompoundMember(SciCompoundMember member)
         {
            if (this.inPosition((SciObject)member))
            {
               base.processCompoundMember(member);
            }
            if (this.Editorsearcher.isEqualText(((SciElement)member).getName(), this._offset, this.getFileText(), LanguageHelperAccess.getLanguageHelper((SciObject)member).isCaseSensitive()))
            {
               throw new SequentialVisitor.StopException((SciObject)member);
            }
         }

         public override void processCodeBlock(SciCodeBlock cb)
         {
            if (this.inPosition((SciObject)cb))
            {
               base.processCodeBlock(cb);
            }
         }

         public override void processStatement(SciStatement stmt)
         {
            if (this.inPosition((SciObject)stmt))
            {
               base.processStatement(stmt);
            }
         }

         /// <summary>
         /// For a reference expression under the offset, the walk stops with the referenced
         /// element. An unresolved reference falls back to the class named in a new expression, and
         /// an operation of kind 25 is replaced by its containing class. Expressions that are not
         /// references, or references that resolve to nothing, let the walk go on.
         /// </summary>
         public override void visitExpression(SciExpression expr)
         {
            if (!this.inPosition((SciObject)expr))
            {
               return;
            }
            if (expr is SciReferenceExpression)
            {
               SciElement referencedElement = ((SciReference)((SciReferenceExpression)expr)).getReferencedElement();
               if (referencedElement == null)
               {
                  referencedElement = SciHelper.getClassReferencedInNew((SciReference)expr);
               }
               if (referencedElement != null && referencedElement is SciOperation && referencedElement.getKind() == 25)
               {
                  referencedElement = ((SciOperation)referencedElement).getContainingClass();
               }
               if (referencedElement != null)
               {
                  throw new SequentialVisitor.StopException((SciObject)referencedElement);
               }
            }
         }

         /// <summary>
         /// Tests in order: the variable's own name, then the full text of its type, then the
         /// type's simple or qualified name. Any match stops the walk; matches on the type return
         /// the type's referenced element rather than the variable.
         /// </summary>
         public override void processConceptVar(SciVariable var)
         {
            if (!this.inPosition((SciObject)var))
            {
               return;
            }
            base.processConceptVar(var);
            bool flag = LanguageHelperAccess.getLanguageHelper((SciObject)var).isCaseSensitive();
            if (this.Editorsearcher.isEqualText(((SciElement)var).getName(), this._offset, this.getFileText(), flag))
            {
               throw new SequentialVisitor.StopException((SciObject)var);
            }
            SciType type = var.getType();
            if (type != null)
            {
               SciElement referencedElement = ((SciReference)type).getReferencedElement();
               string text = this.getFileText();
               if (this.Editorsearcher.isEqualText(((SciObject)type).getText(), this._offset, text, flag))
               {
                  throw new SequentialVisitor.StopException((SciObject)referencedElement);
               }
               if (this.Editorsearcher.isEqualText(referencedElement.getName(), this._offset, text, flag) || this.Editorsearcher.isEqualText(referencedElement.getQualifiedName(), this._offset, text, flag))
               {
                  throw new SequentialVisitor.StopException((SciObject)referencedElement);
               }
            }
         }

         /// <summary>
         /// Unlike EditorSearcher.inPosition, both ends are inclusive and zero offsets are
         /// accepted. For a range 10..15, offset 15 counts here but not there.
         /// </summary>
         private bool inPosition(SciObject obj)
         {
            if (obj == null)
            {
               return false;
            }
            SciTextPositions positions = obj.getPositions();
            if (positions != null && positions.getStartOffset() <= this._offset && this._offset <= positions.getEndOffset())
            {
               return true;
            }
            return false;
         }

         /// <summary>
         /// The owner is kept for the isEqualText calls, which live on EditorSearcher.
         /// </summary>
         public OffsetSearcher(EditorSearcher this_param)
            : base()
         {
            this.Editorsearcher = this_param;
            if (this_param == null)
            {
               ObjectImpl.getClass((object)this_param);
            }
            this._text = null;
         }
      }

      /// <summary>
      /// Created on the first getInstance call.
      /// </summary>
      private static EditorSearcher instance;

      private EditorSearcher.Cache _cache;

      public EditorSearcher()
         : base()
      {
         this._cache = new EditorSearcher.Cache();
      }

      /// <summary>
      /// Scans the file's top-level classes first, then the classes inside each namespace
      /// declaration. The first class whose range strictly encloses the selection (start &lt;
      /// selStart and selEnd &lt; end) is refined through its inner classes. Example: a class at
      /// 0..500 and a selection at 100..120 match; if an inner class spans 90..110, the selection
      /// cuts it, the StopException is caught and the result is null. The result is also null when
      /// no class encloses the selection.
      /// </summary>
      public virtual SciClass findClass(SciFile file, int selStart, int selEnd)
      {
         try
         {
            SciClassEnumeration classes = file.classes();
            while (((Enumeration)classes).hasMoreElements())
            {
               SciClass sciClass = classes.nextSciClass();
               SciTextPositions positions = ((SciObject)sciClass).getPositions();
               if (positions.getStartOffset() < selStart && selEnd < positions.getEndOffset())
               {
                  SciClass sciClass2 = this.searchInnerClasses(sciClass, selStart, selEnd);
                  return (sciClass2 != null) ? sciClass2 : sciClass;
               }
            }
            SciObjectEnumeration sciObjectEnumeration = ((SciContainer)file).objects();
            while (((Enumeration)sciObjectEnumeration).hasMoreElements())
            {
               SciObject sciObject = sciObjectEnumeration.nextSciObject();
               if (sciObject is SciNamespaceDeclaration)
               {
                  classes = ((SciNamespaceDeclaration)sciObject).classes();
                  while (((Enumeration)classes).hasMoreElements())
                  {
                     SciClass sciClass = classes.nextSciClass();
                     SciTextPositions positions = ((SciObject)sciClass).getPositions();
                     if (positions.getStartOffset() < selStart && selEnd < positions.getEndOffset())
                     {
                        SciClass sciClass2 = this.searchInnerClasses(sciClass, selStart, selEnd);
                        return (sciClass2 != null) ? sciClass2 : sciClass;
                     }
                  }
               }
            }
         }
         catch (EditorSearcher.StopException)
         {
            return null;
         }
         return null;
      }

      /// <summary>
      /// Checks inner classes in order. One that strictly encloses the selection is searched again,
      /// so the deepest enclosing class is returned. One that lies inside the selection, or has
      /// either boundary inside it, aborts with StopException. Example: inner 200..300 with
      /// selection 150..250 has its start inside the selection and aborts. Inner classes wholly
      /// outside are skipped. The result is null when none encloses the selection, and the caller
      /// then keeps the outer class.
      /// </summary>
      private SciClass searchInnerClasses(SciClass sciClass, int selStart, int selEnd)
      {
         SciClassEnumeration sciClassEnumeration = sciClass.innerClasses();
         while (((Enumeration)sciClassEnumeration).hasMoreElements())
         {
            SciClass sciClass2 = sciClassEnumeration.nextSciClass();
            SciTextPositions positions = ((SciObject)sciClass2).getPositions();
            int startOffset = positions.getStartOffset();
            int endOffset = positions.getEndOffset();
            if (startOffset < selStart && selEnd < endOffset)
            {
               SciClass sciClass3 = this.searchInnerClasses(sciClass2, selStart, selEnd);
               return (sciClass3 != null) ? sciClass3 : sciClass2;
            }
            if (selStart <= startOffset && endOffset <= selEnd)
            {
               throw new EditorSearcher.StopException(this);
            }
            if (selStart <= startOffset && startOffset <= selEnd)
            {
               throw new EditorSearcher.StopException(this);
            }
            if (selStart <= endOffset && endOffset <= selEnd)
            {
               throw new EditorSearcher.StopException(this);
            }
         }
         return null;
      }

      /// <summary>
      /// A null file yields null. The cache is tried first, and a cache hit whose lookup yields
      /// null also falls through to the full search. Any exception from the search becomes null, so
      /// callers cannot tell a failure from finding nothing. Only non-null results are put in the
      /// cache.
      /// </summary>
      public virtual SciObject getEditorObject(SciFile file, int offset)
      {
         if (file == null)
         {
            return null;
         }
         SciObject sciObject = this._cache.get(file, offset);
         if (sciObject == null)
         {
            try
            {
               sciObject = this.getEditorObjectCore(file, offset, ((SciObject)file).getText());
            }
            catch (EditorSearcher.StopException)
            {
               return null;
            }
            catch (System.Exception)
            {
               return null;
            }
            if (sciObject != null)
            {
               this._cache.put(sciObject, file, offset);
            }
         }
         return sciObject;
      }

      /// <summary>
      /// Starts from the object the file reports at the offset; a class part is first swapped for
      /// its class so that the class branch handles it. The type tests run in a fixed order:
      /// references, classes, operations, member definitions, other elements, declaration
      /// statements, namespace declarations. Anything else yields null.
      /// </summary>
      private SciObject getEditorObjectCore(SciFile file, int offset, string text)
      {
         SciObject sciObject = null;
         SciObject objectAtPosition = file.getObjectAtPosition(offset);
         if (objectAtPosition is SciClassPart)
         {
            objectAtPosition = ((SciClassPart)objectAtPosition).getCorrespondingClass();
         }
         if (objectAtPosition is SciReference)
         {
            sciObject = this.getReferencedElement((SciReference)objectAtPosition);
         }
         else
         {
            if (objectAtPosition is SciClass)
            {
               sciObject = this.getObjectAtClass((SciClass)objectAtPosition, offset, text);
            }
            else
            {
               if (objectAtPosition is SciOperation)
               {
                  sciObject = this.getObjectAtOperation((SciOperation)objectAtPosition, offset, text);
               }
               else
               {
                  if (objectAtPosition is SciMemberDefinition)
                  {
                     sciObject = this.getObjectAtMemberDefinition((SciMemberDefinition)objectAtPosition, offset, text);
                  }
                  else
                  {
                     if (objectAtPosition is SciElement)
                     {
                        OffsetSearcher offsetSearcher = new OffsetSearcher(this);
                        sciObject = offsetSearcher.search((SciElement)objectAtPosition, offset);
                     }
                     else
                     {
                        if (objectAtPosition is SciDeclarationStatement)
                        {
                           // Each declared element is searched on its own, and the first hit ends
                           // the loop. If a variable's type range holds the offset, that type's
                           // referenced element is returned at once. If no element hits, sciObject
                           // holds the last element's null result.
                           SciElementEnumeration sciElementEnumeration = ((SciDeclarationStatement)objectAtPosition).elements();
                           while (((Enumeration)sciElementEnumeration).hasMoreElements())
                           {
                              SciElement sciElement = sciElementEnumeration.nextSciElement();
                              OffsetSearcher offsetSearcher = new OffsetSearcher(this);
                              sciObject = offsetSearcher.search(sciElement, offset);
                              if (sciObject != null)
                              {
                                 break;
                              }
                              if (sciElement is SciVariable)
                              {
                                 SciType type = ((SciVariable)sciElement).getType();
                                 if (type != null && this.inPosition((SciObject)type, offset))
                                 {
                                    return ((SciReference)type).getReferencedElement();
                                 }
                              }
                           }
                        }
                        else
                        {
                           if (objectAtPosition is SciNamespaceDeclaration)
                           {
                              sciObject = this.getObjectAtNamespaceDeclaration((SciNamespaceDeclaration)objectAtPosition, offset, text);
                           }
                        }
                     }
                  }
               }
            }
         }
         return sciObject;
      }

      /// <summary>
      /// An unresolved reference falls back to the class it names in a new expression, which may
      /// also be null.
      /// </summary>
      private SciElement getReferencedElement(SciReference reference)
      {
         SciElement sciElement = reference.getReferencedElement();
         if (sciElement == null)
         {
            return SciHelper.getClassReferencedInNew(reference);
         }
         return sciElement;
      }

      /// <summary>
      /// An unresolved reference yields null. If the reference has a recorded range, the offset
      /// must fall inside it. Otherwise the identifier at the offset must equal either the
      /// reference text or the target's name.
      /// </summary>
      private SciObject getObjectAtReference(SciReference reference, int offset, string text)
      {
         SciElement sciElement = reference.getReferencedElement();
         if (sciElement != null)
         {
            if (this.hasPositions(reference))
            {
               if (this.inPosition((SciObject)reference, offset))
               {
                  return sciElement;
               }
            }
            else
            {
               bool flag = LanguageHelperAccess.getLanguageHelper((SciObject)reference).isCaseSensitive();
               if (this.isEqualText(reference.getReferenceText(), offset, text, flag) || this.isEqualText(sciElement.getName(), offset, text, flag))
               {
                  return sciElement;
               }
            }
         }
         return null;
      }

      /// <summary>
      /// Only member definitions of operations are handled. The signature parts are tried first; if
      /// none matches, any offset in the definition's range (end excluded) returns the operation
      /// itself.
      /// </summary>
      private SciObject getObjectAtMemberDefinition(SciMemberDefinition sciElement, int offset, string text)
      {
         SciMember member = sciElement.getMember();
         if (!(member is SciOperation))
         {
            return null;
         }
         SciOperation sciOperation = (SciOperation)member;
         SciObject objectAtOperation = this.getObjectAtOperation(sciOperation, offset, text);
         if (objectAtOperation != null)
         {
            return objectAtOperation;
         }
         SciTextPositions positions = ((SciObject)sciElement).getPositions();
         if (positions.getStartOffset() <= offset && offset < positions.getEndOffset())
         {
            return sciOperation;
         }
         return null;
      }

      /// <summary>
      /// Tried in order: parameters, the return type's range, the operation's name, then the return
      /// type's name. The first parameter whose range holds the offset decides: its name returns
      /// the parameter, otherwise its type reference's result is returned, even when null. Example:
      /// in "int Foo(string s)", an offset on "s" gives the parameter and an offset on "string"
      /// gives what getObjectAtReference resolves.
      /// </summary>
      private SciObject getObjectAtOperation(SciOperation operation, int offset, string text)
      {
         bool flag = LanguageHelperAccess.getLanguageHelper((SciObject)operation).isCaseSensitive();
         SciParameterList parameterList = ((SciFunction)operation).getParameterList();
         if (parameterList != null)
         {
            SciParameterEnumeration sciParameterEnumeration = parameterList.parameters();
            while (sciParameterEnumeration != null && ((Enumeration)sciParameterEnumeration).hasMoreElements())
            {
               SciParameter sciParameter = sciParameterEnumeration.nextSciParameter();
               if (this.inPosition((SciObject)sciParameter, offset))
               {
                  if (this.isEqualText(((SciElement)sciParameter).getName(), offset, text, flag))
                  {
                     return sciParameter;
                  }
                  SciType type = ((SciVariable)sciParameter).getType();
                  return this.getObjectAtReference((SciReference)type, offset, text);
               }
            }
         }
         SciType returnType = ((SciFunction)operation).getReturnType();
         if (this.inPosition((SciObject)returnType, offset))
         {
            return ((SciReference)returnType).getReferencedElement();
         }
         if (this.isEqualText(((SciElement)operation).getName(), offset, text, flag))
         {
            return operation;
         }
         // This is reached when the return type's range does not hold the offset. The name match
         // is limited to offsets before the body starts, so the same identifier inside the body
         // does not resolve to the return type.
         SciElement referencedElement = ((SciReference)returnType).getReferencedElement();
         if (referencedElement != null && this.isEqualText(referencedElement.getName(), offset, text, flag) && offset < this.getEndOfSignature(operation))
         {
            return referencedElement;
         }
         return null;
      }

      /// <summary>
      /// Uses the body's start offset when it is positive; without a body, or with a zero start, it
      /// uses the operation's end offset.
      /// </summary>
      private int getEndOfSignature(SciOperation operation)
      {
         SciCodeBlock body = ((SciRoutine)operation).getBody();
         if (body != null)
         {
            SciTextPositions positions = ((SciObject)body).getPositions();
            if (positions != null)
            {
               int startOffset = positions.getStartOffset();
               if (startOffset > 0)
               {
                  return startOffset;
               }
            }
         }
         return ((SciObject)operation).getPositions().getEndOffset();
      }

      /// <summary>
      /// Treats a zero start or end as a missing range, and excludes the end. For a range 10..15,
      /// offset 15 is outside.
      /// </summary>
      private bool inPosition(SciObject sciObject, int offset)
      {
         if (sciObject != null)
         {
            SciTextPositions positions = sciObject.getPositions();
            if (positions != null)
            {
               int startOffset = positions.getStartOffset();
               int endOffset = positions.getEndOffset();
               if (startOffset > 0 && endOffset > 0 && startOffset <= offset && offset < endOffset)
               {
                  return true;
               }
            }
         }
         return false;
      }

      /// <summary>
      /// A range counts as recorded if either offset is positive. getObjectAtReference uses this to
      /// choose between the range test and the text test.
      /// </summary>
      private bool hasPositions(SciObject sciObject)
      {
         SciTextPositions positions = sciObject.getPositions();
         if (positions != null)
         {
            return positions.getStartOffset() > 0 || positions.getEndOffset() > 0;
         }
         return false;
      }

      /// <summary>
      /// The class's own name at the offset wins; otherwise the extends list is searched, then the
      /// implements list.
      /// </summary>
      private SciObject getObjectAtClass(SciClass sciClass, int offset, string text)
      {
         if (this.isEqualText(((SciElement)sciClass).getName(), offset, text, LanguageHelperAccess.getLanguageHelper((SciObject)sciClass).isCaseSensitive()))
         {
            return sciClass;
         }
         SciObject objectInInheritanceList = this.getObjectInInheritanceList(sciClass.getExtendsList(), offset, text);
         if (objectInInheritanceList != null)
         {
            return objectInInheritanceList;
         }
         return this.getObjectInInheritanceList(sciClass.getImplementsList(), offset, text);
      }

      /// <summary>
      /// Only the namespace name is compared. Any other offset inside the declaration yields null.
      /// </summary>
      private SciObject getObjectAtNamespaceDeclaration(SciNamespaceDeclaration tmp, int offset, string text)
      {
         if (this.isEqualText(tmp.getNamespace().getName(), offset, text, LanguageHelperAccess.getLanguageHelper((SciObject)tmp).isCaseSensitive()))
         {
            return tmp.getNamespace();
         }
         return null;
      }

      /// <summary>
      /// A null list yields null. Inheritances are checked in order, and the first one that
      /// getObjectAtReference resolves at the offset wins.
      /// </summary>
      private SciObject getObjectInInheritanceList(SciInheritanceList list, int offset, string text)
      {
         if (list == null)
         {
            return null;
         }
         SciInheritanceEnumeration sciInheritanceEnumeration = list.inheritances();
         while (((Enumeration)sciInheritanceEnumeration).hasMoreElements())
         {
            SciReference reference = (SciReference)sciInheritanceEnumeration.nextSciInheritance();
            SciObject objectAtReference = this.getObjectAtReference(reference, offset, text);
            if (objectAtReference != null)
            {
               return objectAtReference;
            }
         }
         return null;
      }

      /// <summary>
      /// Tells whether the identifier under the offset is searchFor, comparing with or
      /// without case as the language requires. The offset must lie within the text, or at its very
      /// end.
      /// </summary>
      private bool isEqualText(string searchFor, int offset, string text, bool caseSensitive)
      {
         // An offset at the very end of the text is moved back one, so the last character is
         // examined instead of reading past the text.
         if (offset == StringImpl.length(text))
         {
            offset--;
         }
         int num = -1;
         // If the offset sits on a non-identifier character, such as the "(" right after a name,
         // the scan starts one character earlier. Example: in "a foo(" with offset 5, the scan
         // starts at index 4.
         int i = !java.lang.Character.isJavaIdentifierPart(StringImpl.charAt(text, offset)) ? (offset - 1) : offset;
         // Walks back to the identifier's first character. In "a foo(" starting at 4, it stops at
         // the space at 1, so num is 2. Index 0 is taken as the start without testing it. An
         // offset of 0 on a non-identifier character makes i -1, so the loop never runs and the
         // result is false.
         while (i >= 0)
         {
            if (i == 0)
            {
               num = 0;
               break;
            }
            if (!java.lang.Character.isJavaIdentifierPart(StringImpl.charAt(text, i)))
            {
               num = i + 1;
               break;
            }
            i--;
         }
         if (num < 0)
         {
            return false;
         }
         // Only the start of the identifier is located; the name is then compared against the same
         // number of characters from there. A name that is only a prefix of a longer identifier
         // does not match, e.g. "foo" against "foobar".
         int num2 = num + StringImpl.length(searchFor);
         // A name longer than the rest of the text cannot match.
         if (num2 > StringImpl.length(text))
         {
            return false;
         }
         if (num2 < StringImpl.length(text) && java.lang.Character.isJavaIdentifierPart(StringImpl.charAt(text, num2)))
         {
            return false;
         }
         // The compared slice has exactly the length of searchFor. The language's case rule picks
         // between exact and case-insensitive equality.
         string @string = StringImpl.substring(text, num, num2);
         if (!caseSensitive)
         {
            return StringImpl.equalsIgnoreCase(@string, searchFor);
         }
         return StringImpl.equals(@string, searchFor);
      }

      /// <summary>
      /// Returns the shared instance, creating it on first call. The constructor stays public, so
      /// other instances with their own caches can still be made.
      /// </summary>
      public static EditorSearcher getInstance()
      {
         if (EditorSearcher.instance == null)
         {
            EditorSearcher.instance = new EditorSearcher();
         }
         return EditorSearcher.instance;
      }
   }
}
