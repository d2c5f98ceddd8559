using System.Windows;
using System.Windows.Controls;

namespace WpfForms
{
    /// <summary>
    /// One clickable label of a FilterBar. It takes the bar's current sizes when it is made; the
    /// bar's Changed* methods change it later. A size of 0 (not set) keeps the label's own.
    /// </summary>
    public class LabelA : Label
    {
        public LabelA(FilterBar bar, string text)
        {
            Content = text;
            Foreground = FilterBar.Title_Fore;
            MinWidth = bar.SubWidth;
            Margin = new Thickness(0, bar.Offset, 0, bar.Offset);
            if (bar.FontSizeA > 0) FontSize = bar.FontSizeA;
            if (bar.SubHeight > 0) Height = bar.SubHeight;
        }
    }
}
