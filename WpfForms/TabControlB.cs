/*
 * A second TabControl subclass with its own default style key, letting a theme give it a look
 * separate from TabControlA.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace WpfForms
{
    public class TabControlB : TabControl
    {
        static TabControlB()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabControlB),
                                                     new FrameworkPropertyMetadata(typeof(TabControlB)));
        }
    }
}
