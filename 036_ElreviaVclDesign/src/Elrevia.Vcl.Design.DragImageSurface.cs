/*
 * Defines the class-reference object for DragImageView, a TCustomControl descendant that is
 * created around an existing DragImage2. The factory links itself under the custom-control class
 * reference and keeps a single shared instance.
 */
namespace Elrevia.Vcl.Design
{
    #region DragImageView class
    internal partial class DragImageView : TCustomControl
    {
        #region DragImageView::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class DragImageViewFactory : TCustomControl.CustomControlClass
        {
            public DragImageViewFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.DragImageView).TypeHandle;
                FClassParent = TCustomControl.CustomControlClass.Instance;
            }
            
            static DragImageViewFactory()
            {
                Instance = new Elrevia.Vcl.Design.DragImageView.DragImageViewFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DragImageView).TypeHandle);
            }
            
            public virtual object CreateInstance(Elrevia.Vcl.Design.DragImage2 ADragImage)
            {
                object __result0 = default(object);
                // The drag image is handed to the new view's constructor, and the factory keeps no
                // reference to either object afterwards.
                __result0 = new Elrevia.Vcl.Design.DragImageView(ADragImage);
                return __result0;
            }
        } //class DragImageViewFactory
        #endregion DragImageView::Create meta-class
    }
    #endregion DragImageView class
} //namespace Elrevia.Vcl.Design
