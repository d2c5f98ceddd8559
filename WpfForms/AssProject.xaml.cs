/*
 * Exposes the named controls of this window as read-only properties, so outside code can fill and
 * read its text boxes and attach handlers to its two buttons. The window adds no behaviour of its
 * own beyond loading its markup.
 */
using System;
using System.Windows;
namespace WpfForms
{
    public partial class AssProject : Window
    {
        public AssProject()
        {
            // This must run before any property below is read, because each property returns a
            // field that is assigned while the markup loads.
            InitializeComponent();
        }
        public TextBoxA AssId => assId;
        public TextBoxA EntCode => entCode;
        public TextBoxA UserId => userId;
        public TextBoxA Uid => uid;
        public TextBoxA FilterType => filterType;
        public TextBoxA Max => max;
        public TextBoxA Mid => mid;
        public TextBoxA AssType => assType;
        public TextBoxA RenderType => renderType;
        public TextBoxA Style => style;
        public TextBoxA Keyword => keyword;
        public TextBoxA Version => version;
        public TextBoxA FileSize => fileSize;
        public TextBoxA AssSize => assSize;
        public TextBoxA Renders => renders;
        public TextBoxA BaiduSign => baiduSign;
        public TextBoxA LmstSign => lmstSign;
        public TextBoxA UploadTime => uploadTime;
        public TextBoxA Status2 => status2;
        public TextBoxA ProStatus => proStatus;
        public TextBoxA Msg2 => msg2;
        public TextBoxA Opener => opener;
        public TextBoxA AttBackColor => attBackColor;
        public TextBoxA AttEnvColor => attEnvColor;
        public TextBoxA AttRotate => attRotate;
        public TextBoxA AttRenderRotate => attRenderRotate;
        public TextBoxA AttFaceCount => attFaceCount;
        public TextBoxA AttPower => attPower;
        /// <summary>
        /// Close and Btn are of different button types, ButtonD and ButtonA, so callers hook each
        /// one through its own type.
        /// </summary>
        public ButtonD Close => close;
        public ButtonA Btn => btn;
    }
}
