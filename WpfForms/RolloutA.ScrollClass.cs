/*
 * Chains a nested ScrollViewer to an outer one so that scrolling inside the item panel also moves
 * the parent. AddScrollParentPanel stores both panels and the step sizes in public fields. Unless
 * item scrolling is disabled, it subscribes ItemsScrollChanged and ItemsMouseWheel to the item
 * panel, and these handlers read parentPanel and parentSrollValue on every event.
 */
using ManagedServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WpfForms
{
    public partial class RolloutA
    {
        /// <summary>
        /// 滑轮辅助类
        /// </summary>
        public class ScrollClass
        {
            #region 变量

            // 禁止面板滑动
            public bool isDisScrollItemPanel;

            // 子项滑动值
            public int itemsSrollValue;

            // 上层滑动值
            public int parentSrollValue;

            // 子项面板
            public ScrollViewer itemPanel;

            // 上层面板
            public ScrollViewer parentPanel;

            #endregion

            /// <summary>
            /// 处理子项面板滚动事件
            /// </summary>
            public void ItemsScrollChanged(object sender, ScrollChangedEventArgs e)
            {
                // Mirrors each vertical change of the item panel onto the parent: a child move of
                // 30 units moves the parent 30 units.
                parentPanel.ScrollToVerticalOffset(parentPanel.VerticalOffset + e.VerticalChange);
            }

            /// <summary>
            /// 处理子项面板滚轮滚动事件
            /// </summary>
            public void ItemsMouseWheel(object sender, MouseWheelEventArgs e)
            {
                if (parentPanel.IsMouseOver)
                    parentPanel.ScrollToVerticalOffset(parentPanel.ScrollableHeight - (parentPanel.ScrollableHeight - (parentPanel.VerticalOffset - (e.Delta / 120F) * parentSrollValue)));
                // Leaves the event unhandled so the item ScrollViewer still processes the same
                // wheel notch.
                e.Handled = false;
            }

            /// <summary>
            /// 嵌套滚动块
            /// </summary>
            /// <param name="itemPanel">子滚动块</param>
            /// <param name="parentPanel">父滚动块</param>
            /// <param name="isDisScrollItemPanel">是否禁用子项滑动</param>
            /// <param name="itemsSrollValue">子项每次滚动多少值</param>
            /// <param name="parentSrollValue">上层每次滚动多少值</param>
            public void AddScrollParentPanel(FrameworkElement itemPanel, ScrollViewer parentPanel, bool isDisScrollItemPanel = false, int itemsSrollValue = 40, int parentSrollValue = 40)
            {
                // The cast throws if itemPanel is not a ScrollViewer, and each call subscribes the
                // handlers again, so repeating it doubles their effect.
                this.itemPanel = (ScrollViewer)itemPanel;
                this.parentPanel = parentPanel;
                this.isDisScrollItemPanel = isDisScrollItemPanel;
                this.itemsSrollValue = itemsSrollValue;
                this.parentSrollValue = parentSrollValue;

                // 子控件滑动事件
                if (!isDisScrollItemPanel)
                {
                    this.itemPanel.ScrollChanged += ItemsScrollChanged;
                    itemPanel.PreviewMouseWheel += ItemsMouseWheel;
                }
            }

        }
    }
}
