/*
 * Defines a collapsible panel control built on ItemsControl, whose look is driven by dependency
 * properties its template binds to: brushes, visibilities, label texts, corner radii and a panel
 * height limit. The static constructor points the default style key at RolloutA, so the control
 * takes its template from the theme style for that type. OnApplyTemplate finds the template parts
 * and wires hover handlers that shift TitleBackground by TitleEnterLight. It also wires click
 * handlers that forward to public Action fields, may restore a folded state from the ini file
 * named by the static Fold_ini, and finally hands the control to ItemSource.Init.
 */
using ManagedServices;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace WpfForms
{
    // 折叠面板
    public partial class RolloutA:ItemsControl
    {

        // 标题背景色
        public static readonly DependencyProperty TitleBackgroundProperty = DependencyProperty.Register(
            "TitleBackground", typeof(Brush), typeof(RolloutA), new PropertyMetadata(ImageColor("#B2D7FD"))
        );
        /// <summary>
        /// The default brush comes from one ImageColor call made when the type initializes, so
        /// every RolloutA shares that single instance until a value is set.
        /// </summary>
        public  Brush TitleBackground
        {
            get { return (Brush)GetValue(TitleBackgroundProperty); }
            set { SetValue(TitleBackgroundProperty, value); }
        }

        // 面板背景色
        public static readonly DependencyProperty PanelBackgroundProperty = DependencyProperty.Register(
            "PanelBackground", typeof(Brush), typeof(RolloutA), new PropertyMetadata(ImageColor("#B2D7FD"))
        );
        public  Brush PanelBackground
        {
            get { return (Brush)GetValue(PanelBackgroundProperty); }
            set { SetValue(PanelBackgroundProperty, value); }
        }


        // 标题滑过时颜色亮度
        public static readonly DependencyProperty TitleEnterLightProperty = DependencyProperty.Register(
            "TitleEnterLight", typeof(double), typeof(RolloutA), new PropertyMetadata(0.0)
        );
        /// <summary>
        /// Default 0.0; the title's enter handlers pass this value to ChangeColor.Changing as
        /// given, and the leave handlers pass its negation.
        /// </summary>
        public  double TitleEnterLight
        {
            get { return (double)GetValue(TitleEnterLightProperty); }
            set { SetValue(TitleEnterLightProperty, value); }
        }

        // 标题打开时颜色亮度
        public static readonly DependencyProperty TitleOpenLightProperty = DependencyProperty.Register(
            "TitleOpenLight", typeof(double), typeof(RolloutA), new PropertyMetadata(0.0)
        );
        public  double TitleOpenLight
        {
            get { return (double)GetValue(TitleOpenLightProperty); }
            set { SetValue(TitleOpenLightProperty, value); }
        }

        // 面板滑过时颜色亮度
        public static readonly DependencyProperty PanelEnterLightProperty = DependencyProperty.Register(
            "PanelEnterLight", typeof(double), typeof(RolloutA), new PropertyMetadata(0.0)
        );
        public  double PanelEnterLight
        {
            get { return (double)GetValue(PanelEnterLightProperty); }
            set { SetValue(PanelEnterLightProperty, value); }
        }

        // 面板打开时颜色亮度
        public static readonly DependencyProperty PanelOpenLightProperty = DependencyProperty.Register(
            "PanelOpenLight", typeof(double), typeof(RolloutA), new PropertyMetadata(0.0)
        );
        public  double PanelOpenLight
        {
            get { return (double)GetValue(PanelOpenLightProperty); }
            set { SetValue(PanelOpenLightProperty, value); }
        }


        // 名字前景色
        public static readonly DependencyProperty NameForegroundProperty = DependencyProperty.Register(
            "NameForeground", typeof(Brush), typeof(RolloutA), new PropertyMetadata(ImageColor("#444"))
        );
        /// <summary>
        /// Each foreground property calls ImageColor for itself, so the four share a default colour
        /// but not a brush instance.
        /// </summary>
        public  Brush NameForeground
        {
            get { return (Brush)GetValue(NameForegroundProperty); }
            set { SetValue(NameForegroundProperty, value); }
        }

        // label1前景色
        public static readonly DependencyProperty Label1ForegroundProperty = DependencyProperty.Register(
            "Label1Foreground", typeof(Brush), typeof(RolloutA), new PropertyMetadata(ImageColor("#444"))
        );
        public  Brush Label1Foreground
        {
            get { return (Brush)GetValue(Label1ForegroundProperty); }
            set { SetValue(Label1ForegroundProperty, value); }
        }

        // label2前景色
        public static readonly DependencyProperty Label2ForegroundProperty = DependencyProperty.Register(
            "Label2Foreground", typeof(Brush), typeof(RolloutA), new PropertyMetadata(ImageColor("#444"))
        );
        public  Brush Label2Foreground
        {
            get { return (Brush)GetValue(Label2ForegroundProperty); }
            set { SetValue(Label2ForegroundProperty, value); }
        }

        // label3前景色
        public static readonly DependencyProperty Label3ForegroundProperty = DependencyProperty.Register(
            "Label3Foreground", typeof(Brush), typeof(RolloutA), new PropertyMetadata(ImageColor("#444"))
        );
        public Brush Label3Foreground
        {
            get { return (Brush)GetValue(Label3ForegroundProperty); }
            set { SetValue(Label3ForegroundProperty, value); }
        }


        // 标题可见
        public static readonly DependencyProperty TitleVisibilityProperty = DependencyProperty.Register(
            "TitleVisibility", typeof(Visibility), typeof(RolloutA), new PropertyMetadata(Visibility.Visible)
        );
        public  Visibility TitleVisibility
        {
            get { return (Visibility)GetValue(TitleVisibilityProperty); }
            set { SetValue(TitleVisibilityProperty, value); }
        }

        // 面板可见
        public static readonly DependencyProperty PanelVisibilityProperty = DependencyProperty.Register(
            "PanelVisibility", typeof(Visibility), typeof(RolloutA), new PropertyMetadata(Visibility.Visible)
        );
        /// <summary>
        /// This is the property the fold restoration collapses and later sets back to Visible.
        /// </summary>
        public  Visibility PanelVisibility
        {
            get { return (Visibility)GetValue(PanelVisibilityProperty); }
            set { SetValue(PanelVisibilityProperty, value); }
        }

        // 禁止面板可见
        public static readonly DependencyProperty DisPanelVisibilityProperty = DependencyProperty.Register(
            "DisPanelVisibility", typeof(bool), typeof(RolloutA), new PropertyMetadata(false)
        );
        /// <summary>
        /// When true, the condition checked in OnApplyTemplate is false, so the ini fold state is
        /// not applied to this panel.
        /// </summary>
        public  bool DisPanelVisibility
        {
            get { return (bool)GetValue(DisPanelVisibilityProperty); }
            set { SetValue(DisPanelVisibilityProperty, value); }
        }

        // 图标可见
        public static readonly DependencyProperty IcoVisibilityProperty = DependencyProperty.Register(
            "IcoVisibility", typeof(Visibility), typeof(RolloutA), new PropertyMetadata(Visibility.Collapsed)
        );
        public  Visibility IcoVisibility
        {
            get { return (Visibility)GetValue(IcoVisibilityProperty); }
            set { SetValue(IcoVisibilityProperty, value); }
        }

        // label1可见
        public static readonly DependencyProperty Label1VisibilityProperty = DependencyProperty.Register(
            "Label1Visibility", typeof(Visibility), typeof(RolloutA), new PropertyMetadata(Visibility.Visible)
        );
        public  Visibility Label1Visibility
        {
            get { return (Visibility)GetValue(Label1VisibilityProperty); }
            set { SetValue(Label1VisibilityProperty, value); }
        }

        // label2可见
        public static readonly DependencyProperty Label2VisibilityProperty = DependencyProperty.Register(
            "Label2Visibility", typeof(Visibility), typeof(RolloutA), new PropertyMetadata(Visibility.Collapsed)
        );
        public  Visibility Label2Visibility
        {
            get { return (Visibility)GetValue(Label2VisibilityProperty); }
            set { SetValue(Label2VisibilityProperty, value); }
        }

        // label3可见
        public static readonly DependencyProperty Label3VisibilityProperty = DependencyProperty.Register(
            "Label3Visibility", typeof(Visibility), typeof(RolloutA), new PropertyMetadata(Visibility.Collapsed)
        );
        public  Visibility Label3Visibility
        {
            get { return (Visibility)GetValue(Label3VisibilityProperty); }
            set { SetValue(Label3VisibilityProperty, value); }
        }

        // 名字
        public static readonly DependencyProperty NameContentProperty = DependencyProperty.Register(
            "NameContent", typeof(string), typeof(RolloutA), new PropertyMetadata("")
        );
        public  string NameContent
        {
            get { return (string)GetValue(NameContentProperty); }
            set { SetValue(NameContentProperty, value); }
        }

        // label1
        public static readonly DependencyProperty Label1ContentProperty = DependencyProperty.Register(
            "Label1Content", typeof(string), typeof(RolloutA), new PropertyMetadata("菜单")
        );
        public  string Label1Content
        {
            get { return (string)GetValue(Label1ContentProperty); }
            set { SetValue(Label1ContentProperty, value); }
        }

        // label2
        public static readonly DependencyProperty Label2ContentProperty = DependencyProperty.Register(
            "Label2Content", typeof(string), typeof(RolloutA), new PropertyMetadata("")
        );
        public  string Label2Content
        {
            get { return (string)GetValue(Label2ContentProperty); }
            set { SetValue(Label2ContentProperty, value); }
        }

        // label3
        public static readonly DependencyProperty Label3ContentProperty = DependencyProperty.Register(
            "Label3Content", typeof(string), typeof(RolloutA), new PropertyMetadata("↕")
        );
        /// <summary>
        /// Label3Content and Label3Tag are not changed by the fold restoration, which writes to the
        /// template's Label3 element directly.
        /// </summary>
        public  string Label3Content
        {
            get { return (string)GetValue(Label3ContentProperty); }
            set { SetValue(Label3ContentProperty, value); }
        }


        // label3 Tag
        public static readonly DependencyProperty Label3TagProperty = DependencyProperty.Register(
            "Label3Tag", typeof(string), typeof(RolloutA), new PropertyMetadata("")
        );
        public  string Label3Tag
        {
            get { return (string)GetValue(Label3TagProperty); }
            set { SetValue(Label3TagProperty, value); }
        }


        // 面板最大高度
        public static readonly DependencyProperty PanelMaxHeightProperty = DependencyProperty.Register(
            "PanelMaxHeight", typeof(int), typeof(RolloutA), new PropertyMetadata(3000)
        );
        /// <summary>
        /// Typed as int rather than double, so values given in XAML must be whole numbers.
        /// </summary>
        public  int PanelMaxHeight
        {
            get { return (int)GetValue(PanelMaxHeightProperty); }
            set { SetValue(PanelMaxHeightProperty, value); }
        }


        // 面板缩进
        public static readonly DependencyProperty PanelMarginProperty = DependencyProperty.Register(
            "PanelMargin", typeof(Thickness), typeof(RolloutA), new PropertyMetadata(new Thickness(0, 10, 0, 0))
        );
        /// <summary>
        /// The default is a top margin of 10, since Thickness takes left, top, right, bottom in
        /// that order.
        /// </summary>
        public Thickness PanelMargin
        {
            get { return (Thickness)GetValue(PanelMarginProperty); }
            set { SetValue(PanelMarginProperty, value); }
        }


        // 滚动条
        public static readonly DependencyProperty ScrollProperty = DependencyProperty.Register(
            "Scroll", typeof(ScrollViewerA), typeof(RolloutA), new PropertyMetadata(null)
        );
        /// <summary>
        /// Only a getter is exposed; ItemSource.Init receives whatever the property holds, null
        /// unless something sets it through the dependency property.
        /// </summary>
        public  ScrollViewerA Scroll
        {
            get { return (ScrollViewerA)GetValue(ScrollProperty); }
        }

        // 垂直滚动条显示
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty = DependencyProperty.Register(
          "VerticalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(RolloutA), new PropertyMetadata(ScrollBarVisibility.Auto)
      );
        public  ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
            set { SetValue(VerticalScrollBarVisibilityProperty, value); }
        }



        // 禁止面板滑动
        public static readonly DependencyProperty IsDisScrollItemPanelProperty = DependencyProperty.Register(
          "DisScrollItemPanel", typeof(bool), typeof(RolloutA), new PropertyMetadata(false)
      );
        /// <summary>
        /// Registered under the name DisScrollItemPanel, which is the name bindings and styles must
        /// use. It is read once in OnApplyTemplate and passed to ItemSource.Init.
        /// </summary>
        public  bool DisScrollItemPanel
        {
            get { return (bool)GetValue(IsDisScrollItemPanelProperty); }
            set { SetValue(IsDisScrollItemPanelProperty, value); }
        }

        // 标题圆角
        public static readonly DependencyProperty TitleCornerRadiusProperty = DependencyProperty.Register(
            "TitleCornerRadius", typeof(CornerRadius), typeof(RolloutA), new PropertyMetadata(new CornerRadius(8, 8, 0, 0))
        );
        /// <summary>
        /// CornerRadius takes top-left, top-right, bottom-right, bottom-left, so by default the
        /// title rounds its top corners and the panel its bottom ones.
        /// </summary>
        public  CornerRadius TitleCornerRadius
        {
            get { return (CornerRadius)GetValue(TitleCornerRadiusProperty); }
            set { SetValue(TitleCornerRadiusProperty, value); }
        }


        // 面板圆角
        public static readonly DependencyProperty PanelCornerRadiusProperty = DependencyProperty.Register(
            "PanelCornerRadius", typeof(CornerRadius), typeof(RolloutA), new PropertyMetadata(new CornerRadius(0, 0, 8, 8))
        );
        public  CornerRadius PanelCornerRadius
        {
            get { return (CornerRadius)GetValue(PanelCornerRadiusProperty); }
            set { SetValue(PanelCornerRadiusProperty, value); }
        }

        // 圆角半径
        public static readonly DependencyProperty RadiousProperty = DependencyProperty.Register(
            "Radious", typeof(int), typeof(RolloutA), new PropertyMetadata(8)
        );
        /// <summary>
        /// Independent of the two CornerRadius properties; changing it does not update them here.
        /// </summary>
        public  int Radious
        {
            get { return (int)GetValue(RadiousProperty); }
            set { SetValue(RadiousProperty, value); }
        }

        // 启用打开面板时的颜色变化
        public static readonly DependencyProperty EnaOpenPanelLightProperty = DependencyProperty.Register(
             "EnaOpenPanelLight", typeof(bool), typeof(RolloutA), new PropertyMetadata(true));
        public  bool EnaOpenPanelLight
        {
            get { return (bool)GetValue(EnaOpenPanelLightProperty); }
            set { SetValue(EnaOpenPanelLightProperty, value); }
        }

        // 保存面板状态
        public static string Fold_ini
        {
            // Static, so one ini path serves every RolloutA. Each instance reads the key named by
            // its Tag in the "Fold" group, and null turns the fold restoration off.
            set; get;
        }

        private static int FoldInterval
        {
            set; get;
        }

        private static double LightStep
        {
            set; get;
        }

        // 初始化
        static RolloutA()
        {
            FoldInterval = 23;
            LightStep = 0.1;
            // Without this override the control would use ItemsControl's default style and get
            // none of the named template parts that OnApplyTemplate looks up.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RolloutA), new FrameworkPropertyMetadata(typeof(RolloutA)));
        }

        // 应用模板
        public override void OnApplyTemplate()
        {
            // 模板元素
            var title = TitleChild;
            // The template must contain a WrapPanel named "Name" and Labels named Label1, Label2
            // and Label3; a missing or differently typed part leaves null here, and the
            // subscriptions below throw.
            var label1 = GetTemplateChild("Label1") as Label;
            var label2 = GetTemplateChild("Label2") as Label;
            var label3 = GetTemplateChild("Label3") as Label;

            // 标题
            title.MouseEnter += (o, e) => { this.TitleBackground = ImageColor(ChangeColor.Changing(TitleBackground, TitleEnterLight)); };
            // Enter passes +TitleEnterLight and leave passes the negation, each time replacing
            // TitleBackground with a new brush as a local value. That local value overrides a
            // style setter or one-way binding for the property.
            title.MouseLeave += (o, e) => { this.TitleBackground = ImageColor(ChangeColor.Changing(TitleBackground, -TitleEnterLight)); };
            // Clicks go through private forwarders that call the public Action fields, so those
            // fields can be reassigned at any time after the template is applied.
            title.MouseLeftButtonUp += onName_MouseLeftButtonUp;


            // 按钮1
            label1.MouseEnter += (o, e) => { this.TitleBackground = ImageColor(ChangeColor.Changing(TitleBackground, TitleEnterLight)); };
            label1.MouseLeave += (o, e) => { this.TitleBackground = ImageColor(ChangeColor.Changing(TitleBackground, -TitleEnterLight)); };
            label1.MouseLeftButtonUp += onLabel1_MouseLeftButtonUp;

            // 按钮2
            label2.MouseEnter += (o, e) => { this.TitleBackground = ImageColor(ChangeColor.Changing(TitleBackground, TitleEnterLight)); };
            label2.MouseLeave += (o, e) => { this.TitleBackground = ImageColor(ChangeColor.Changing(TitleBackground, -TitleEnterLight)); };
            label2.MouseLeftButtonUp += onLabel2_MouseLeftButtonUp;

            // 按钮3
            label3.MouseEnter += (o, e) => { this.TitleBackground = ImageColor(ChangeColor.Changing(TitleBackground, TitleEnterLight)); };
            label3.MouseLeave += (o, e) => { this.TitleBackground = ImageColor(ChangeColor.Changing(TitleBackground, -TitleEnterLight)); };
            label3.MouseLeftButtonUp += onLabel3_MouseLeftButtonUp;




            // 保持折叠状态（菜单宽度变化过程）
            (Fold_ini != null && Ini.GetINISetting1(Fold_ini, "Fold", Tag.ToString() ) != "False" && !DisPanelVisibility).Bav(() =>
            {
                PanelVisibility = Visibility.Collapsed;
                // These go to the template's Label3 element itself, not to Label3Content or
                // Label3Tag, which keep their values.
                label3.Content = "↑";
                label3.Tag = "向下折叠";

                // Polls the ini file every 20 ms on a background thread, so the window stays
                // responsive, until the key holds exactly "False". A key that is never written as
                // "False" keeps that thread waiting. Tag and the window are read here, on the UI
                // thread that owns them.
                string tag = Tag.ToString();
                // The control must already sit inside a Window at this point; otherwise window is
                // null and the later Dispatcher call fails on the background thread.
                Window window = GetParentObject<Window>(this, null);
                new Thread(() =>
                {
                    // The comparison is case-sensitive, so "false" keeps the loop waiting; each
                    // pass rereads the file through GetPrivateProfileString.
                    while (Ini.GetINISetting1(Fold_ini, "Fold", tag) != "False")
                        Thread.Sleep(20);

                    // 折叠逆过程
                    window.Dispatcher.RunAsync(DispatcherPriority.Parallel, () => {
                        // Reverses the three assignments made before the wait, through the
                        // Dispatcher of the Window that GetParentObject returned. Setting
                        // label3.Content and label3.Tag gives the Label local values, which take
                        // precedence over any template binding on those properties.
                        PanelVisibility = Visibility.Visible;
                        label3.Content = "↕";
                        label3.Tag = "自动折叠";
                    });
                }) { IsBackground = true }.Start();

            });

            // 初始化
            ItemSource.Init(this, Scroll, DisScrollItemPanel);

        }




        // 移动鼠标
        private void onName_MouseEnter(object e, MouseEventArgs o)
        {
            // Same body as the enter lambdas in OnApplyTemplate: the title brush is shifted by
            // +TitleEnterLight.
            this.TitleBackground = ImageColor(ChangeColor.Changing(TitleBackground, TitleEnterLight));
        }

        // 移动鼠标
        private void onName_MouseLeave(object e, MouseEventArgs o)
        {
            // Leave counterpart, shifting the title brush by -TitleEnterLight.
            this.TitleBackground = ImageColor(ChangeColor.Changing(TitleBackground, -TitleEnterLight));
        }

        // 按钮1
        private void onLabel1_MouseEnter(object e, MouseEventArgs o)
        {
            this.TitleBackground = ImageColor(ChangeColor.Changing(TitleBackground, TitleEnterLight));
        }

        // 移开鼠标
        private void onLabel1_MouseLeave(object e, MouseEventArgs o)
        {
            this.TitleBackground = ImageColor(ChangeColor.Changing(TitleBackground, -TitleEnterLight));
        }




        // 当单击标题
        public Action Name_MouseLeftButtonUp;
        /// <summary>
        /// A null field means a click does nothing. Because Action is a multicast delegate,
        /// handlers added with += all run in order of addition, with no arguments and no mouse
        /// event data.
        /// </summary>
        private void onName_MouseLeftButtonUp(object e, MouseButtonEventArgs o)
        { if (Name_MouseLeftButtonUp != null) Name_MouseLeftButtonUp(); }

        // 单击按钮1
        public Action Label1_MouseLeftButtonUp;
        /// <summary>
        /// Same forwarding pattern for Label1; the button arguments are dropped.
        /// </summary>
        private void onLabel1_MouseLeftButtonUp(object e, MouseButtonEventArgs o)
        { if (Label1_MouseLeftButtonUp != null) Label1_MouseLeftButtonUp(); }


        // 单击按钮2
        public Action Label2_MouseLeftButtonUp;
        private void onLabel2_MouseLeftButtonUp(object e, MouseButtonEventArgs o)
        { if (Label2_MouseLeftButtonUp != null) Label2_MouseLeftButtonUp(); }


        // 单击按钮3
        public Action Label3_MouseLeftButtonUp;
        /// <summary>
        /// Label3's click only forwards; it does not touch the fold state or the arrow text on
        /// Label3.
        /// </summary>
        private void onLabel3_MouseLeftButtonUp(object e, MouseButtonEventArgs o)
        { if (Label3_MouseLeftButtonUp != null) Label3_MouseLeftButtonUp(); }

    }
}
