using System.Windows.Controls;

namespace WpfForms
{
    /// <summary>
    /// 样式控件: the element types the panels and forms name; they add nothing of their own.
    /// </summary>
    public class TextBoxA : TextBox { }
    public class ButtonA : Button { }
    public class ButtonD : Button { }
    public class ButtonF : Button { }
    public class BorderA : Border { }
    public class RadioButtonA : RadioButton { }
    public class SearchBar : TextBox { }
}
