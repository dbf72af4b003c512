/*
 * Control that only sets its default style key, so its template is looked up by type.
 */
using System.Windows.Controls;
using System.Windows;

namespace TweenedControls
{
    public class ColorPicker : Control
    {
        public ColorPicker()
        {
            DefaultStyleKey = typeof(ColorPicker);
        }
    }
}
