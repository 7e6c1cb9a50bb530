/*
 * Implements an action object and the link objects that attach client controls to it, plus a
 * component error type. A link joins an action through its Action property: SetAction calls
 * RegisterChanges, which adds the link to the action's FClients list and points the link's FAction
 * back at the action. Execute and Update on the action call the OnExecute and OnUpdate handlers,
 * and setting OnExecute also pushes the new handler to every registered link. Disposing either
 * side unregisters the link, so both sides stop pointing at each other. The many component,
 * persistence and class-level members forward to TComponentHelper, TPersistentHelper,
 * TObjectHelper or ExceptionHelper, and explicit interface members route calls into the virtual
 * methods so subclasses can override them.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using TClassRef = Elrevia.Delphi.ClassReference;

namespace Elrevia.Vcl
{
   [TUnitName("Elrevia.Vcl.Classes")]
   [ToolboxItem(false), RootDesignerSerializer("", "", false)]
   public partial class TBasicAction: Component, IDisposable, IComponentProtected, IPersistentProtected
   {
      /// <summary>
      /// Component that started the current execution; TBasicActionLink.Execute sets it, and a free
      /// notification on it lets Notification clear it when that component is removed.
      /// </summary>
      internal Component FActionComponent;

      /// <summary>
      /// The single handler for OnChange; the event accessors replace it rather than chaining
      /// handlers.
      /// </summary>
      internal TNotifyEvent FOnChange;

      internal TNotifyEvent FOnExecute;

      internal TNotifyEvent FOnUpdate;

      /// <summary>
      /// Registered TBasicActionLink objects, in registration order; created in the constructor and
      /// freed, after every link is unregistered, in Dispose.
      /// </summary>
      protected internal TList FClients;

      /// <summary>
      /// Set once Dispose has run, so a second Dispose call does nothing.
      /// </summary>
      protected internal bool Disposed_;

      /// <summary>
      /// Moves the free-notification subscription from the old component to the new one; the
      /// equality check skips the work when the same component is assigned again, and null on
      /// either side simply skips that half.
      /// </summary>
      internal void SetActionComponent([In] Component Value)
      {
         if (!object.Equals((object)this.FActionComponent, ( object) Value))
         {
            if (this.FActionComponent != null)
            {
               TComponentHelper.RemoveFreeNotification(this.FActionComponent, this);
            }
            this.FActionComponent = Value;
            if (this.FActionComponent != null)
            {
               TComponentHelper.FreeNotification(this.FActionComponent, this);
            }
         }
      }

      /// <summary>
      /// Raises OnChange with the action itself as sender; does nothing when no handler is
      /// assigned.
      /// </summary>
      protected internal virtual void Change()
      {
         if (this.FOnChange != null)
         {
            this.FOnChange((Object) this);
         }
      }

      /// <summary>
      /// Each client link gets the handler before the field is stored and Change fires, so OnChange
      /// listeners see links and action already holding the new value.
      /// </summary>
      protected internal virtual void SetOnExecute(TNotifyEvent Value)
      {
         for (int i = 0; i < this.FClients.Count; i++)
         {
            (this.FClients[i] as TBasicActionLink).SetOnExecute(Value);
         }
         this.FOnExecute = Value;
         this.Change();
      }

      /// <summary>
      /// Synchronized locks on the instance, so reads and writes of FOnChange through these
      /// accessors do not interleave; the lock is reentrant, so the event accessors can call them
      /// while holding it.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal TNotifyEvent get_OnChange()
      {
         TNotifyEvent i = this.FOnChange;
         return i;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      protected internal void set_OnChange(TNotifyEvent Value)
      {
         this.FOnChange = Value;
      }

      [Browsable(false)]
      protected internal event TNotifyEvent OnChange
      {
         // Adding a handler replaces any earlier one instead of combining, so only the last added
         // handler is called.
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            this.set_OnChange(value);
         }

         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            // Removal only clears the field when the given handler is the current one; removing a
            // different handler leaves the current one in place.
            if (object.Equals(this.FOnChange, value))
            {
               this.set_OnChange(null);
            }
         }
      }

      /// <summary>
      /// The base handling runs first; then, if the component being removed is the current
      /// ActionComponent, the field is cleared without calling RemoveFreeNotification, since that
      /// component is going away.
      /// </summary>
      protected internal virtual void Notification(Component AComponent, TOperation Operation)
      {
         TComponentHelper.Notification(this, AComponent, Operation);
         if (Operation == TOperation.opRemove && object.Equals((object)AComponent, ( object) this.ActionComponent))
         {
            this.FActionComponent = null;
         }
      }

      /// <summary>
      /// Routes interface calls to the virtual method so overrides in subclasses also receive
      /// notifications that arrive through IComponentProtected.
      /// </summary>
      void IComponentProtected.Notification(Component AComponent, TOperation Operation)
      {
         this.Notification(AComponent, Operation);
      }

      protected internal TList Clients
      {
         get { return this.FClients; }
         set { this.FClients = value; }
      }

      /// <summary>
      /// FClients must exist before any link registers, since RegisterChanges adds to it directly.
      /// </summary>
      public TBasicAction(Component AOwner)
      {
         TComponentHelper.Create(this, AOwner);
         this.FClients = new TList();
      }

      /// <summary>
      /// Base disposal runs first, then the action stops watching its ActionComponent, unregisters
      /// every link and frees the client list; Disposed_ is set last, making later calls no-ops.
      /// </summary>
      [TIdentifier("Destroy")]
      public virtual void Dispose()
      {
         object Temp_Obj2;
         if (!this.Disposed_)
         {
            base.Dispose();
            if (this.ActionComponent != null)
            {
               TComponentHelper.RemoveFreeNotification(this.ActionComponent, this);
            }
            if (this.FClients != null)
            {
               while (this.FClients.Count > 0)
               {
                  // Each pass removes the last entry; UnRegisterChanges also sets that link's
                  // FAction to null, so links left behind no longer refer to the disposed action.
                  this.UnRegisterChanges(this.FClients.Last() as TBasicActionLink);
               }
            }
            // FreeAndNil takes its argument by ref as Object, so the TList field is copied to an
            // Object variable, freed and nulled, and the null is written back.
            Temp_Obj2=this.FClients;
            SysUtils.FreeAndNil(ref Temp_Obj2);
            this.FClients=(TList) Temp_Obj2;
            this.Disposed_ = true;
         }
      }

      /// <summary>
      /// By default an action handles no target; subclasses override this together with
      /// UpdateTarget and ExecuteTarget.
      /// </summary>
      public virtual bool HandlesTarget(Object Target)
      {
         bool i = false;
         return i;
      }

      public virtual void UpdateTarget(Object Target)
      {
      }

      public virtual void ExecuteTarget(Object Target)
      {
      }

      /// <summary>
      /// Returns true only when an OnExecute handler was assigned and called; with no handler
      /// nothing runs and the result is false.
      /// </summary>
      public virtual bool Execute()
      {
         bool i;
         if (this.FOnExecute != null)
         {
            this.FOnExecute((Object) this);
            i = true;
         }
         else
         {
            i = false;
         }
         return i;
      }

      /// <summary>
      /// No duplicate check: a link registered twice is stored twice, and each UnRegisterChanges
      /// call removes one of those entries.
      /// </summary>
      public void RegisterChanges(TBasicActionLink Value)
      {
         Value.FAction = this;
         this.FClients.Add((Object) Value);
      }

      /// <summary>
      /// Scans from the front and removes only the first match, clearing the link's FAction; a link
      /// not in the list is left untouched. Example: with clients [A, B, A], unregistering A leaves
      /// [B, A].
      /// </summary>
      public void UnRegisterChanges(TBasicActionLink Value)
      {
         for (int i = 0; i < this.FClients.Count; i++)
         {
            if (object.Equals(this.FClients[i], ( object) Value))
            {
               Value.FAction = null;
               this.FClients.Delete(i);
               break;
            }
         }
      }

      /// <summary>
      /// Same contract as Execute: true when an OnUpdate handler ran, false when none is assigned.
      /// </summary>
      public virtual bool Update()
      {
         bool i;
         if (this.FOnUpdate != null)
         {
            this.FOnUpdate((Object) this);
            i = true;
         }
         else
         {
            i = false;
         }
         return i;
      }

      /// <summary>
      /// Setting goes through SetActionComponent so the free notification follows the new value.
      /// </summary>
      [Browsable(false)]
      public Component ActionComponent
      {
         get
         {
            Component i = this.FActionComponent;
            return i;
         }

         [param: In]
         set 
         {
            this.SetActionComponent(value);
         }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public TNotifyEvent get_OnExecute()
      {
         TNotifyEvent i = this.FOnExecute;
         return i;
      }

      /// <summary>
      /// Goes through SetOnExecute rather than writing the field, so registered links are updated
      /// and OnChange fires.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnExecute(TNotifyEvent Value)
      {
         this.SetOnExecute(Value);
      }

      [Browsable(false)]
      public event TNotifyEvent OnExecute
      {
         // Like OnChange, adding replaces the single handler; here the replacement also reaches
         // every client link.
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            this.set_OnExecute(value);
         }

         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            // Passing the current handler clears it through set_OnExecute, which also clears it on
            // each link and fires Change.
            if (object.Equals(this.FOnExecute, value))
            {
               this.set_OnExecute(null);
            }
         }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public TNotifyEvent get_OnUpdate()
      {
         TNotifyEvent i = this.FOnUpdate;
         return i;
      }

      /// <summary>
      /// Unlike OnExecute, the new handler is only stored: it is not pushed to links and Change is
      /// not raised.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnUpdate(TNotifyEvent Value)
      {
         this.FOnUpdate = Value;
      }

      [Browsable(false)]
      public event TNotifyEvent OnUpdate
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            this.set_OnUpdate(value);
         }

         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            if (object.Equals(this.FOnUpdate, value))
            {
               this.set_OnUpdate(null);
            }
         }
      }

      /// <summary>
      /// Name access, and the other component members below, forward to TComponentHelper with this
      /// action as the component.
      /// </summary>
      [return: TComponentName]
      protected internal String GetName()
      {
         String i = TComponentHelper.GetName(this);
         return i;
      }

      [return: TComponentName]
      [SpecialName]
      public String get_Name()
      {
         String i = this.GetName();
         return i;
      }

      protected internal virtual void SetName([In, TComponentName] String NewName)
      {
         TComponentHelper.SetName(this, NewName);
      }

      void IComponentProtected.SetName(String NewName)
      {
         this.SetName(NewName);
      }

      [SpecialName]
      public void set_Name([In, TComponentName] String NewName)
      {
         this.SetName(NewName);
      }

      /// <summary>
      /// Reports whether Name should be written when the component is streamed.
      /// </summary>
      public bool stored_Name()
      {
         bool i = TComponentHelper.stored_Name(this);
         return i;
      }

      [return: Variant]
      protected internal Object GetTag()
      {
         Object i = TComponentHelper.GetTag(this);
         return i;
      }

      /// <summary>
      /// Tag holds any object, read and written through GetTag and SetTag.
      /// </summary>
      [Browsable(true)]
      [Variant]
      public Object Tag
      {
         [return: Variant]
         get
         {
            Object i = this.GetTag();
            return i;
         }

         [param: Variant]
         set 
         {
            this.SetTag(value);
         }
      }

      protected internal void SetTag([Variant] Object Value)
      {
         TComponentHelper.SetTag(this, Value);
      }

      protected internal void ChangeName([In, TComponentName] string NewName)
      {
         TComponentHelper.ChangeName(this, NewName);
      }

      protected internal virtual void DefineProperties(TFiler Filer)
      {
         TComponentHelper.DefineProperties(this, Filer);
      }

      void IPersistentProtected.DefineProperties(TFiler Filer)
      {
         this.DefineProperties(Filer);
      }

      protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
      {
         TComponentHelper.GetChildren(this, Proc, Root);
      }

      void IComponentProtected.GetChildren(TGetChildProc Proc, Component Root)
      {
         this.GetChildren(Proc, Root);
      }

      protected internal virtual Component GetChildOwner()
      {
         Component i = TComponentHelper.GetChildOwner(this);
         return i;
      }

      Component IComponentProtected.GetChildOwner()
      {
         return this.GetChildOwner();
      }

      protected internal virtual Component GetChildParent()
      {
         Component i = TComponentHelper.GetChildParent(this);
         return i;
      }

      Component IComponentProtected.GetChildParent()
      {
         return this.GetChildParent();
      }

      protected internal virtual MarshalByRefObject GetOwner()
      {
         MarshalByRefObject i = TComponentHelper.GetOwner(this);
         return i;
      }

      MarshalByRefObject IPersistentProtected.GetOwner()
      {
         return this.GetOwner();
      }

      protected internal TComponentSite GetSiteObject()
      {
         TComponentSite i = TComponentHelper.GetSiteObject(this);
         return i;
      }

      protected internal void HandleDisposed(Object Sender, EventArgs Args)
      {
         TComponentHelper.HandleDisposed(this, Sender, Args);
      }

      protected internal virtual void Loaded()
      {
         TComponentHelper.Loaded(this);
      }

      void IComponentProtected.Loaded()
      {
         this.Loaded();
      }

      protected internal virtual void PaletteCreated()
      {
         TComponentHelper.PaletteCreated(this);
      }

      void IComponentProtected.PaletteCreated()
      {
         this.PaletteCreated();
      }

      protected internal virtual void ReadState(TReader Reader)
      {
         TComponentHelper.ReadState(this, Reader);
      }

      void IComponentProtected.ReadState(TReader Reader)
      {
         this.ReadState(Reader);
      }

      protected internal void SetAncestor(bool Value)
      {
         TComponentHelper.SetAncestor(this, Value);
      }

      /// <summary>
      /// SetChildren defaults to true, so the design state is also applied to child components
      /// unless false is passed.
      /// </summary>
      protected internal void SetDesigning(bool Value,
      [DefaultParameterValue(true)] bool SetChildren)
      {
		 TComponentHelper.SetDesigning(this, Value, SetChildren);
      }

      protected internal void SetInline(bool Value)
      {
         TComponentHelper.SetInline(this, Value);
      }

      protected internal void SetDesignInstance(bool Value)
      {
         TComponentHelper.SetDesignInstance(this, Value);
      }

      protected internal virtual void SetChildOrder(Component Child, int Order)
      {
         TComponentHelper.SetChildOrder(this, Child, Order);
      }

      void IComponentProtected.SetChildOrder(Component Child, int Order)
      {
         this.SetChildOrder(Child, Order);
      }

      protected internal virtual void Updating()
      {
         TComponentHelper.Updating(this);
      }

      void IComponentProtected.Updating()
      {
         this.Updating();
      }

      protected internal virtual void Updated()
      {
         TComponentHelper.Updated(this);
      }

      void IComponentProtected.Updated()
      {
         this.Updated();
      }

      protected internal virtual void ValidateRename(Component AComponent, [In] String CurName,
      [In] String NewName)
      {
         TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
      }

      void IComponentProtected.ValidateRename(Component AComponent, String CurName, String NewName)
      {
         this.ValidateRename(AComponent, CurName, NewName);
      }

      protected internal virtual void ValidateContainer(Component AComponent)
      {
         TComponentHelper.ValidateContainer(this, AComponent);
      }

      void IComponentProtected.ValidateContainer(Component AComponent)
      {
         this.ValidateContainer(AComponent);
      }

      protected internal virtual void ValidateInsert(Component AComponent)
      {
         TComponentHelper.ValidateInsert(this, AComponent);
      }

      void IComponentProtected.ValidateInsert(Component AComponent)
      {
         this.ValidateInsert(AComponent);
      }

      protected internal virtual void WriteState(TWriter Writer)
      {
         TComponentHelper.WriteState(this, Writer);
      }

      void IComponentProtected.WriteState(TWriter Writer)
      {
         this.WriteState(Writer);
      }

      public void DestroyComponents()
      {
         TComponentHelper.DestroyComponents(this);
      }

      public void Destroying()
      {
         TComponentHelper.Destroying(this);
      }

      /// <summary>
      /// Returns what TComponentHelper reports for handling the given action on this component.
      /// </summary>
      public virtual bool ExecuteAction(TBasicAction Action)
      {
         bool i = TComponentHelper.ExecuteAction(this, Action);
         return i;
      }

      public Component FindComponent([In] string AName)
      {
         Component i = TComponentHelper.FindComponent(this, AName);
         return i;
      }

      public void FreeNotification(Component AComponent)
      {
         TComponentHelper.FreeNotification(this, AComponent);
      }

      public void RemoveFreeNotification(Component AComponent)
      {
         TComponentHelper.RemoveFreeNotification(this, AComponent);
      }

      public TComponentEnumerator GetEnumerator()
      {
         TComponentEnumerator i = TComponentHelper.GetEnumerator(this);
         return i;
      }

      public virtual Component GetParentComponent()
      {
         Component i = TComponentHelper.GetParentComponent(this);
         return i;
      }

      public virtual string GetNamePath()
      {
         string i = TComponentHelper.GetNamePath(this);
         return i;
      }

      public virtual bool HasParent()
      {
         bool i = TComponentHelper.HasParent(this);
         return i;
      }

      public void InsertComponent(Component AComponent)
      {
         TComponentHelper.InsertComponent(this, AComponent);
      }

      public void RemoveComponent(Component AComponent)
      {
         TComponentHelper.RemoveComponent(this, AComponent);
      }

      public virtual void SetParentComponent(Component Value)
      {
         TComponentHelper.SetParentComponent(this, Value);
      }

      public void SetSubComponent(bool IsSubComponent)
      {
         TComponentHelper.SetSubComponent(this, IsSubComponent);
      }

      public virtual bool UpdateAction(TBasicAction Action)
      {
         bool i = TComponentHelper.UpdateAction(this, Action);
         return i;
      }

      public bool IsImplementorOf([In, IInterface] Object I)
      {
         bool i = TComponentHelper.IsImplementorOf(this, I);
         return i;
      }

      public bool ReferenceInterface([In, IInterface] Object I, TOperation Operation)
      {
         bool i = TComponentHelper.ReferenceInterface(this, I, Operation);
         return i;
      }

      /// <summary>
      /// Static helpers that rename or reparent any component, not only this action.
      /// </summary>
      public static void ChangeComponentName(Component Instance, [In] string NewName)
      {
         TComponentHelper.ChangeComponentName(Instance, NewName);
      }

      public static void SetComponentParent(Component Instance, Component Parent)
      {
         TComponentHelper.SetComponentParent(Instance, Parent);
      }

      /// <summary>
      /// Assignment in both directions is handled by TPersistentHelper; subclasses can override
      /// AssignTo or Assign.
      /// </summary>
      protected internal virtual void AssignTo(MarshalByRefObject Dest)
      {
         TPersistentHelper.AssignTo(this, Dest);
      }

      void IPersistentProtected.AssignTo(MarshalByRefObject Dest)
      {
         this.AssignTo(Dest);
      }

      public virtual void Assign(MarshalByRefObject Source)
      {
         TPersistentHelper.Assign(this, Source);
      }

      public virtual IDesignerNotify GetRootDesigner()
      {
         IDesignerNotify i = TPersistentHelper.GetRootDesigner(this);
         return i;
      }

      /// <summary>
      /// Free and the class-level members below forward to TObjectHelper.
      /// </summary>
      public void Free()
      {
         TObjectHelper.Free((Object)this);
      }

      [return: TAliasType(typeof(TClassRef))]
      public TClassRef ClassType()
      {
         TClassRef i = TObjectHelper.ClassType((object)this);
         return i;
      }

      /// <summary>
      /// Class-level queries take the metaclass object as Self instead of working on an instance.
      /// </summary>
      [TMethod(4u)]
      public static string ClassName(TBasicActionMeta Self)
      {
         string i = TObjectHelper.ClassName(Self);
         return i;
      }

      [TMethod(4u)]
      public static bool ClassNameIs(TBasicActionMeta Self, [In] string Name)
      {
         bool i = TObjectHelper.ClassNameIs(Self, Name);
         return i;
      }

      [TMethod(4u)]
      [return: TAliasType(typeof(TClassRef))]
      public static TClassRef ClassParent(TBasicActionMeta Self)
      {
         TClassRef i = TObjectHelper.ClassParent(Self);
         return i;
      }

      [TMethod(4u)]
      public static Type ClassInfo(TBasicActionMeta Self)
      {
         Type i = TObjectHelper.ClassInfo(Self);
         return i;
      }

      [TMethod(4u)]
      public static bool InheritsFrom(TBasicActionMeta Self, TClassRef AClass)
      {
         bool i = TObjectHelper.InheritsFrom(Self, AClass);
         return i;
      }

      [TMethod(4u)]
      public static System.Reflection.MemberInfo MethodAddress(TBasicActionMeta Self, [In] string AName)
      {
         System.Reflection.MemberInfo i = TObjectHelper.MethodAddress(Self, AName);
         return i;
      }

      [TMethod(4u)]
      public static String MethodName(TBasicActionMeta Self, System.Reflection.MemberInfo ACode)
      {
         string i = TObjectHelper.MethodName(Self, ACode);
         return i;
      }

      public object FieldAddress([In] string AName)
      {
         Object i = TObjectHelper.FieldAddress((Object)this, AName);
         return i;
      }

      public void Dispatch(ref Object Message)
      {
         TObjectHelper.Dispatch((Object)this, ref Message);
      }


      /// <summary>
      /// Running the Classes type's static constructor first makes its initialization complete
      /// before any TBasicAction is used.
      /// </summary>
      static TBasicAction()
      {
         RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      }
   }

   [TUnitName("Elrevia.Vcl.Classes")]
   public partial class TBasicActionLink: IDisposable
   {
      /// <summary>
      /// The single handler raised by Change; its accessors replace rather than combine handlers.
      /// </summary>
      internal TNotifyEvent FOnChange;

      /// <summary>
      /// The action this link belongs to; SetAction, RegisterChanges and UnRegisterChanges keep it
      /// in step with that action's client list.
      /// </summary>
      protected internal TBasicAction FAction;

      protected internal bool Disposed_;

      /// <summary>
      /// Called from the constructor, so an override runs before the derived class's own
      /// constructor body has run.
      /// </summary>
      protected internal virtual void AssignClient(Object AClient)
      {
      }

      /// <summary>
      /// Passes the linked action as sender, not the link, so handlers receive null when no action
      /// is assigned.
      /// </summary>
      protected internal virtual void Change()
      {
         if (this.FOnChange != null)
         {
            this.FOnChange(this.FAction);
         }
      }

      /// <summary>
      /// By default the link reports that its OnExecute is linked to the action; subclasses can
      /// override this.
      /// </summary>
      protected internal virtual bool IsOnExecuteLinked()
      {
         bool i = true;
         return i;
      }

      /// <summary>
      /// Order matters: UnRegisterChanges on the old action sets FAction to null, so the new value
      /// is stored afterwards, and RegisterChanges then sets it again; null just detaches the link.
      /// </summary>
      protected internal virtual void SetAction(TBasicAction Value)
      {
         if (!object.Equals(Value, ( object) this.FAction))
         {
            if (this.FAction != null)
            {
               this.FAction.UnRegisterChanges(this);
            }
            this.FAction = Value;
			this.FAction?.RegisterChanges(this);
         }
      }

      /// <summary>
      /// Called by TBasicAction.SetOnExecute for every registered link; the base class ignores the
      /// handler.
      /// </summary>
      protected internal virtual void SetOnExecute(TNotifyEvent Value)
      {
      }

      public TBasicActionLink(Object AClient)
      {
         this.AssignClient(AClient);
      }

      /// <summary>
      /// Detaches from the action, which removes this link from its client list and clears FAction;
      /// Disposed_ keeps repeat calls from doing anything.
      /// </summary>
      [TIdentifier("Destroy")]
      public virtual void Dispose()
      {
         if (!this.Disposed_)
         {
            if (this.FAction != null)
            {
               this.FAction.UnRegisterChanges(this);
            }
            this.Disposed_ = true;
         }
      }

      /// <summary>
      /// Requires an assigned action. The given component becomes the action's ActionComponent
      /// before Execute runs and stays set afterwards; the result is true only if the action's
      /// OnExecute handler ran.
      /// </summary>
      public virtual bool Execute([DefaultParameterValue(null)] Component AComponent)
      {
         this.FAction.ActionComponent = AComponent;
         bool i = this.FAction.Execute();
         return i;
      }

      /// <summary>
      /// Requires an assigned action; returns true only if the action's OnUpdate handler ran.
      /// </summary>
      public virtual bool Update()
      {
         bool i = this.FAction.Update();
         return i;
      }

      [Browsable(false)]
      public TBasicAction Action
      {
         get
         {
            TBasicAction i = this.FAction;
            return i;
         }

        // Assigning goes through SetAction so the link moves between the actions' client lists.
        set {
            this.SetAction(value);
         }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public TNotifyEvent get_OnChange()
      {
         TNotifyEvent i = this.FOnChange;
         return i;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnChange(TNotifyEvent Value)
      {
         this.FOnChange = Value;
      }

      [Browsable(false)]
      public event TNotifyEvent OnChange
      {
         // Adding replaces the stored handler, as with the action's own events.
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            this.set_OnChange(value);
         }

         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            // Only clears when the given handler is the one currently stored.
            if (object.Equals(this.FOnChange, value))
            {
               this.set_OnChange(null);
            }
         }
      }

      /// <summary>
      /// Free and the class-level members below forward to TObjectHelper with the metaclass as
      /// Self.
      /// </summary>
      public void Free()
      {
         TObjectHelper.Free((Object)this);
      }

      [return: TAliasType(typeof(TClassRef))]
      public TClassRef ClassType()
      {
         TClassRef i = TObjectHelper.ClassType((object)this);
         return i;
      }

      [TMethod(4u)]
      public static string ClassName(TBasicActionLinkMeta Self)
      {
         string i = TObjectHelper.ClassName(Self);
         return i;
      }

      [TMethod(4u)]
      public static bool ClassNameIs(TBasicActionLinkMeta Self, [In] string Name)
      {
         bool i = TObjectHelper.ClassNameIs(Self, Name);
         return i;
      }

      [TMethod(4u)]
      [return: TAliasType(typeof(TClassRef))]
      public static TClassRef ClassParent(TBasicActionLinkMeta Self)
      {
         TClassRef i = TObjectHelper.ClassParent(Self);
         return i;
      }

      [TMethod(4u)]
      public static Type ClassInfo(TBasicActionLinkMeta Self)
      {
         Type i = TObjectHelper.ClassInfo(Self);
         return i;
      }

      [TMethod(4u)]
      public static bool InheritsFrom(TBasicActionLinkMeta Self, TClassRef AClass)
      {
         bool i = TObjectHelper.InheritsFrom(Self, AClass);
         return i;
      }

      [TMethod(4u)]
      public static System.Reflection.MemberInfo MethodAddress(TBasicActionLinkMeta Self, [In] string AName)
      {
         System.Reflection.MemberInfo i = TObjectHelper.MethodAddress(Self, AName);
         return i;
      }

      [TMethod(4u)]
      public static String MethodName(TBasicActionLinkMeta Self, System.Reflection.MemberInfo ACode)
      {
         string i = TObjectHelper.MethodName(Self, ACode);
         return i;
      }

      public object FieldAddress([In] string AName)
      {
         Object i = TObjectHelper.FieldAddress((Object)this, AName);
         return i;
      }

      public void Dispatch(ref Object Message)
      {
         TObjectHelper.Dispatch((Object)this, ref Message);
      }

      /// <summary>
      /// Makes the Classes type's static initialization run before the link type is first used.
      /// </summary>
      static TBasicActionLink()
      {
         RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      }
   }

    [TUnitName("Elrevia.Vcl.Classes")]

   public partial class EComponentError : Exception
   {
      /// <summary>
      /// Factory methods return the exception built by ExceptionHelper for the class given as Self
      /// instead of throwing it; the caller throws the result.
      /// </summary>
      [TMethod(4u)]
      public static Exception CreateFmt(EComponentErrorMeta Self, [In] string Msg,
      [In] params Object[] Args)
      {
          Exception i = ExceptionHelper.CreateFmt(Self, Msg, Args);
         return i;
      }

      /// <summary>
      /// The help context number is passed through unchanged to ExceptionHelper.CreateHelp.
      /// </summary>
      [TMethod(4u)]
      public static Exception CreateHelp(EComponentErrorMeta Self, [In] string Msg, int AHelpContext)
      {
          Exception i = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
         return i;
      }

      /// <summary>
      /// Format arguments and help context are passed through unchanged; unlike CreateFmt, the
      /// arguments are not a params array.
      /// </summary>
      [TMethod(4u)]
      public static Exception CreateFmtHelp(EComponentErrorMeta Self, [In] string Msg,
      [In] Object[] Args, int AHelpContext)
      {
		  Exception i = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
         return i;
      }

      /// <summary>
      /// Msg is handed to ExceptionHelper.CreateRes as given.
      /// </summary>
      [TMethod(4u)]
      public static Exception CreateRes(EComponentErrorMeta Self, [In] string Msg)
      {
          Exception i = ExceptionHelper.CreateRes(Self, Msg);
         return i;
      }

      [TMethod(4u)]
      public static Exception CreateResFmt(EComponentErrorMeta Self, [In] string Msg, [In] params Object[] Args)
      {
		  Exception i = ExceptionHelper.CreateResFmt(Self, Msg, Args);
         return i;
      }

      /// <summary>
      /// Free and the class-level members below forward to TObjectHelper, as in the other two
      /// types.
      /// </summary>
      public void Free()
      {
         TObjectHelper.Free((Object)this);
      }

      [return: TAliasType(typeof(TClassRef))]
      public TClassRef ClassType()
      {
         TClassRef i = TObjectHelper.ClassType((object)this);
         return i;
      }

      [TMethod(4u)]
      public static string ClassName(EComponentErrorMeta Self)
      {
         string i = TObjectHelper.ClassName(Self);
         return i;
      }

      [TMethod(4u)]
      public static bool ClassNameIs(EComponentErrorMeta Self, [In] string Name)
      {
         bool i = TObjectHelper.ClassNameIs(Self, Name);
         return i;
      }

      [TMethod(4u)]
      [return: TAliasType(typeof(TClassRef))]
      public static TClassRef ClassParent(EComponentErrorMeta Self)
      {
         TClassRef i = TObjectHelper.ClassParent(Self);
         return i;
      }

      [TMethod(4u)]
      public static Type ClassInfo(EComponentErrorMeta Self)
      {
         Type i = TObjectHelper.ClassInfo(Self);
         return i;
      }

      [TMethod(4u)]
      public static bool InheritsFrom(EComponentErrorMeta Self, TClassRef AClass)
      {
         bool i = TObjectHelper.InheritsFrom(Self, AClass);
         return i;
      }

      [TMethod(4u)]
      public static System.Reflection.MemberInfo MethodAddress(EComponentErrorMeta Self, [In] string AName)
      {
         System.Reflection.MemberInfo i = TObjectHelper.MethodAddress(Self, AName);
         return i;
      }

      [TMethod(4u)]
      public static String MethodName(EComponentErrorMeta Self, System.Reflection.MemberInfo ACode)
      {
         string i = TObjectHelper.MethodName(Self, ACode);
         return i;
      }

      public object FieldAddress([In] string AName)
      {
         Object i = TObjectHelper.FieldAddress((Object)this, AName);
         return i;
      }

      public void Dispatch(ref Object Message)
      {
         TObjectHelper.Dispatch((Object)this, ref Message);
      }

      /// <summary>
      /// Like the other two types, makes the Classes type's static initialization run first.
      /// </summary>
      static EComponentError()
      {
         RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      }

        /// <summary>
        /// The three constructors pass message and inner exception straight to Exception.
        /// </summary>
        public EComponentError()
        {
        }

        public EComponentError(string message) : base(message)
        {
        }

        public EComponentError(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
