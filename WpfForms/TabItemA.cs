/*
 * A TabItem subclass that points WPF at a TabItemA-keyed default style; template application is
 * passed straight to the base class.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace WpfForms
{
    public class TabItemA : TabItem
    {
        static TabItemA()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabItemA),
                                                     new FrameworkPropertyMetadata(typeof(TabItemA)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }
    }
}
