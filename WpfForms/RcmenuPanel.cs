/*
 * Wraps an inner panel so that its items can be read and replaced through Children.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace WpfForms
{
    /// <summary>
    /// RcmenuPanel.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RcmenuPanel : UserControl
    {
        public RcmenuPanel Parent;
        public RcmenuPanel Panel;
        public bool IsEnter;
        public int Index;

        /// <summary>
        /// Setting this clears the inner panel and then adds the given elements in order.
        /// </summary>
        public new UIElementCollection Children { get { return panel.Children; } set { panel.Children.Clear(); foreach (UIElement e in value) { panel.Children.Add(e); } } }
        public RcmenuPanel()
        {
            InitializeComponent();
        }
    }
}
