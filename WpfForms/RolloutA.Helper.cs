using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace WpfForms
{
    public partial class RolloutA
    {
        /// <summary>
        /// 颜色亮度
        /// </summary>
        public class ChangeColor
        {
            // 亮度变化: a positive amount lightens, a negative one darkens (1 = the whole range)
            public static Color Changing(Brush brush, double amount)
            {
                Color c = ((SolidColorBrush)brush).Color;
                return Color.FromArgb(c.A, Step(c.R, amount), Step(c.G, amount), Step(c.B, amount));
            }

            private static byte Step(byte value, double amount)
            {
                return (byte)Math.Max(0, Math.Min(255, Math.Round(value + amount * 255)));
            }
        }

        /// <summary>
        /// 面板初始化
        /// </summary>
        public class ItemSource
        {
            // 嵌套滚动: joins the panel's own scroll viewer to the outer one, when there is one
            public static void Init(RolloutA rollout, ScrollViewer scroll, bool isDisScrollItemPanel)
            {
                if (scroll == null) return;
                var itemPanel = rollout.Template.FindName("ItemPanel", rollout) as ScrollViewer;
                new ScrollClass().AddScrollParentPanel(itemPanel, scroll, isDisScrollItemPanel);
            }
        }
    }
}
