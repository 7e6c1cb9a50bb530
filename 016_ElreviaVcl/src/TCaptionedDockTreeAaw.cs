/*
 * Provides class-level services for captioned dock trees: factory methods that build a
 * TCaptionedDockTree for a dock site, a query that derives a form's caption, icon, focus state and
 * caption colors, and access to the caption drawer's metaclass. The static constructor puts one
 * instance in beh and runs the tree type's static initializer, and each instance sets FClassParent
 * to ape.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.CaptionedDockTree")]
    public partial class TCaptionedDockTree : TDockTree
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaTCaptionedDockTree : ll
        {
            public MetaTCaptionedDockTree() { FInstanceTypeHandle = typeof(TCaptionedDockTree).TypeHandle; FClassParent = ape; }
            static MetaTCaptionedDockTree() { beh = new MetaTCaptionedDockTree(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCaptionedDockTree).TypeHandle); }
            /// <summary>
            /// Because this overrides the inherited factory, a call made through a base-typed
            /// reference to this metaclass still produces a TCaptionedDockTree.
            /// </summary>
            public override object __n44d8890f883820620ec58307(TWinControl DockSite)
            {
                object ReturnValue = new TCaptionedDockTree(DockSite);
                return ReturnValue;
            }

            public virtual object __n44d8890f883820620ec58307(TWinControl DockSite, TDockCaptionOrientation ADockCaptionOrientation)
            {
                object ReturnValue = new TCaptionedDockTree(DockSite, ADockCaptionOrientation);
                return ReturnValue;
            }

            /// <summary>
            /// Only a TCustomForm contributes a caption and a focus state, and only a TForm also
            /// contributes an icon. Any other control, including null, gets an empty caption, no
            /// icon and the unfocused colors.
            /// </summary>
            public virtual TParentFormState GetParentFormState([System.Runtime.InteropServices.In] TControl Control)
            {
                TParentFormState ReturnValue = new TParentFormState();
                if ((Control is TCustomForm))
                {
                    ReturnValue.Caption = ((TCustomForm)(Control)).Caption;
                    // Focused is true only when some control is active, has focus and lies inside
                    // this form. The null check comes first so the short-circuit stops before
                    // ActiveControl is dereferenced. The TWinControl cast works because every
                    // TCustomForm is a windowed control.
                    ReturnValue.Focused = (Forms.Screen.ActiveControl != null) && (Forms.Screen.ActiveControl.Focused() && ((TWinControl)(Control)).ContainsControl(Forms.Screen.ActiveControl));
                    if ((Control is TForm))
                    {
                        ReturnValue.Icon = ((TForm)(Control)).Icon;
                    }
                    else
                    {
                        ReturnValue.Icon = null;
                    }

                }
                else
                {
                    ReturnValue.Caption = "";
                    ReturnValue.Focused = false;
                    ReturnValue.Icon = null;
                }

                // Focus chooses the gradient: focused captions run from clActiveBorder to its
                // highlight at 22, and unfocused ones run between clBtnFace highlighted at 5 and
                // at 15. The font is clBtnText either way.
                if (ReturnValue.Focused)
                {
                    ReturnValue.StartColor = TColor.clActiveBorder;
                    ReturnValue.EndColor = GraphUtil.GetHighLightColor(TColor.clActiveBorder, 22);
                    ReturnValue.FontColor = TColor.clBtnText;
                }
                else
                {
                    ReturnValue.StartColor = GraphUtil.GetHighLightColor(TColor.clBtnFace, 5);
                    ReturnValue.EndColor = GraphUtil.GetHighLightColor(TColor.clBtnFace, 15);
                    ReturnValue.FontColor = TColor.clBtnText;
                }

                return ReturnValue;
            }

            public virtual TDockCaptionDrawer.MetaTDockCaptionDrawer GetDockCaptionDrawer()
            {
                // Returns the metaclass held in bei, so callers can create a drawer for a given
                // orientation without naming the drawer type.
                TDockCaptionDrawer.MetaTDockCaptionDrawer ReturnValue = TDockCaptionDrawer.MetaTDockCaptionDrawer.bei;
                return ReturnValue;
            }
        }
    }
}
