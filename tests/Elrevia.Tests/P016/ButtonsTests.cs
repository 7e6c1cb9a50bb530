using System;
using System.Reflection;
using Elrevia.Vcl.Themes;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// The Buttons unit's rules that run without a canvas: the glyph list's slots (internal to the
    /// unit), a bit button's kind, and the themed part and state a speed button or glyph is drawn
    /// with.
    /// </summary>
    public class ButtonsTests
    {
        static readonly Type GlyphList = typeof(Elrevia.Vcl.Buttons.TSpeedButton).Assembly.GetType("Elrevia.Vcl.Buttons.TGlyphList");

        static object Get(object O, string Name)
        {
            return O.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(O);
        }

        static object Call(object O, string Name, params object[] Args)
        {
            try { return GlyphList.GetMethod(Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(O, Args); }
            catch (TargetInvocationException E) { throw E.InnerException; }
        }

        [Fact]
        public void AGlyphListReusesTheLowestFreedSlotAndCountsOnlyTheSlotsInUse()
        {
            object List = Activator.CreateInstance(GlyphList, 16, 16, Elrevia.Vcl.ImgList.TImageType.itImage);
            Elrevia.Vcl.Classes.TBits Used = (Elrevia.Vcl.Classes.TBits)Get(List, "FUsed");
            Used.Size = 4;                                               // four glyphs added
            for (int I = 0; I < 4; I++)
                Used[I] = true;
            GlyphList.GetField("FCount", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(List, 4);

            Call(List, "Delete", 2);
            Call(List, "Delete", 1);
            Call(List, "Delete", 1);                                     // a second delete of a free slot counts nothing
            Assert.Equal(2, (int)Get(List, "FCount"));
            Assert.Equal(1, (int)Call(List, "AllocateIndex"));           // the lowest free slot, no new image
            Assert.Equal(2, (int)Call(List, "AllocateIndex"));
            Assert.Equal(4, Used.Size);
        }

        [Fact]
        public void OneSpeedButtonOfAGroupIsDownAndOnlyAllowAllUpReleasesIt()
        {
            Elrevia.Vcl.Controls.TWinControl Bar = new Elrevia.Vcl.Controls.TWinControl(null);
            Elrevia.Vcl.Buttons.TSpeedButton A = new Elrevia.Vcl.Buttons.TSpeedButton(null) { GroupIndex = 1 }, B = new Elrevia.Vcl.Buttons.TSpeedButton(null) { GroupIndex = 1 },
                Other = new Elrevia.Vcl.Buttons.TSpeedButton(null) { GroupIndex = 2 }, Loose = new Elrevia.Vcl.Buttons.TSpeedButton(null);
            foreach (var S in new[] { A, B, Other, Loose }) S.Parent = Bar;
            A.Down = true; Other.Down = true; Loose.Down = true;
            B.Down = true;                                               // A goes up; the other group keeps its button
            Assert.Equal(new[] { false, true, true, false }, new[] { A.Down, B.Down, Other.Down, Loose.Down });
            B.Down = false;                                              // the down one stays without AllowAllUp
            Assert.True(B.Down);
            A.AllowAllUp = true;                                         // told to the whole group
            Assert.True(B.AllowAllUp);
            B.Down = false;
            Assert.False(B.Down);
        }

        [Fact]
        public void ABitButtonKindSetsDefaultCancelModalResultAndATwoImageGlyphUntilOneOfThemChanges()
        {
            // the kind's glyph is read from Elrevia.Vcl.Buttons.resources (a blank placeholder)
            Elrevia.Vcl.Buttons.TBitBtn Ok = new Elrevia.Vcl.Buttons.TBitBtn(null) { Kind = Elrevia.Vcl.Buttons.TBitBtnKind.bkOK };
            Assert.Equal(new object[] { true, false, Elrevia.Vcl.Controls.TModalResult.mrOk, (Elrevia.Vcl.Buttons.TNumGlyphs)2 },
                new object[] { Ok.Default, Ok.Cancel, Ok.ModalResult, Ok.get_NumGlyphs() });
            Assert.Equal(Elrevia.Vcl.Buttons.TBitBtnKind.bkOK, Ok.Kind);
            Ok.ModalResult = Elrevia.Vcl.Controls.TModalResult.mrNone;
            Assert.Equal(Elrevia.Vcl.Buttons.TBitBtnKind.bkCustom, Ok.Kind);
            Ok.ModalResult = Elrevia.Vcl.Controls.TModalResult.mrOk;      // for good: the kind is not found again
            Assert.Equal(Elrevia.Vcl.Buttons.TBitBtnKind.bkCustom, Ok.Kind);

            Elrevia.Vcl.Buttons.TBitBtn No = new Elrevia.Vcl.Buttons.TBitBtn(null) { Kind = Elrevia.Vcl.Buttons.TBitBtnKind.bkNo };
            No.Kind = Elrevia.Vcl.Buttons.TBitBtnKind.bkCustom;             // keeps what the kind set
            Assert.Equal(new object[] { false, true, Elrevia.Vcl.Controls.TModalResult.mrNo },
                new object[] { No.Default, No.Cancel, No.ModalResult });
        }

        [Fact]
        public void AThemedButtonOrToolBarButtonIsDrawnWithThePartAndStateOfItsGroup()
        {
            TThemeServices Services = new TThemeServices();
            TThemedElementDetails D = Services.GetElementDetails(TThemedButton.tbPushButtonPressed);
            Assert.Equal(new[] { 1, 3 }, new[] { D.Part, D.State });
            D = Services.GetElementDetails(TThemedButton.tbCheckBoxMixedHot);
            Assert.Equal(new[] { 3, 10 }, new[] { D.Part, D.State });
            D = Services.GetElementDetails(TThemedToolBar.ttbButtonHot);  // a flat speed button under the mouse
            Assert.Equal(new[] { 1, 2 }, new[] { D.Part, D.State });
            D = Services.GetElementDetails(TThemedToolBar.ttbSplitButtonDisabled);
            Assert.Equal(new[] { 3, 4 }, new[] { D.Part, D.State });
            Assert.Equal(TThemedElement.teToolBar, D.Element);
        }
    }
}
