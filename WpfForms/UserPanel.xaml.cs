/*
 * Exposes the panel's named Label and button elements as public read-only properties that return
 * the fields the XAML compiler generates, which are filled when the constructor runs
 * InitializeComponent.
 */
using System.Windows.Controls;
using System.Windows;

namespace WpfForms
{
    /// <summary>
    /// UserPanel.xaml 的交互逻辑
    /// </summary>
    public partial class UserPanel : UserControl
    {
        public UserPanel()
        {
            InitializeComponent();
        }

        public ButtonA Copy => copy;
        public ButtonD Close => close;
        public Label Uid => uid;
        public Label Phone => phone;
        public Label EndTime => endTime;
        public Label EndDay => endDay;
        public ButtonA Recharge => recharge;
        public ButtonA UnLogin => unLogin;

        public Label Freeday => freeday;

        public ButtonA Freeuse => freeuse;
    }
}
