/*
 * Shows ColorChooser and ColorPicker through Plugin.Show so that their templates are built, then
 * checks the panels' fills and how dragging the hue and colour thumbs moves them and retints the
 * square.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using ProxyRenderTransform;
using Silverlight;
using TweenedControls;
using Xunit;

namespace Tests
{
    public class TweenedControlsTests
    {
        /// <summary>
        /// Show applies the template and raises Loaded; before that, FindName reaches none of the
        /// template's parts.
        /// </summary>
        static ColorChooser ShownChooser()
        {
            ColorChooser chooser = new ColorChooser();
            Plugin.Show(chooser);
            return chooser;
        }

        [Fact]
        public void TemplatePaintsThePanels()
        {
            ColorChooser chooser = ShownChooser();

            Shape hues = Assert.Single(((Panel)chooser.FindName("HuePickerPanel")).Children.OfType<Shape>());
            Assert.IsType<LinearGradientBrush>(hues.Fill);
            // ColorPickerPanel's shapes, in child order: a solid hue fill, then two gradient
            // layers.
            Assert.Equal(new[] { typeof(SolidColorBrush), typeof(LinearGradientBrush), typeof(LinearGradientBrush) },
                ((Panel)chooser.FindName("ColorPickerPanel")).Children.OfType<Shape>().Select(s => s.Fill.GetType()));
        }

        [Fact]
        public void HueDragTintsTheSquare()
        {
            ColorChooser chooser = ShownChooser();
            Thumb thumb = (Thumb)chooser.FindName("HueSelectorThumb");
            Shape hueFill = ((Panel)chooser.FindName("ColorPickerPanel")).Children.OfType<Shape>().First();

            // A drag of 100 to the right puts the hue thumb at x 100 and turns the fill near cyan
            // (R under 10, G over 240, B 255); a further 1000 leaves the thumb at 199.
            Plugin.Drag(thumb, 100, 0);
            Assert.Equal(100.0, thumb.GetX());
            Color cyan = ((SolidColorBrush)hueFill.Fill).Color;
            Assert.True(cyan.R < 10 && cyan.G > 240 && cyan.B == 255, cyan.ToString());

            Plugin.Drag(thumb, 1000, 0);
            Assert.Equal(199.0, thumb.GetX());
        }

        [Fact]
        public void ColorDragStaysInTheSquare()
        {
            Thumb thumb = (Thumb)ShownChooser().FindName("ColorSelectorThumb");

            // Drags add to the position: 50,30 lands at (50,30), then 0,-1000 keeps X at 50 and
            // stops Y at 0.
            Plugin.Drag(thumb, 50, 30);
            Assert.Equal(new object[] { 50.0, 30.0 }, new[] { thumb.GetX(), thumb.GetY() });
            Plugin.Drag(thumb, 0, -1000);
            Assert.Equal(new object[] { 50.0, 0.0 }, new[] { thumb.GetX(), thumb.GetY() });
        }

        [Fact]
        public void ColorPickerIsAColorChooser()
        {
            // ColorPicker is expected to answer a hue drag as ColorChooser does: the thumb moves
            // to 100 and the fill is no longer pure red.
            ColorPicker picker = new ColorPicker();
            Plugin.Show(picker);
            Thumb thumb = (Thumb)picker.FindName("HueSelectorThumb");

            Plugin.Drag(thumb, 100, 0);
            Assert.Equal(100.0, thumb.GetX());
            Shape hueFill = ((Panel)picker.FindName("ColorPickerPanel")).Children.OfType<Shape>().First();
            Assert.NotEqual(Colors.Red, ((SolidColorBrush)hueFill.Fill).Color);
        }
    }
}
