using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using System.Windows.Threading;
using Window = System.Windows.Window;
using System.Windows.Interop;

namespace WpfForms
{
    /// <summary>
    /// RcmenuWin.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RcmenuWin : Window
    {
        public Grid Win { get { return win; } }
        /// <summary>
        /// The setter empties the grid and then adds each element; an element still inside another
        /// panel makes Add throw.
        /// </summary>
        public new UIElementCollection Children { get { return win.Children; } set { win.Children.Clear(); foreach (UIElement e in value) { win.Children.Add(e); } } }
        public RcmenuWin()
        {
            InitializeComponent();
            this.IsVisibleChanged += delegate
            {
                if(Visibility== Visibility.Visible)
                {
                    // Only when the window is being shown does its top-left corner move to the
                    // mouse pointer. The cursor is in screen pixels; Left and Top are in
                    // device-independent units, so the pixels are divided by the display scale.
                    Point p = System.Windows.Forms.Cursor.Position;
                    DpiScale dpi = VisualTreeHelper.GetDpi(this);
                    Left = p.X / dpi.DpiScaleX;
                    Top = p.Y / dpi.DpiScaleY;
                }
            };
        }
    }
}
