/*
 * Provides a paging bar whose buttons and text box do no paging themselves; they report each
 * action as a keyword string through the AddCtrl callback. The owner sets AddCtrl and then calls
 * AddLeft, AddRight and AddGoTo to wire the controls. Each call adds another handler, so calling
 * one twice sends its keyword twice. The page counters are static and shared by every instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace WpfForms
{
    public partial class PageBtn : UserControl
    {
        /// <summary>
        /// Both counters start at 1 in the static constructor and are not changed in this class.
        /// </summary>
        public static int PageIndex;
        public static int PageIndexs;
        /// <summary>
        /// Takes a keyword such as "Page:Next" and a flag, which is true in every wired handler.
        /// </summary>
        public Action<string, bool> AddCtrl;
        static PageBtn()
        {
            PageIndex = 1;
            PageIndexs = 1;
        }
        public PageBtn()
        {
            InitializeComponent();
        }
        public TextBox Index => index;
        public TextBlock Count => count;
        public CheckBox Auto => auto;
        public ButtonA Last => last;
        public ButtonA Next => next;
        public void AddLeft()
        {
            last.Click += (o, e) =>
            {
                AddCtrl?.Invoke("Page:Last", true);
            };
        }
        public void AddRight()
        {
            next.Click += (o, e) =>
            {
                AddCtrl?.Invoke("Page:Next", true);
            };
        }
        public void AddGoTo()
        {
            index.KeyDown += (o, e) =>
            {
                if (e.Key == Key.Enter)
                {
                    // The text is rewritten through RegexDisplayNum and Auto is unticked.
                    // "Page:Stop" is sent before "Page:GoTo", so automatic paging is stopped
                    // before the jump.
                    Index.Text = index.Text.RegexDisplayNum();
                    Auto.IsChecked = false;
                    AddCtrl?.Invoke("Page:Stop", true);
                    AddCtrl?.Invoke("Page:GoTo", true);
                    e.Handled = true;
                }
            };
        }
        public void addCtrl(string keyword = "", bool IsTop = true)
        {
            AddCtrl?.Invoke(keyword, IsTop);
        }
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Only a press on the element named now drags the window; a press elsewhere stays
            // unhandled.
            if (e.Source == now)
            {
                Window.GetWindow(this)?.DragMove();
                e.Handled = true;
            }
        }
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (e.Source == now)
            {
                e.Handled = true;
                // Releasing the button over that same element sets Ass.TopMost to false.
                Ass.TopMost = false;
            }
        }
    }
}
