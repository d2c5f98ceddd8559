/*
 * Builds a two-level accordion menu. AddGroup appends a clickable header, a stack for that group's
 * items and a separator border to the menu stack. Group.AddItem appends an item row and its border
 * to the group's stack. Clicking a header toggles that group and closes every other group;
 * clicking an item deselects the group's items, selects that one and then runs its callback. The
 * add methods raise the panel height when a computed minimum exceeds it, while the remove methods
 * subtract a fixed amount and take out the children that were added together.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WpfForms
{
    /// <summary>
    /// DownMenu.xaml 的交互逻辑
    /// </summary>
    public partial class DownMenu : UserControl
    {
        /// <summary>
        /// One menu entry. AddItem fills in title, stackA (the group stack holding the row) and
        /// item (the row control).
        /// </summary>
        public class Item
        {
            public string title;
            public StackPanel stackA;
            public DownGroup group;
            public StackPanel stackB;
            public DownItem item;

            private bool isSelect = false;
            /// <summary>
            /// The setter forwards the new value to the row control, so item must be assigned
            /// before this property is set.
            /// </summary>
            public bool IsSelect
            {
                get => isSelect;

                set
                {
                    isSelect = value;
                    item.IsSelect( isSelect );
                }
            }
        }

        /// <summary>
        /// One header plus its items. stackA is the menu stack holding the header, stackB is the
        /// stack AddItem fills, and downMenu is the owner whose panel height AddItem adjusts.
        /// </summary>
        public class Group
        {
            public string title;
            public StackPanel stackA;
            public DownGroup group;
            public StackPanel stackB;
            // 所属菜单: the menu whose panel this group's items resize
            public DownMenu downMenu;
            /// <summary>
            /// Items are kept in the order they were added; RemoveItem removes only the first one
            /// with a matching title.
            /// </summary>
            private List<Item> itemList = new List<Item>();

            /// <summary>
            /// 添加一个条目
            /// </summary>
            /// <param name="itemName">项目名称</param>
            public Item AddItem(string itemName, Action action = null)
            {

                // stackB holds two children per item, a row and its border. With one item already
                // added, m = (2 + 2) * 20 - 6 = 74. The panel is raised to that value if it is
                // shorter and is never shrunk here.
                var m = (this.stackB.Children.Count + 2) * DownMenu.Menu_Item_Height - 6;
                if (m > this.downMenu.panel.Height)
                {
                    this.downMenu.panel.Height = m;
                }
                var item = new Item()
                {
                    title = itemName,
                    stackA = this.stackB,
                };
                // The row control is given both the owning group and this entry.
                item.item = new DownItem(this, item);

                item.item.Height = DownMenu.Menu_Item_Height;
                item.item.StackA.Height = DownMenu.Menu_Item_Height;

                item.item.StackA.Cursor = Cursors.Hand;
                item.item.StackA.ClipToBounds = true;
                item.item.TextBlockA.Foreground = DownMenu.Item_Fore;
                item.item.Background = DownMenu.Item_Back;

                // Indents the item text by 10 + 20 = 30, which puts it further right than the
                // header text at 15.
                item.item.TextBlockA.Margin = new Thickness(10 + DownMenu.Menu_Group_Height, 0, 0, 0);
                item.item.TextBlockA.Height = DownMenu.Menu_Item_Height;
                item.item.TextBlockA.Text = itemName;

                // The row must come immediately before its border, because RemoveItem deletes two
                // children starting at the row.
                item.stackA.Children.Add(item.item);

                // A 21-pixel, top-aligned border that draws a one-pixel top line in nearly
                // transparent white (alpha 16).
                var outBorder = new BorderA()
                {
                    BorderThickness = new Thickness(0, 1, 0, 0),
                    BorderBrush = new SolidColorBrush(Color.FromArgb(16, 255, 255, 255)),
                    Height = DownMenu.Menu_Item_Height + 1,
                    VerticalAlignment = VerticalAlignment.Top
                };

                item.stackA.Children.Add(outBorder);

                // Selection is exclusive only within this group; items in other groups keep their
                // state. The callback runs on every click, including a click on an item that is
                // already selected.
                item.item.StackA.MouseDown += (object sender, MouseButtonEventArgs e) =>
                {
                    foreach (var down in this.itemList)
                    {
                        down.IsSelect = false;
                    }
                    item.IsSelect = true;

                    action?.Invoke();
                };
                this.itemList.Add(item);
                return item;
            }
            /// <summary>
            /// 移除条目
            /// </summary>
            public void RemoveItem(string itemName)
            {

                // Iterating over a copy lets the list be modified inside the loop. If no title
                // matches, nothing changes.
                foreach (var item in this.itemList.ToArray())
                {
                    if (item.title == itemName)
                    {
                        this.itemList.Remove(item);
                        // Takes the item and the border added after it out of the group's stack.
                        item.stackA.Children.RemoveRange(item.stackA.Children.IndexOf(item.item), 2);
                        // Always subtracts 21, whether or not AddItem actually raised the panel
                        // for this item.
                        this.downMenu.panel.Height -= DownMenu.Menu_Item_Height + 1;
                        break;
                    }
                }
            }

            private bool isOpen = false;
            /// <summary>
            /// The value is mirrored to the header control, whose IsOpenChanged handler shows or
            /// collapses stackB.
            /// </summary>
            public bool IsOpen
            {
                get => isOpen;

                set
                {
                    isOpen = value;
                    if (value == true)
                        this.group.IsOpen = true;
                    else
                        this.group.IsOpen = false;
                }
            }
        }

        /// <summary>
        /// Groups are kept in the order they were added, and the header click handler walks this
        /// list to close the others.
        /// </summary>
        private List<Group> groupList = new List<Group>();

        //>> 前景色
        public static Brush Group_Fore = new SolidColorBrush(Colors.White);
        public static Brush Item_Fore = new SolidColorBrush(Color.FromRgb(200, 200, 200));

        //>> 背景色
        public static Brush Group_Back = new SolidColorBrush(Color.FromRgb(25, 25, 25));
        public static Brush Item_Back = new SolidColorBrush(Color.FromRgb(25, 25, 25));
        public static Brush Group_Open_Back = new SolidColorBrush(Color.FromRgb(40, 40, 40));
        public static Brush Item_Select_Back = new SolidColorBrush(Color.FromRgb(40, 40, 40));

        /// <summary>
        /// Holds the most recently constructed menu.
        /// </summary>
        public static DownMenu This;

        public DownMenu()
        {

            InitializeComponent();

            // Each new instance overwrites this static field.
            This = this;
            

        }

        /// <summary>
        /// If btn is under the pointer, raises a synthetic left-button mouse event with the given
        /// routed event and btn as its source. Returns true when btn is null or the event was
        /// raised, and false otherwise.
        /// </summary>
        public static bool ClickButton(UIElement btn, RoutedEvent Event)
        {
            if (btn == null)
                return true;
            if (btn.IsMouseOver)
            {
                btn.RaiseEvent(new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left)
                {
                    RoutedEvent = Event,
                    Source = btn
                });
                return true;
            }
            return false;
        }
        public static double Menu_Group_Height => 20;
        public static double Menu_Item_Height => 20;

        /// <summary>
        /// Reads and writes the panel's width directly.
        /// </summary>
        public double Menu_Width { get => panel.Width; set => panel.Width = value; }

        public UIElementCollection Children => Scroller.Children;

        public Grid Panel => panel;

        public Group AddGroup(string groupName, Action action = null)
        {

            // The menu stack gains three children per group. With one group present, m = (3 + 2) *
            // 20 + 24 = 124.
            var m = (this.menu.Children.Count + 2) * Menu_Group_Height + 24;
            
            if (m > this.panel.Height)
            {
                this.panel.Height = m;
            }
            var group = new Group()
            {
                title = groupName,
                stackA = this.menu,
                downMenu = this
            };
            group.group = new DownGroup(group);

            group.group.Height = Menu_Group_Height;


            group.group.StackA.Height = Menu_Group_Height;
            group.group.Background = Group_Back;
            group.group.Cursor = Cursors.Hand;
            group.group.TextBlockA.Margin = new Thickness(15, 0, 0, 0);
            group.group.TextBlockA.Height = Menu_Group_Height;
            group.group.TextBlockA.Foreground = Group_Fore;
            group.group.TextBlockA.Text = groupName;


            group.stackA.Children.Add(group.group);

            var outBorder = new BorderA()
            {
                Height = Menu_Group_Height + 1,
                VerticalAlignment = VerticalAlignment.Top,
                BorderBrush = new SolidColorBrush(Color.FromRgb(23, 23, 23)),
                BorderThickness = new Thickness(0, 1, 0, 0)
            };

            group.stackB = new StackPanel();
            group.stackB.VerticalAlignment = VerticalAlignment.Bottom;


            group.group.StackA.MouseDown += (object sender, MouseButtonEventArgs e) =>
            {
                // The group toggles first and then all other groups are closed, so clicking an
                // open header closes every group. The callback runs on every click.
                group.IsOpen = !group.IsOpen;
                foreach (var g in this.groupList)
                {
                    if (g != group) g.IsOpen = false;
                }
                action?.Invoke();
            };
                

            group.group.IsOpenChanged += (object sender, DependencyPropertyChangedEventArgs e) =>
            {
                if (group.group.IsOpen == true)
                {
                    group.stackB.Visibility = Visibility.Visible;
                    group.stackB.Orientation = Orientation.Vertical;
                }
                else
                {
                    // A closed stack is collapsed and also switched to horizontal orientation.
                    group.stackB.Orientation = Orientation.Horizontal;
                    group.stackB.Visibility = Visibility.Collapsed;
                }
            };

            // The header, stackB and border must stay contiguous and in this order, because
            // RemoveGroup deletes three children starting at the header.
            group.stackA.Children.Add(group.stackB);
            group.stackA.Children.Add(outBorder);
            this.groupList.Add(group);

            return group;
        }
        /// <summary>
        /// 移除分组
        /// </summary>
        public void RemoveGroup(string groupName)
        {
            foreach (var item in this.groupList.ToArray())
            {
                if (item.title == groupName)
                {
                    this.groupList.Remove(item);
                    // Takes the header, its item stack and its border out of the menu.
                    item.stackA.Children.RemoveRange(item.stackA.Children.IndexOf(item.group), 3);
                    // Always subtracts 24 + 20 = 44, however much AddGroup actually raised the
                    // panel.
                    this.panel.Height -= 24 + Menu_Group_Height;
                    break;
                }
            }
        }
    }
}
