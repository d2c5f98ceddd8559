/*
 * Republishes the named elements of a XAML-defined user control as public read-only properties, so
 * code outside the control can reach its buttons, tabs, panels, check boxes, text boxes and custom
 * controls without touching the markup. The constructor builds the element tree. Each property
 * then returns the field the XAML compiler generated for the element of the same name, whose first
 * letter is lower case. The properties are usable only once construction has finished, and every
 * read hands back the same live element in the tree rather than a new one.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace WpfForms
{
    /// <summary>
    /// ToolPanel.xaml 的交互逻辑
    /// </summary>
    public partial class ToolPanel : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the markup and assigns each named field, and until it runs
        /// those fields are null, so any further setup added to this constructor has to come after
        /// that call.
        /// </summary>
        public ToolPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// No property has a setter, so callers can change an element's content, state or event
        /// handlers but cannot replace the element that the markup placed in the tree.
        /// </summary>
        public ButtonA Help => help;//帮助
        public Label Version => version;//版本号
        public Grid Tool_panel => tool_panel;//主面板
        public TabControlA Tab => tab;
        public RolloutA Gn_item0 => gn_item0;
        public TabItemA Tab0 => tab0;
        public TabItemA Tab1 => tab1;
        public TabItemA Tab2 => tab2;
        public TabItemA Tab3 => tab3;
        public TabItemA Tab4 => tab4;
        public TabItemA Tab6 => tab6;
        public Grid Tab0_1 => tab0_1;
        public Grid Tab1_1 => tab1_1;
        public Grid Tab2_1 => tab2_1;

        public ButtonA ImportImg => importImg;//贴图导入
        public ButtonA JiaoCheng => jiaoCheng;//脚本教程
        /// <summary>
        /// The twenty-four ButtonF elements, numbered 1 to 24, each get their own property rather
        /// than a collection, so code that handles them as a set must list every one of them
        /// itself.
        /// </summary>
        public ButtonF Huxing1 => huxing1;
        public ButtonF Huxing2 => huxing2;
        public ButtonF Huxing3 => huxing3;
        public ButtonF Huxing4 => huxing4;
        public ButtonF Huxing5 => huxing5;
        public ButtonF Huxing6 => huxing6;
        public ButtonF Huxing7 => huxing7;
        public ButtonF Huxing8 => huxing8;
        public ButtonF Huxing9 => huxing9;
        public ButtonF Huxing10 => huxing10;
        public ButtonF Huxing11 => huxing11;
        public ButtonF Huxing12 => huxing12;
        public ButtonF Huxing13 => huxing13;
        public ButtonF Huxing14 => huxing14;
        public ButtonF Huxing15 => huxing15;
        public ButtonF Huxing16 => huxing16;
        public ButtonF Huxing17 => huxing17;
        public ButtonF Huxing18 => huxing18;
        public ButtonF Huxing19 => huxing19;
        public ButtonF Huxing20 => huxing20;
        public ButtonF Huxing21 => huxing21;
        public ButtonF Huxing22 => huxing22;
        public ButtonF Huxing23 => huxing23;
        public ButtonF Huxing24 => huxing24;
        public WrapPanel Mod_menu => mod_menu;
        public WrapPanel Mod_lib => mod_lib;
        public RolloutA Mod_lib_menu => mod_lib_menu;
        public RolloutA My_lib_menu => my_lib_menu;
        public RolloutA Mod_lib_panel => mod_lib_panel;
        public ButtonA Mod_panel_scale => mod_panel_scale;
        public FilterBar Mod_lib_assType => mod_lib_assType;
        public FilterBar Mod_lib_filter => mod_lib_filter;
        public SearchBar Mod_lib_search => mod_lib_search;
        public PageBtn Mod_page => mod_page;
        public WrapPanel Quanwu_tool => quanwu_tool;
        public WrapPanel Quanwu_mod => quanwu_mod;
        public ButtonA Zh_zhuhuan => zh_zhuhuan;
        public StackPanel Ql_item0 => ql_item0;
        public Label Ql_size => ql_size;
        public ButtonA Ql_scan => ql_scan;
        public ButtonA Ql_qingli => ql_qingli;
        public RolloutA Rz_item0 => rz_item0;
        public WrapPanel My_menu => my_menu;
        public WrapPanel My_lib => my_lib;
        public RolloutA My_lib_panel => my_lib_panel;
        public ButtonA My_panel_scale => my_panel_scale;
        public PageBtn My_page => my_page;
        public ButtonA Asset_mod => asset_mod;//模型
        public ButtonA Asset_map => asset_map;//材质
        public ButtonA Asset_upload => asset_upload;//上传
        public ButtonA Asset_like => asset_like;//收藏
        public ButtonA Asset_share => asset_share;//分享
        public ButtonA Asset_give => asset_give;//领取
        public ButtonA Asset_clear => asset_clear;//清理库
        /// <summary>
        /// Asset_show_count and Hide_timeout are plain TextBoxes, so their values reach callers as
        /// text, and any numeric use needs parsing plus a fallback for empty or invalid input.
        /// </summary>
        public TextBox Asset_show_count => asset_show_count;//组件显示数量
        public CheckBox Show_toolbar => show_toolbar;//子工具条
        public CheckBox Show_toolbar2 => show_toolbar2;//简易子工具条
        public CheckBox Show_floatbar => show_floatbar;//浮动工具条
        public CheckBox Show_rcmenu => show_rcmenu;//右键菜单
        public RadioButtonA Toolbar_dock => toolbar_dock;//子工具条
        public TextBox Asset_dir => asset_dir;//资产目录
        public ButtonA Asset_sel => asset_sel;//选择资产目录
        public CheckBox Panel_pad => panel_pad;
        public TextBox Hide_timeout => hide_timeout;//自动隐藏时间
        public CheckBox Hide_enter => hide_enter;//鼠标进入隐藏
        public CheckBox Hide_leave => hide_leave;//鼠标离开打开
        public ButtonA Reset_win_size => reset_win_size;
        public DownMenu Mod_lib_downMenu => mod_lib_downMenu;//下拉菜单
    }
}
