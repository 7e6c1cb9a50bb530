/*
 * Exposes the paragraph formatting of a rich edit control as properties that read and write a
 * PARAFORMAT2 structure: alignment, indents, numbering and tab stops. Each getter fills a fresh
 * structure through GetStruct and converts one field. Each setter sets one mask bit and the new
 * value, then SetStruct sends the structure to the owner's window with EM_SETPARAFORMAT. The
 * control holds indents and tabs in twips, while these properties use points, so values are
 * multiplied or divided by 20. The object keeps no formatting of its own, only the owner passed to
 * the constructor, and its other members forward persistence and class-reference calls to
 * TPersistentHelper and TObjectHelper.
 */
namespace Elrevia.Vcl.ComCtrls
{
  using System;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Messages;
  using Elrevia.Vcl.RichEdit;

  public partial class TParaAttributes : MarshalByRefObject, IPersistentHelper
  {
      private const uint EM_SETPARAFORMAT = 1095;
      /// <summary>
      /// Alignment codes as stored in wAlignment; SetStruct swaps these two when the owner is
      /// right-to-left.
      /// </summary>
      private const ushort PFA_LEFT = 1;
      private const ushort PFA_RIGHT = 2;

      #region Properties

      [System.ComponentModel.Browsable(false)]
      public TAlignment Alignment
      {
         get { return GetAlignment(); }
         set { SetAlignment(value); }
      }

      [System.ComponentModel.Browsable(false)]
	  public int FirstIndent
      {
		 get { return GetFirstIndent(); }
         set { SetFirstIndent(value); }
	  }

      [System.ComponentModel.Browsable(false)]
	  public int LeftIndent
      {
		 get { return GetLeftIndent(); }
         set { SetLeftIndent(value); }
	  }

      [System.ComponentModel.Browsable(false)]
	  public TNumberingStyle Numbering
      {
		 get { return GetNumbering(); }
         set { SetNumbering(value); }
	  }

      [System.ComponentModel.Browsable(false)]
	  public int RightIndent
      {
		 get { return GetRightIndent(); }
         set { SetRightIndent(value); }
	  }

      [System.ComponentModel.Browsable(false)]
      [System.Runtime.CompilerServices.IndexerName("Tab")]
	  public int this[byte Index]
      {
		 get { return GetTab(Index); }
         set { SetTab(Index, value); }
	  }

      [System.ComponentModel.Browsable(false)]
	  public int TabCount
      {
		 get { return GetTabCount(); }
         set { SetTabCount(value); }
	  }
      #endregion

      #region Methods

      private TAlignment GetAlignment()
      {
		 TAlignment Result;
		 PARAFORMAT2 sPara = new PARAFORMAT2();
		 sPara.__Initialize__();

		 GetStruct(ref sPara);
		 // wAlignment counts from one while TAlignment ordinals start at zero, so PFA_LEFT (1)
		 // becomes ordinal 0 and PFA_RIGHT (2) becomes ordinal 1.
		 Result = (TAlignment)((byte)((byte)(sPara.wAlignment - 1)));

		 return Result;
      }

      private int GetFirstIndent()
      {
		 int Result;
		 PARAFORMAT2 sPara = new PARAFORMAT2();
		 sPara.__Initialize__();

		 GetStruct(ref sPara);
		 // Integer division truncates, so 250 twips reads back as 12 points.
		 Result = sPara.dxStartIndent / 20;

		 return Result;
      }

      private int GetLeftIndent()
      {
		 int Result;
		 PARAFORMAT2 sPara = new PARAFORMAT2();
		 sPara.__Initialize__();

		 GetStruct(ref sPara);
		 // LeftIndent is read from dxOffset, not dxStartIndent, and SetLeftIndent writes the same
		 // field.
		 Result = sPara.dxOffset / 20;

		 return Result;
      }

      private int GetRightIndent()
      {
		 int Result;
		 PARAFORMAT2 sPara = new PARAFORMAT2();
		 sPara.__Initialize__();

		 GetStruct(ref sPara);
		 Result = sPara.dxRightIndent / 20;

		 return Result;
      }

      private TNumberingStyle GetNumbering()
	  {
		 TNumberingStyle Result;
		 PARAFORMAT2 sPara = new PARAFORMAT2();
		 sPara.__Initialize__();

		 GetStruct(ref sPara);
		 // Only the low byte of wNumbering reaches the enum cast.
		 Result = (TNumberingStyle)((byte)((ushort)sPara.wNumbering));

		 return Result;
      }

      private int GetTab(byte Index)
      {
      	 int Result;
		 PARAFORMAT2 sPara = new PARAFORMAT2();
		 sPara.__Initialize__();

		 GetStruct(ref sPara);
		 // The slot is read whatever cTabCount holds, and its twips are converted to points.
		 Result = sPara.rgxTabs[(int)(Index)] / 20;

		 return Result;
      }

      private int GetTabCount()
      {
      	 int Result;
		 PARAFORMAT2 sPara = new PARAFORMAT2();
		 sPara.__Initialize__();

		 GetStruct(ref sPara);
		 Result = sPara.cTabCount;

		 return Result;
      }

