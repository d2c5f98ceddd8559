/*
 * Builds a row of clickable LabelA items inside the markup's panel and keeps one of them
 * highlighted, with an optional action for each item. AddItem appends a label and uses its
 * position and the Funs array to decide whether a click also runs the action at that position.
 * ChangedSelectIndex selects a label from code and can attach the same click handler later.
 * AddItem and ChangedSelectIndex share the wired set, so neither of them gives a label a second
 * action handler. The Changed methods restyle only the labels already in the panel, so call them
 * after the items are added.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace WpfForms
{
    /// <summary>
    /// FilterBar.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FilterBar : UserControl
    {
        /// <summary>
        /// Backing fields for the properties below. Setting a property only stores the value; it
        /// changes no label.
        /// </summary>
        string texta;
        string textb;
        Action[] funs;
        double subWidth;
        double subHeight;
        double fontSizeA;
        double offset;
        int selectIndex;
        // 已绑定: labels whose click already runs their action
        HashSet<LabelA> wired = new HashSet<LabelA>();
        public static Brush Title_Fore;
        public static Brush Title_Fore_Light;
        public static Brush Title_Fore_Split;
        public string TextA { get { return texta; } set { texta=value; } }
        public string TextB { get { return textb; } set { textb = value; } }
        public Action[] Funs { get { return funs; } set { funs=value; } }
        public double SubWidth { get { return subWidth; } set { subWidth=value; } }
        public double SubHeight { get { return subHeight;} set { subHeight=value; } }
        public double FontSizeA { get { return fontSizeA; } set { fontSizeA=value; } }
        public double Offset { get { return offset; } set { offset=value; } }
        public int SelectIndex { get { return selectIndex; } set { selectIndex=value; } }
        /// <summary>
        /// These brushes are shared by every FilterBar: Title_Fore colours unselected labels and
        /// Title_Fore_Light colours the selected one.
        /// </summary>
        static FilterBar()
        {
            Title_Fore = new SolidColorBrush(Color.FromRgb(200, 200, 200));
            Title_Fore_Light = new SolidColorBrush(Color.FromRgb(255, 165, 0));
            Title_Fore_Split = new SolidColorBrush(Color.FromRgb(120, 120, 120));
        }
        public FilterBar()
        {
            InitializeComponent();
        }
        public void AddItem(string Texts)
        {
            LabelA lbla=new LabelA(this, Texts);
            panel.Children.Add(lbla);
            // This is the new label's position, and it is also the index into Funs that its click
            // will call.
            int index = panel.Children.Count - 1;
            // If Funs is null or too short, the label only highlights when clicked. For example,
            // with three actions the fourth item gets index 3, which is not below 3, so it gets no
            // action.
            if(Funs==null||(!(GetCtrls().Count-1<Funs.Length)))
            {
                lbla.MouseLeftButtonDown += delegate
                {
                    // Every label goes back to the plain colour before the clicked one is lit, so
                    // only one label stays highlighted.
                    foreach (LabelA e in GetCtrls())
                    {
                        LabelA btn = e;
                        btn.Background = null;
                        Helper.InHelper(()=>
                        {
                            btn.Foreground = Title_Fore;
                        });
                    }
                    Helper.InHelper(() =>
                    {
                        lbla.Foreground = Title_Fore_Light;
                    });
                    if (Funs != null)
                    {
                        Console.WriteLine(panel.Children.Count);
                    }
                };
                return;
            }
            // The label is recorded here so that ChangedSelectIndex does not attach a second
            // handler to it.
            wired.Add(lbla);
            lbla.MouseLeftButtonDown += delegate
            {
                foreach (LabelA e in GetCtrls())
                {
                    LabelA btn = e;
                    btn.Background = null;
                    Helper.InHelper(()=>
                    {
                        btn.Foreground = Title_Fore;
                    });
                }
                Helper.InHelper(() =>
                {
                    lbla.Foreground = Title_Fore_Light;
                });
                // Uses the index captured when the label was added, not the label's current
                // position.
                Funs[index]();
            };
        }
        public List<LabelA> GetCtrls()
        {
            // Copies the children into a list. The cast in the loop assumes that every child of
            // panel is a LabelA.
            List<LabelA> lia=new List<LabelA>();
            foreach(LabelA e in panel.Children)
            {
                lia.Add(e);
            }
            return lia;
        }
        /// <summary>
        /// Applies only to the labels present now; labels added afterwards are not changed.
        /// </summary>
        public void ChangedFontSize(double size)
        {
            foreach (LabelA e in panel.Children)
            {
                LabelA lbla = e;
                Helper.InHelper(()=>
                {
                    lbla.FontSize = size;
                });
            }
        }
        public void ChangedSubWidth(double width)
        {
            foreach (LabelA e in panel.Children)
            {
                LabelA lbla = e;
                Helper.InHelper(()=>
                {
                    lbla.MinWidth = width;
                });
            }
        }
        public void ChangedSubHeight(double height)
        {
            foreach (LabelA e in panel.Children)
            {
                LabelA lbla = e;
                Helper.InHelper(()=>
                {
                    lbla.Height = height;
                });
            }
        }
        public void ChangedOffset(double offset)
        {
            foreach (LabelA e in panel.Children)
            {
                LabelA lbla = e;
                Helper.InHelper(()=>
                {
                    // The same offset goes above and below each label, so a label takes up its
                    // height plus twice the offset.
                    lbla.Margin = new Thickness(0, offset, 0, offset);
                });
            }
        }
        public void ChangedSelectIndex(int selectIndex)
        {
            // Every label is reset to top alignment before the chosen one is centred.
            foreach (LabelA e in GetCtrls())
            {
                LabelA lbla = e;
                Helper.InHelper(()=>
                {
                    lbla.VerticalAlignment = VerticalAlignment.Top;
                });
            }
            Helper.InHelper(() =>
            {
                // Any negative index falls back to the first label, which is highlighted and has
                // its action run at once. A label whose click already runs an action (from AddItem
                // or an earlier call) gets no second one.
                if (selectIndex > -1)
                {
                    // The handler reads selectIndex and the panel at click time, so it relies on
                    // the label staying at that position.
                    if (wired.Add((LabelA)panel.Children[selectIndex])) ((LabelA)panel.Children[selectIndex]).MouseLeftButtonDown += delegate
                    {
                        foreach (LabelA e in GetCtrls())
                        {
                            LabelA btn = e;
                            btn.Background = null;
                            Helper.InHelper(()=>
                            {
                                btn.Foreground = Title_Fore;
                            });
                        }
                        Helper.InHelper(() =>
                        {
                            ((LabelA)panel.Children[selectIndex]).Foreground = Title_Fore_Light;
                        });
                        Funs[selectIndex]();
                    };
                    ((LabelA)panel.Children[selectIndex]).VerticalAlignment = VerticalAlignment.Center;
                    // The action runs right away as well as on later clicks. This path changes the
                    // label's alignment but not its colour.
                    Funs[selectIndex]();
                    return;
                }
                // An empty panel selects nothing and runs no action.
                if (panel.Children.Count > 0)
                {
                    ((LabelA)panel.Children[0]).Foreground = Title_Fore_Light;
                    Funs[0]();
                }
            });
        }
    }
}
