/*
 * A TabControl subclass that registers its own default style key, so a theme can style it apart
 * from stock tab controls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace WpfForms
{
    public class TabControlA : TabControl
    {
        static TabControlA()
        {
            // A static constructor runs once per type, before the first instance is created.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabControlA),
                                                     new FrameworkPropertyMetadata(typeof(TabControlA)));
        }

        public TabControlA() { }
    }
}