      private void InitPara(ref PARAFORMAT2 sPara)
      {
         // The size field must hold the marshalled size of PARAFORMAT2. Setters that start from
         // GetStruct do not call this.
         sPara.cbSize = (uint)(System.Runtime.InteropServices.Marshal.SizeOf(typeof(PARAFORMAT2)));
      }

      private void SetAlignment(TAlignment Value)
      {
         PARAFORMAT2 sPara = new PARAFORMAT2();
         sPara.__Initialize__();

         InitPara(ref sPara);

	     // Only the field picked by dwMask is applied, so the other fields, left at their initial
	     // values, do not change the paragraph.
	     sPara.dwMask = 8;
	     // This is the reverse of GetAlignment: ordinal 0 is sent as 1.
	     sPara.wAlignment = (System.UInt16)((byte)(Value) + 1);
         SetStruct(ref sPara);
      }

      private void SetStruct(ref PARAFORMAT2 sPara)
      {
         // This asks the owner to create its window if it has none. If no handle is allocated even
         // then, the change is dropped and no message is sent.
         boa.HandleNeeded();

         if (boa.HandleAllocated())
	     {
            // Left and right are mirrored for right-to-left owners. The structure is passed by
            // ref, so the caller's copy is changed as well.
            if (boa.UseRightToLeftAlignment())
            {
               if ((int)sPara.wAlignment == (int)PFA_LEFT)
                  sPara.wAlignment = (System.UInt16)PFA_RIGHT;
               else
                  if ((int)sPara.wAlignment == (int)PFA_RIGHT)
                     sPara.wAlignment = (System.UInt16)PFA_LEFT;
            }
			Elrevia.Vcl.Messages.Unit.SendStructMessage(boa.Handle, EM_SETPARAFORMAT, 0, sPara);
	     }
       }

      private void SetFirstIndent(int Value)
      {
         PARAFORMAT2 sPara = new PARAFORMAT2();
         sPara.__Initialize__();

         InitPara(ref sPara);

		 sPara.dwMask = 1;
		 // Converts points to twips, so 12 becomes 240.
		 sPara.dxStartIndent = Value * 20;
         SetStruct(ref sPara);
      }

      private void SetLeftIndent(int Value)
      {
         PARAFORMAT2 sPara = new PARAFORMAT2();
         sPara.__Initialize__();

         InitPara(ref sPara);

		 sPara.dwMask = 4;
		 sPara.dxOffset = Value * 20;
         SetStruct(ref sPara);
      }

      private void SetRightIndent(int Value)
      {
         PARAFORMAT2 sPara = new PARAFORMAT2();
         sPara.__Initialize__();

         InitPara(ref sPara);

		 sPara.dwMask = 2;
		 sPara.dxRightIndent = Value * 20;
         SetStruct(ref sPara);
      }

      private void SetNumbering(TNumberingStyle Value)
      {
         PARAFORMAT2 sPara = new PARAFORMAT2();
         sPara.__Initialize__();

         // Choosing a bullet raises a left indent below 10 points to 10. Choosing none resets the
         // indent to 0. Other styles leave the indent unchanged.
         if ((byte)(Value) != (byte)(TNumberingStyle.nsNone)) 
         {
            if (Value == TNumberingStyle.nsBullet)
            	if (LeftIndent < 10)
               		LeftIndent = 10;
		 }
         else
			LeftIndent = 0;

         // InitPara runs after the indent step, and that step sends its own EM_SETPARAFORMAT
         // through SetLeftIndent before the numbering message.
         InitPara(ref sPara);

		 sPara.dwMask = 32;
		 sPara.wNumbering = (System.UInt16)((byte)(Value));
         SetStruct(ref sPara);
      }

      private void SetTab(byte Index, int Value)
      {
         PARAFORMAT2 sPara = new PARAFORMAT2();
         sPara.__Initialize__();

         // Starting from the current structure keeps the other tab stops when only one slot is
         // rewritten.
         GetStruct(ref sPara);

		 sPara.rgxTabs[(int)(Index)] = Value * 20;
		 sPara.dwMask = 16;
		 // For example, writing Index 5 while cTabCount is 3 raises the count to 5. A lower index
		 // leaves the count as it is.
		 if (Index > sPara.cTabCount)
	     	sPara.cTabCount = Index;

         SetStruct(ref sPara);
      }

      private void SetTabCount(int Value)
      {
         PARAFORMAT2 sPara = new PARAFORMAT2();
         sPara.__Initialize__();

         GetStruct(ref sPara);

         sPara.dwMask = 16;
	     // The count is narrowed to 16 bits. The slot values read into rgxTabs are sent back
	     // unchanged.
	     sPara.cTabCount = (System.Int16)(Value);

         SetStruct(ref sPara);
      }

      /// <summary>
      /// Registers the instance with TPersistentHelper and stores the owner whose window serves
      /// every read and write.
      /// </summary>
      public TParaAttributes(TCustomRichEdit AOwner) : base()
      {
         TPersistentHelper.Create(this);
         boa = AOwner;
      }
      #endregion

