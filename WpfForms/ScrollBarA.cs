/*
 * A ScrollBar subclass that changes only its default style key, so WPF looks up a style keyed to
 * ScrollBarA.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace WpfForms
{
    public class ScrollBarA : ScrollBar
    {
        static ScrollBarA()
        {
            // Without this override the control would keep using the stock ScrollBar style and
            // template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ScrollBarA),
                                                     new FrameworkPropertyMetadata(typeof(ScrollBarA)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }
    }
}
