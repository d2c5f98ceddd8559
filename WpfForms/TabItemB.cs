/*
 * A TabItem subclass that adds dependency properties for a style or template to bind to: brushes
 * for the pressed and hover states, an icon string with its size and margin, an animation switch,
 * a corner radius and content text decorations. Unlike the other controls here, it keeps TabItem's
 * default style key. The class itself reads none of these values, so they take effect only where a
 * style or template uses them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace WpfForms
{
    public class TabItemB : TabItem
    {
        /// <summary>
        /// Each of the five brush properties defaults to null and uses AffectsRender, so changing
        /// one redraws the item without a layout pass.
        /// </summary>
        public static readonly DependencyProperty PressedBackProperty = DependencyProperty.Register(nameof(PressedBack), typeof(Brush), typeof(TabItemB), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty PressedForeProperty = DependencyProperty.Register(nameof(PressedFore), typeof(Brush), typeof(TabItemB), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty EnterBackProperty = DependencyProperty.Register(nameof(EnterBack), typeof(Brush), typeof(TabItemB), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty EnterForeProperty = DependencyProperty.Register(nameof(EnterFore), typeof(Brush), typeof(TabItemB), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty EnterBorderBrushProperty = DependencyProperty.Register(nameof(EnterBorderBrush), typeof(Brush), typeof(TabItemB), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Plain PropertyMetadata with a null callback, so changing the icon string raises no
        /// measure or render flag of its own.
        /// </summary>
        public static readonly DependencyProperty FIconProperty = DependencyProperty.Register(nameof(FIcon), typeof(string), typeof(TabItemB), new PropertyMetadata("\xEB90", null));
        /// <summary>
        /// Icon size defaults to 14 and re-measures the item when it changes, since a larger glyph
        /// can need more room.
        /// </summary>
        public static readonly DependencyProperty FIconSizeProperty = DependencyProperty.Register(nameof(FIconSize), typeof(int), typeof(TabItemB), new FrameworkPropertyMetadata(14, FrameworkPropertyMetadataOptions.AffectsMeasure));
        /// <summary>
        /// A margin change affects both measure and arrange; the default is zero on every side.
        /// </summary>
        public static readonly DependencyProperty FIconMarginProperty = DependencyProperty.Register(nameof(FIconMargin), typeof(Thickness), typeof(TabItemB), new FrameworkPropertyMetadata(new Thickness(0), FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsMeasure));
        /// <summary>
        /// Animation is on by default; nothing in this class reads the flag.
        /// </summary>
        public static readonly DependencyProperty AllowsAnimationProperty = DependencyProperty.Register(nameof(AllowsAnimation), typeof(bool), typeof(TabItemB), new PropertyMetadata(true));
        /// <summary>
        /// Corner radius defaults to zero and the decorations default to null; neither property
        /// flags layout or rendering when it changes.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(nameof(CornerRadius), typeof(CornerRadius), typeof(TabItemB), new PropertyMetadata(new CornerRadius(0)));
        public static readonly DependencyProperty ContentDecorationsProperty = DependencyProperty.Register(nameof(ContentDecorations), typeof(TextDecorationCollection), typeof(TabItemB), new PropertyMetadata(null));

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        /// <summary>
        /// WPF sets dependency properties from XAML, bindings and styles without calling these
        /// wrappers, so logic added to a setter would be skipped; keep each wrapper a plain
        /// GetValue or SetValue call.
        /// </summary>
        public Brush PressedBack { get => (Brush)GetValue(PressedBackProperty); set => SetValue(PressedBackProperty, value); }
        public Brush PressedFore { get => (Brush)GetValue(PressedForeProperty); set => SetValue(PressedForeProperty, value); }
        public Brush EnterBack { get => (Brush)GetValue(EnterBackProperty); set => SetValue(EnterBackProperty, value); }
        public Brush EnterFore { get => (Brush)GetValue(EnterForeProperty); set => SetValue(EnterForeProperty, value); }
        public Brush EnterBorderBrush { get => (Brush)GetValue(EnterBorderBrushProperty); set => SetValue(EnterBorderBrushProperty, value); }
        public string FIcon { get => (string)GetValue(FIconProperty); set => SetValue(FIconProperty, value); }
        public int FIconSize { get => (int)GetValue(FIconSizeProperty); set => SetValue(FIconSizeProperty, value); }
        public Thickness FIconMargin { get => (Thickness)GetValue(FIconMarginProperty); set => SetValue(FIconMarginProperty, value); }
        public bool AllowsAnimation { get => (bool)GetValue(AllowsAnimationProperty); set => SetValue(AllowsAnimationProperty, value); }
        public CornerRadius CornerRadius { get => (CornerRadius)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public TextDecorationCollection ContentDecorations { get => (TextDecorationCollection)GetValue(ContentDecorationsProperty); set => SetValue(ContentDecorationsProperty, value); }
    }
}