      #region Operators
      /// <summary>
      /// Copying from another TParaAttributes goes property by property, so each assignment reads
      /// the source's window and sends a message to this one. Any other source is handed to
      /// TPersistentHelper.
      /// </summary>
      public virtual void Assign(MarshalByRefObject Source)
      {
	    if (Source is TParaAttributes)
	    {
	       Alignment = (Source as TParaAttributes).Alignment;
	       FirstIndent = (Source as TParaAttributes).FirstIndent;
	       LeftIndent = (Source as TParaAttributes).LeftIndent;
	       RightIndent = (Source as TParaAttributes).RightIndent;
	       // Numbering is assigned after LeftIndent, and SetNumbering can overwrite it: a bullet
	       // source raises an indent below 10 to 10, and a source with no numbering resets it to
	       // 0.
	       Numbering = (Source as TParaAttributes).Numbering;

	       // All 32 tab slots are copied one at a time, and each copy reads and writes a whole
	       // structure.
	       for (int i = 0; i < 32; i++)
	       	this[(byte)i] = (Source as TParaAttributes)[(byte)i];
         }
	    else
		   TPersistentHelper.Assign(this, Source);
      }
      #endregion

      /// <summary>
      /// Delegates to TPersistentHelper. The explicit interface members below forward to these
      /// virtual methods, so overrides are also reached through IPersistentHelper.
      /// </summary>
      protected internal virtual void AssignTo(MarshalByRefObject Dest)
      {
         TPersistentHelper.AssignTo(this, Dest);
      }

      void IPersistentHelper.AssignTo(MarshalByRefObject Dest)
      {
        this.AssignTo(Dest);
      }

      protected internal virtual void DefineProperties(TFiler Filer)
      {
         TPersistentHelper.DefineProperties(this, Filer);
      }

      void IPersistentHelper.DefineProperties(TFiler Filer)
      {
        this.DefineProperties(Filer);
      }

      protected internal virtual System.MarshalByRefObject GetOwner()
      {
         return TPersistentHelper.GetOwner(this);
      }

      System.MarshalByRefObject IPersistentHelper.GetOwner()
      {
        return this.GetOwner();
      }

      public virtual string GetNamePath()
      {
         return TPersistentHelper.GetNamePath(this);
      }

      public virtual IDesignerNotify GetRootDesigner()
      {
         return TPersistentHelper.GetRootDesigner(this);
      }

      /// <summary>
      /// Free and the class-reference members forward to TObjectHelper, passing either this
      /// instance or the metaclass given as Self.
      /// </summary>
      public void Free()
      {
         TObjectHelper.Free(this);
      }

      [return: TAliasType(typeof(TClass))]
      public ClassReference ClassType()
      {
         return TObjectHelper.ClassType(this);
      }

      public static string ClassName(MetaTParaAttributes Self)
      {
         return TObjectHelper.ClassName(Self);
      }

      public static bool ClassNameIs(MetaTParaAttributes Self, [In] string Name)
      {
         return TObjectHelper.ClassNameIs(Self, Name);
      }

      [return: TAliasType(typeof(TClass))]
      public static ClassReference ClassParent(MetaTParaAttributes Self)
      {
         return TObjectHelper.ClassParent(Self);
      }

      public static Type ClassInfo(MetaTParaAttributes Self)
      {
         return TObjectHelper.ClassInfo(Self);
      }

      public static bool InheritsFrom(MetaTParaAttributes Self, ClassReference AClass)
      {
         return TObjectHelper.InheritsFrom(Self, AClass);
      }

      public static System.Reflection.MemberInfo MethodAddress(MetaTParaAttributes Self, [In] string AName)
      {
         return TObjectHelper.MethodAddress(Self, AName);
      }

      public static string MethodName(MetaTParaAttributes Self, System.Reflection.MemberInfo ACode)
      {
         return TObjectHelper.MethodName(Self, ACode);
      }

      public object FieldAddress([In] string AName)
      {
         return TObjectHelper.FieldAddress(this, AName);
      }

      public void Dispatch(ref object Message)
      {
         TObjectHelper.Dispatch(this, ref Message);
      }

      /// <summary>
      /// Metaclass for TParaAttributes: ctf holds its shared instance, and CreateInstance builds a
      /// new object for a given owner.
      /// </summary>
      [System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
      public class MetaTParaAttributes : ClassReference
      {
         public static MetaTParaAttributes ctf;

         public MetaTParaAttributes() : base()
         {
            this.FInstanceTypeHandle = typeof(TParaAttributes).TypeHandle;
         }

         public virtual object CreateInstance(TCustomRichEdit AOwner)
         {
            return new TParaAttributes(AOwner);
         }

         /// <summary>
         /// Creating ctf and then running TParaAttributes's class constructor means that
         /// constructor, and through it the one for Unit, has run once the metaclass is first used.
         /// </summary>
         static MetaTParaAttributes()
         {
            ctf = new TParaAttributes.MetaTParaAttributes();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TParaAttributes).TypeHandle);
         }
      }

      /// <summary>
      /// Runs the class constructor of Unit before this type is first used.
      /// </summary>
      static TParaAttributes()
      {
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
      }
   }
}
