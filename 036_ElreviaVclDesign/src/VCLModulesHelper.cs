namespace Elrevia.Vcl.Design
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi.Units;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using Elrevia.Vcl.Design;
    using Elrevia.Vcl.Design.Units;

    /// <remarks>
    /// TIDEFrameModule provides a design surface that is a TFrame
    /// this module handles new frames added to a project
    /// </remarks>
    [TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public class TIDEFrameModule : TFrameModule
    {
        /// <remarks>
        /// TIDEFrameModule provides a design surface that is a TFrame
        /// this module handles new frames added to a project
        /// </remarks>
        /// <param name="ARoot">
        /// the component for the underlying design surface.
        /// </param>
        /// <param name="ADesigner">
        /// the Designer for the module.
        /// </param>
        public TIDEFrameModule(Component ARoot, [In] IDesigner ADesigner) : base(ARoot, ADesigner)
        {
        }
    }

    /// <remarks>
    /// TControlSprig implements behaviors for components of type TControl.
    /// </remarks>
    [TUnitName("Elrevia.Vcl.Design.VCLSprigs")]
    public class TControlSprig : TComponentSprig
    {
        /// <remarks>
        /// TControlSprig implements behaviors for components of type TControl.
        /// </remarks>
        /// <param name="AItem">is the subject of this node. The type of AItem is TControl.
        /// </param>
        public TControlSprig(MarshalByRefObject AItem) : base(AItem)
        {
            ImageIndex = 6;
        }

        /// <summary>
        /// Check if the dragged node can be dropped on this node
        /// </summary>
        /// <param name="AParent">
        /// AParent is the node that the item is being dropped on
        /// </param>
        /// <remarks>
        /// The parent must be a control node whose control accepts controls
        /// </remarks>
        public override bool DragOverTo(TSprig AParent)
        {
            // A control may go only under a control node or a windowed root. The parent's item,
            // read as a TControl, must also have csAcceptsControls.
            return (AParent is TControlSprig || AParent is TWinControlRootSprig) && ((AParent.Item as TControl).ControlStyle & TControlStyle.csAcceptsControls) != 0;
        }

        /// <summary>
        /// Check if the dragged node can be dropped on this node.
        /// </summary>
        /// <param name="AParent">
        /// AParent is the node that the item is being dropped on
        /// </param>
        /// <remarks>
        /// The parent must be a control node whose control accepts controls
        /// </remarks>
        public override bool DragDropTo(TSprig AParent)
        {
            // This is the same test as DragOverTo, so a target shown as valid while dragging also
            // accepts the drop.
            return (AParent is TControlSprig || AParent is TWinControlRootSprig) && ((AParent.Item as TControl).ControlStyle & TControlStyle.csAcceptsControls) != 0;
        }

        /// <summary>
        /// TControlSprig provides the default behavior to represent a TControl.
        /// </summary>
        /// <param name="AItem">is the subject of this node. The type of AItem is TControl</param>
        /// <param name="AOwner">AOwner is the owner of this node.</param>
        public TControlSprig(MarshalByRefObject AItem, TSprig AOwner) : base(AItem, AOwner)
        {
        }

        /// <summary>
        /// TControlSprig provides the default behavior to represent a TControl.
        /// </summary>
        public TControlSprig()
        {
        }
    }

    /// <remarks>
    /// TWinControlRootSprig is for use on the form.
    /// Form components are dropped on windowed controls only.
    /// </remarks>
    [TUnitName("Elrevia.Vcl.Design.VCLSprigs")]
    public class TWinControlRootSprig : TRootSprig
    {
        /// <remarks>
        /// TWinControlRootSprig is for use on the form.
        /// Form components are dropped on windowed controls only.
        /// </remarks>
        /// <param name="AItem">is the subject of this node. The type of AItem is TWinControl.
        /// </param>
        public TWinControlRootSprig(MarshalByRefObject AItem) : base(AItem)
        {
            ImageIndex = TreeIntf.CUIControlImageIndex[((Item as TControl).ControlStyle & TControlStyle.csAcceptsControls) != 0 ? 1 : 0];
        }

        /// <summary>
        /// TWinControlRootSprig is for use on the form.
        /// Form components are dropped on windowed controls only.
        /// </summary>
        public override bool DragOver(TSprig AItem)
        {
            // Only nodes owned by this root can be dragged onto it.
            return Equals(AItem.Owner(), this) && VCLSprigs.WinControlDragOver(this, AItem);
        }

        /// <summary>
        /// TWinControlRootSprig is for use on the form.
        /// Form components are dropped on windowed controls only.
        /// </summary>
        public override bool DragDrop(TSprig AItem)
        {
            // There are two routes. A control node owned by this root goes through
            // WinControlDragDrop; otherwise any component node is passed to the base root.
            // TControlSprig derives from TComponentSprig, so a control refused by the first route
            // can still reach base.DragDrop.
            return (Equals(AItem.Owner(), this) && AItem is TControlSprig && VCLSprigs.WinControlDragDrop(this, AItem)) || (AItem is TComponentSprig && base.DragDrop(AItem));
        }

        /// <summary>
        /// TWinControlRootSprig is for use on the form.
        /// Form components are dropped on windowed controls only.
        /// </summary>
        public override bool PaletteOver(TSprig.SprigClassRef ASprigClass, [TAliasType(typeof(ClassReference))] ClassReference AClass)
        {
            // A palette class is accepted if the windowed check passes or if its sprig class is
            // any component sprig. Non-visual components can therefore always be dropped on the
            // form root.
            return VCLSprigs.WinControlPaletteOver(this, ASprigClass, AClass) || TInformant.InheritsFrom(ASprigClass, TComponentSprig.ComponentSprigClass.Instance);
        }

        public TWinControlRootSprig()
        {
        }
    }

    /// <remarks>
    /// TWinControlSprig provides behaviors that are specific to a TWinControl subject. These behaviors
    /// allow a windowed control to participate in the drag and drop tree.
    /// </remarks>
    [TUnitName("Elrevia.Vcl.Design.VCLSprigs")]
    public class TWinControlSprig : TControlSprig
    {
        /// <remarks>
        /// TWinControlSprig provides behaviors that are specific to a TWinControl subject. These behaviors
        /// allow a windowed control to participate in the drag and drop tree.
        /// </remarks>
        /// <param name="AItem">is the subject of this node. The type of AItem is TWinControl.
        /// </param>
        public TWinControlSprig(MarshalByRefObject AItem) : base(AItem)
        {
            // Controls that accept children use entry 1 of CUIControlImageIndex; all others use
            // entry 0.
            ImageIndex = TreeIntf.CUIControlImageIndex[((Item as TControl).ControlStyle & TControlStyle.csAcceptsControls) != 0 ? 1 : 0];
        }

        /// <summary>
        /// TWinControlSprig provides behaviors that are specific to a TWinControl subject. These behaviors
        /// allow a windowed control to participate in the drag and drop tree.
        /// </summary>
        public override bool DragOver(TSprig AItem)
        {
            // A node is movable here only when it has the same owner as this node. The owner test
            // runs first, so WinControlDragOver never sees nodes from another root.
            return Equals(AItem.Owner(), Owner()) && VCLSprigs.WinControlDragOver(this, AItem);
        }

        /// <summary>
        /// TWinControlSprig provides behaviors that are specific to a TWinControl subject. These behaviors
        /// allow a windowed control to participate in the drag and drop tree.
        /// </summary>
        public override bool DragDrop(TSprig AItem)
        {
            return Equals(AItem.Owner(), Owner()) && VCLSprigs.WinControlDragDrop(this, AItem);
        }

        /// <summary>
        /// TWinControlSprig provides behaviors that are specific to a TWinControl subject. These behaviors
        /// allow a windowed control to participate in the drag and drop tree.
        /// </summary>
        public override bool PaletteOver(TSprig.SprigClassRef ASprigClass, [TAliasType(typeof(ClassReference))] ClassReference AClass)
        {
            // Unlike the root, there is no fallback for component sprigs, so non-visual components
            // are not placed under a windowed control node.
            return VCLSprigs.WinControlPaletteOver(this, ASprigClass, AClass);
        }

        /// <summary>
        /// TWinControlSprig provides the default behaviors for a TWinControl subject.
        /// </summary>
        /// <param name="AItem">AItem is the subject of this node. The type of AItem is TWinControl</param>
        /// <param name="AOwner">AOwner is the owner of this node.</param>
        public TWinControlSprig(MarshalByRefObject AItem, TSprig AOwner) : base(AItem, AOwner)
        {
        }

        /// <summary>
        /// TWinControlSprig provides the default behaviors for a TWinControl subject.
        /// </summary>
        public TWinControlSprig()
        {
        }
    }

    /// <remarks>
    /// TFrameSprig provides behaviors that are specific to a TFrame that is inheritable
    /// </remarks>
    [TUnitName("Elrevia.Vcl.Design.VCLSprigs")]
    public class TFrameSprig : TWinControlSprig
    {
        public TFrameSprig(MarshalByRefObject AItem) : base(AItem)
        {
            // A frame always uses the container image, whatever its control style.
            ImageIndex = TreeIntf.CUIControlImageIndex[1];
        }

        /// <summary>
        /// Figures out what nodes belong as children in the current node.
        /// </summary>
        public override void FigureChildren()
        {
            base.FigureChildren();
            int I;
            Component Child;
            TSprig Sprig;
            // After the base children, every component owned by the frame that has no node
            // anywhere in the tree gets one. Components already shown are not added twice.
            for (I = 0; (I <= (TComponentHelper.get_ComponentCount((Item as TFrame)) - 1)); I++)
            {
                Child = TComponentHelper.get_Components((Item as TFrame), I);
                Sprig = Root.Find(Child, true);
                if (Sprig == null)
                {
                    TComponentSprig.ComponentSprigClass SprigClass = (TreeIntf.FindBestSprigClass(Elrevia.Delphi.TObjectHelper.ClassType(Child), TComponentSprig.ComponentSprigClass.Instance) as TComponentSprig.ComponentSprigClass);
                    // A child whose class has no matching sprig class is left out of the tree.
                    if (SprigClass != null)
                    {
                        Sprig = (SprigClass.CreateInstance(Child, this) as TComponentSprig);
                        Add(Sprig);
                    }
                }
            }
        }

        /// <summary>
        /// TFrameSprig provides the default behavior to represent an inheritable frame.
        /// </summary>
        /// <param name="AItem">is the subject of this node</param>
        /// <param name="AOwner">AOwner is the owner of this node.</param>
        public TFrameSprig(MarshalByRefObject AItem, TSprig AOwner) : base(AItem, AOwner)
        {
        }

        /// <summary>
        /// TFrameSprig provides the default behavior to represent an inheritable frame.
        /// </summary>
        public TFrameSprig()
        {
        }
    }

    /// <remarks>
    /// TCustomFormRootSprig represents a custom form as the root node
    /// </remarks>
    [TUnitName("Elrevia.Vcl.Design.VCLSprigs")]
    public class TCustomFormRootSprig : TWinControlRootSprig
    {
        /// <param name="AItem">is the subject of this node. The type of AItem is TCustomForm.</param>
        public TCustomFormRootSprig(MarshalByRefObject AItem) : base(AItem)
        {
            ImageIndex = 9;
        }

        public TCustomFormRootSprig()
        {
        }
    }

    /// <remarks>
    /// TDataModuleRootSprig provides behaviors which are specific to a TDataModule subject.
    /// </remarks>
    [TUnitName("Elrevia.Vcl.Design.VCLSprigs")]
    public class TDataModuleRootSprig : TRootSprig
    {
        /// <remarks>
        /// TDataModuleRootSprig provides behaviors which are specific to a TDataModule subject.
        /// </remarks>
        /// <param name="AItem">is the subject of this node. The type of AItem is TDataModule.
        /// </param>
        public TDataModuleRootSprig(MarshalByRefObject AItem) : base(AItem)
        {
            ImageIndex = 5;
        }

        /// <summary>
        /// TDataModuleRootSprig provides behaviors which are specific to a TDataModule subject.
        /// </summary>
        public override bool DragOver(TSprig AItem)
        {
            // A data module root accepts only component nodes it already owns, and never control
            // nodes.
            return Equals(AItem.Owner(), this) && !(AItem is TControlSprig) && AItem is TComponentSprig;
        }

        /// <summary>
        /// TDataModuleRootSprig provides behaviors which are specific to a TDataModule subject.
        /// </summary>
        public override bool PaletteOver(TSprig.SprigClassRef ASprigClass, [TAliasType(typeof(ClassReference))] ClassReference AClass)
        {
            // Palette drops follow the same rule by sprig class: component sprigs yes, control
            // sprigs no.
            return (!TInformant.InheritsFrom(ASprigClass, TControlSprig.ControlSprigFactory.Instance)) && TInformant.InheritsFrom(ASprigClass, TComponentSprig.ComponentSprigClass.Instance);
        }

        /// <summary>
        /// TDataModuleRootSprig provides behaviors which are specific to a TDataModule subject.
        /// </summary>
        public override bool AcceptsClass([TAliasType(typeof(ClassReference))] ClassReference AClass)
        {
            // Any TControl descendant is refused before the base root is asked.
            return !Elrevia.Delphi.TObjectHelper.InheritsFrom(AClass, (ClassReference)TControl.ControlClass.Instance) && base.AcceptsClass(AClass);
        }

        public TDataModuleRootSprig()
        {
        }
    }
}
