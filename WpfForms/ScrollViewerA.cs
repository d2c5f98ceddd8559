/*
 * A ScrollViewer that does not scroll on the mouse wheel and exposes its content panel's children;
 * reading Children throws unless Content is a Panel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WpfForms
{
    public class ScrollViewerA : ScrollViewer
    {
        public double Delta { get; set; }

        // 所含面板的子项
        public UIElementCollection Children => ((Panel)Content).Children;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        /// <summary>
        /// The base handler is never called, so turning the wheel does not scroll this viewer.
        /// </summary>
        protected override void OnMouseWheel(MouseWheelEventArgs e) { }
    }
}
