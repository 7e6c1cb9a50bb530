/*
 * Creates and disposes the designer and provides its lock, modification and delete entry points,
 * plus class helpers that forward to Elrevia.Delphi.TObjectHelper. The constructor registers the
 * designer as a listener on the surface, and Close, called from Free, removes it again.
 */
namespace Elrevia.Vcl.Design
{
   using Elrevia.Delphi;

   partial class TDesigner
   {
      /// <summary>
      /// A null surface is accepted; the designer then registers no listener and has no grab
      /// handles. Grid alignment and guidelines start on with an 8 by 8 grid. The two hint lists
      /// are created here because the guide routines add to and clear them.
      /// </summary>
      public TDesigner(Elrevia.Vcl.Design.IDesignSurface DesignSurface, Elrevia.Vcl.Design.ISelections Selections, Elrevia.Vcl.Design.ITools Tools)
      {

         this.Surface = DesignSurface;
         if (DesignSurface != null)
         {
            this.Surface.AddListener(this);

            this.Handles = this.Surface.GrabHandles;
         }


         this.SelectionList = Selections;
         this.ToolSet = Tools;

         this.GridAlignFlag = true;
         this.GridSpacing.X = 8;
         this.GridSpacing.Y = 8;
         this.GuidelinesFlag = true;
         this.HorizontalGuides = new Elrevia.Vcl.Contnrs.TObjectList();
         this.VerticalGuides = new Elrevia.Vcl.Contnrs.TObjectList();
      }

      /// <summary>
      /// Frees the hint lists once; Disposed_ makes any later call do nothing.
      /// </summary>
      public virtual void Dispose()
      {
         if (!this.Disposed_)
         {
            this.HorizontalGuides.Free();
            this.VerticalGuides.Free();
            this.Disposed_ = true;
         }

      }

      public void DeleteSelection()
      {
         // Any drag is cancelled without being applied before the surface deletes the selection,
         // so drag boxes and guide state are torn down first.
         this.DragCancel();

         this.DesignSurface.DeleteSelection();
      }

      /// <summary>
      /// Unregisters from the surface through Close before the object helper frees the instance.
      /// </summary>
      public void Free()
      {
         if (this != null)
         {
            this.Close();
            Elrevia.Delphi.TObjectHelper.Free(this);
         }

      }

      /// <summary>
      /// Grab handles are refreshed before the surface is told about the change.
      /// </summary>
      public virtual void Modified()
      {
         this.GrabHandles.Update();

         this.DesignSurface.Modified();
      }

      /// <summary>
      /// While locked, MouseDown starts no move or size drag and MoveSelectedItems does nothing;
      /// grab handles are refreshed on both lock and unlock.
      /// </summary>
      public void Lock()
      {
         this.LockFlag = true;

         this.GrabHandles.Update();
      }

      public void Unlock()
      {
         this.LockFlag = false;

         this.GrabHandles.Update();
      }

      [System.ComponentModel.Browsable(false)]
      public bool Locked
      {
         get
         {
            bool Result;
            Result = this.LockFlag;

            return Result;
         }
      }

      [return: TAliasType(typeof(ClassReference))]
      public ClassReference ClassType()
      {
         return Elrevia.Delphi.TObjectHelper.ClassType(this);
      }

      /// <summary>
      /// These class-level helpers cast the DesignerClass to ClassReference and forward it to the
      /// matching TObjectHelper method.
      /// </summary>
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static string ClassName(DesignerClass Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassName((ClassReference)Self);
      }

      [Elrevia.Delphi.TMethodAttribute(4)]
      public static bool ClassNameIs(DesignerClass Self, string Name)
      {
         return Elrevia.Delphi.TObjectHelper.ClassNameIs((ClassReference)Self, Name);
      }

      [Elrevia.Delphi.TMethodAttribute(4)]
      [return: TAliasType(typeof(ClassReference))]
      public static ClassReference ClassParent(DesignerClass Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassParent((ClassReference)Self);
      }

      [Elrevia.Delphi.TMethodAttribute(4)]
      public static System.Type ClassInfo(DesignerClass Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassInfo((ClassReference)Self);
      }

      [Elrevia.Delphi.TMethodAttribute(4)]
      public static bool InheritsFrom(DesignerClass Self, Elrevia.Delphi.ClassReference AClass)
      {
         return Elrevia.Delphi.TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
      }

      [Elrevia.Delphi.TMethodAttribute(4)]
      public static System.Reflection.MemberInfo MethodAddress(DesignerClass Self, string AName)
      {
         return Elrevia.Delphi.TObjectHelper.MethodAddress((ClassReference)Self, AName);
      }

      [Elrevia.Delphi.TMethodAttribute(4)]
      public static string MethodName(DesignerClass Self, System.Reflection.MemberInfo ACode)
      {
         return Elrevia.Delphi.TObjectHelper.MethodName((ClassReference)Self, ACode);
      }

      public object FieldAddress(string AName)
      {
         return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
      }

      public void Dispatch(ref object Message)
      {
         Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
      }

   }
}
