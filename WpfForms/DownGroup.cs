using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WpfForms
{
    /// <summary>
    /// One item row of a DownMenu group: a clickable panel holding its title.
    /// </summary>
    public class DownItem : Border
    {
        // 可点击面板: transparent rather than empty, so the whole row takes the click
        public StackPanel StackA { get; } = new StackPanel { Background = Brushes.Transparent };
        public TextBlock TextBlockA { get; } = new TextBlock();

        public DownItem(DownMenu.Group group, DownMenu.Item item)
        {
            StackA.Children.Add(TextBlockA);
            Child = StackA;
        }

        // 选中
        public void IsSelect(bool isSelect)
        {
            Background = isSelect ? DownMenu.Item_Select_Back : DownMenu.Item_Back;
        }
    }

    /// <summary>
    /// The header row of a DownMenu group. IsOpenChanged tells the menu to show or collapse the
    /// group's items; the header takes the open or closed background.
    /// </summary>
    public class DownGroup : DownItem
    {
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(
            "IsOpen", typeof(bool), typeof(DownGroup), new PropertyMetadata(false, (o, e) => ((DownGroup)o).OnIsOpenChanged(e))
        );
        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }
        public event DependencyPropertyChangedEventHandler IsOpenChanged;

        public DownGroup(DownMenu.Group group) : base(group, null) { }

        private void OnIsOpenChanged(DependencyPropertyChangedEventArgs e)
        {
            Background = IsOpen ? DownMenu.Group_Open_Back : DownMenu.Group_Back;
            IsOpenChanged?.Invoke(this, e);
        }
    }
}
