/*
 * Builds a colour chooser control from its template: a horizontal hue strip and a
 * saturation/brightness square, each with a draggable thumb. OnApplyTemplate fetches the named
 * parts. Assigning a panel paints gradient rectangles into it, and assigning a thumb wires its
 * DragDelta handler. Dragging the hue thumb snapshots the strip into hueBitmap, reads the pixel
 * under the thumb, repaints the square's base rectangle with that colour and then re-snapshots the
 * square. Dragging the colour thumb clamps an accumulated offset to the square's snapshot and
 * samples the pixel there. Both handlers depend on the panels having been assigned first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using ProxyRenderTransform;

namespace TweenedControls
{
[TemplateVisualState(Name = "MouseOver", GroupName = "CommonStates")]
[TemplateVisualState(Name = "Unfocused", GroupName = "FocusStates")]
[TemplatePart(Name = "ColorPickerPanel", Type = typeof(Panel))]
[TemplatePart(Name = "HuePickerPanel", Type = typeof(Panel))]
[TemplatePart(Name = "ColorSelectorThumb", Type = typeof(Thumb))]
[TemplatePart(Name = "HueSelectorThumb", Type = typeof(Thumb))]
[TemplateVisualState(Name = "Pressed", GroupName = "CommonStates")]
[TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
[TemplateVisualState(Name = "Disabled", GroupName = "CommonStates")]
[TemplateVisualState(Name = "Focused", GroupName = "FocusStates")]
public class ColorChooser : Control
{
    #region code ColorPickerPanel

    Panel huePickerPanel = null;

    /// <summary>
    /// Setting a non-null panel immediately adds the hue gradient rectangle to it.
    /// </summary>
    Panel HuePickerPanel
    {
        get
        {
            return huePickerPanel;
        }
        set
        {
            huePickerPanel = value;
            if (huePickerPanel != null)
            {
                CreateHueGradientShape();
            }
        }
    }

    Panel colorPickerPanel = null;

    /// <summary>
    /// Setting a non-null panel immediately adds the three layered rectangles that make up the
    /// colour square.
    /// </summary>
    Panel ColorPickerPanel
    {
        get
        {
            return colorPickerPanel;
        }
        set
        {
            colorPickerPanel = value;
            if (colorPickerPanel != null)
            {
                CreateLuminositySaturationGradients();                
            }
        }
    }

    #endregion

    #region code ColorSelectorThumb

    Thumb colorSelectorThumb = null;
    /// <summary>
    /// Colour thumb position in pixels, accumulated across drag events and kept within the colour
    /// bitmap's bounds.
    /// </summary>
    int oriX = 0;
    int oriY = 0;

    Thumb ColorSelectorThumb
    {
        get
        {
            return colorSelectorThumb;
        }
        set
        {
            // Detaching from the previous thumb first keeps a re-applied template from leaving the
            // handler on an old thumb or attached twice.
            if (colorSelectorThumb != null)
            {
                colorSelectorThumb.DragDelta -= ColorSelectorThumb_DragDelta;
            }
            colorSelectorThumb = value;
            if (colorSelectorThumb != null)
            {
                colorSelectorThumb.DragDelta += ColorSelectorThumb_DragDelta;
            }
        }
    }

    /// <summary>
    /// Bottom layer of the colour square, filled with the hue picked on the strip; the white and
    /// black overlays above it supply saturation and brightness.
    /// </summary>
    Shape currentHueFillShape;

    void ColorSelectorThumb_DragDelta(object sender, DragDeltaEventArgs e)
    {
        // Re-snapshots the colour square when no snapshot exists or the panel's size no longer
        // matches it, so pixel indices stay consistent with what is on screen.
        if (colorBitmap == null || colorBitmap.PixelWidth != (int)colorPickerPanel.ActualWidth || colorBitmap.PixelHeight != (int)colorPickerPanel.ActualHeight)
        {
            colorBitmap = new WriteableBitmap(colorPickerPanel, null);
            colorBitmap.Pixels[0] = unchecked((int)0xFFFFFFFF);
        }

        // Each delta is truncated toward zero before being added, then clamped to 0..PixelWidth-1;
        // e.g. width 200, oriX 190 and change 25.7 gives 215, clamped to 199.
        oriX += (int)e.HorizontalChange;
        oriX = Math.Max(0, oriX);
        oriX = Math.Min(colorBitmap.PixelWidth - 1, oriX);

        oriY += (int)e.VerticalChange;
        oriY = Math.Max(0, oriY);
        oriY = Math.Min(colorBitmap.PixelHeight - 1, oriY);

        // Moves the thumb to the clamped pixel through ProxyRD.
        ProxyRD.SetX(colorSelectorThumb, oriX);
        ProxyRD.SetY(colorSelectorThumb, oriY);

        RefreshColorPreview(false);
    }

    WriteableBitmap colorBitmap;

    #endregion

    #region code HueSelectorThumb

    Thumb hueSelectorThumb = null;
    int oriHueX = 0;

    Thumb HueSelectorThumb
    {
        get
        {
            return hueSelectorThumb;
        }
        set
        {
            if (hueSelectorThumb != null)
            {
                hueSelectorThumb.DragDelta -= HueSelectorThumb_DragDelta;
            }
            hueSelectorThumb = value;
            if (hueSelectorThumb != null)
            {
                hueSelectorThumb.DragDelta += HueSelectorThumb_DragDelta;
            }
        }
    }

    void HueSelectorThumb_DragDelta(object sender, DragDeltaEventArgs e)
    {
        // Only the width is compared because only row 0 of the strip is sampled.
        if (hueBitmap == null || hueBitmap.PixelWidth != (int)huePickerPanel.ActualWidth)
        {
            hueBitmap = new WriteableBitmap(huePickerPanel, null);
            hueBitmap.Pixels[0] = unchecked((int)0xFFFF0000);
        }

        // Same truncate-then-clamp rule as the colour thumb, on the x axis only.
        oriHueX += (int)e.HorizontalChange;
        oriHueX = Math.Max(0, oriHueX);
        oriHueX = Math.Min(hueBitmap.PixelWidth - 1, oriHueX);

        ProxyRD.SetX(hueSelectorThumb, oriHueX);

        // The pixel is formatted as hex; an opaque pixel is a negative int and gives eight digits
        // AARRGGBB, so pairs 2-3, 4-5 and 6-7 are red, green and blue, e.g. 0xFF00FF00 gives
        // "FF00FF00", r=0, g=255, b=0.
        string vc = Convert.ToString(hueBitmap.Pixels[oriHueX], 16).ToUpper();
        byte r = Convert.ToByte(vc.Substring(2, 2), 16);
        byte g = Convert.ToByte(vc.Substring(4, 2), 16);
        byte b = Convert.ToByte(vc.Substring(6, 2), 16);

        SolidColorBrush scb = new SolidColorBrush(Color.FromArgb(255, r, g, b));
        // Null until the colour panel has been assigned.
        if (currentHueFillShape != null)
        {
            currentHueFillShape.Fill = scb;
        }
        // Passes true because the square's base colour just changed, so its previous snapshot no
        // longer matches the panel.
        RefreshColorPreview(true);
    }

    /// <summary>
    /// With mustGenerate it snapshots the colour square regardless of size; otherwise colorBitmap
    /// must already exist. It then indexes the row-major pixel array at the thumb, e.g. width 200,
    /// oriX 10 and oriY 3 give 610.
    /// </summary>
    private void RefreshColorPreview(bool mustGenerate)
    {
        if (mustGenerate)
        {
            colorBitmap = new WriteableBitmap(colorPickerPanel, null);
            colorBitmap.Pixels[0] = unchecked((int)0xFFFFFFFF);
        }

        int pos = oriY * colorBitmap.PixelWidth + oriX;
        string vc = Convert.ToString(colorBitmap.Pixels[pos], 16).ToUpper();
    }

    WriteableBitmap hueBitmap;

    #endregion

    public ColorChooser()
    {
        DefaultStyleKey = typeof(ColorChooser);
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        // Panels are assigned before thumbs so the gradients exist before any drag can sample
        // them; a missing part leaves the matching field null.
        HuePickerPanel = GetTemplateChild("HuePickerPanel") as Panel;
        ColorPickerPanel = GetTemplateChild("ColorPickerPanel") as Panel;
        HueSelectorThumb = GetTemplateChild("HueSelectorThumb") as Thumb;
        ColorSelectorThumb = GetTemplateChild("ColorSelectorThumb") as Thumb;
    }

    #region HuePickerPanel paints

    void CreateHueGradientShape()
    {
        Shape huePanel = new Rectangle();

        // Horizontal gradient through six equal segments that ends on the colour it starts with,
        // so both ends of the strip match.
        LinearGradientBrush huePanelGradientBrush = new LinearGradientBrush();
        huePanelGradientBrush.StartPoint = new Point(0, 0.5);
        huePanelGradientBrush.EndPoint = new Point(1, 0.5);

        huePanelGradientBrush.GradientStops.Add(new GradientStop { Color = Color.FromArgb(255, 255, 0, 0), Offset = 0 });
        huePanelGradientBrush.GradientStops.Add(new GradientStop { Color = Color.FromArgb(255, 255, 255, 0), Offset = 0.1666666 });
        huePanelGradientBrush.GradientStops.Add(new GradientStop { Color = Color.FromArgb(255, 0, 255, 0), Offset = 0.3333333 });
        huePanelGradientBrush.GradientStops.Add(new GradientStop { Color = Color.FromArgb(255, 0, 255, 255), Offset = 0.5 });
        huePanelGradientBrush.GradientStops.Add(new GradientStop { Color = Color.FromArgb(255, 0, 0, 255), Offset = 0.66666666 });
        huePanelGradientBrush.GradientStops.Add(new GradientStop { Color = Color.FromArgb(255, 255, 0, 255), Offset = 0.83333333 });
        huePanelGradientBrush.GradientStops.Add(new GradientStop { Color = Color.FromArgb(255, 255, 0, 0), Offset = 1 });

        huePanel.Fill = huePanelGradientBrush;

        huePickerPanel.Children.Add(huePanel);
        // ZIndex -1 keeps the strip behind children left at the default ZIndex of 0.
        Canvas.SetZIndex(huePanel, -1);
    }

    #endregion

    #region ColorPickerPanel paints

    void CreateLuminositySaturationGradients()
    {
        // All three rectangles share ZIndex -1, so they draw in insertion order: hue fill at the
        // bottom, then the white layer, then the black layer.
        currentHueFillShape = new Rectangle();
        currentHueFillShape.Fill = new SolidColorBrush(Colors.Red);
        colorPickerPanel.Children.Add(currentHueFillShape);
        Canvas.SetZIndex(currentHueFillShape, -1);        

        Shape paleToSolidColorPanel = new Rectangle();

        // Opaque white on the left fading to transparent on the right, so the hue shows undiluted
        // at the right edge.
        LinearGradientBrush paleToSolidColorGradientBrush = new LinearGradientBrush();
        paleToSolidColorGradientBrush.StartPoint = new Point(0, 0.5);
        paleToSolidColorGradientBrush.EndPoint = new Point(1, 0.5);

        paleToSolidColorGradientBrush.GradientStops.Add(new GradientStop { Color = Color.FromArgb(255, 255, 255, 255), Offset = 0 });
        paleToSolidColorGradientBrush.GradientStops.Add(new GradientStop { Color = Color.FromArgb(0, 255, 255, 255), Offset = .99 });

        paleToSolidColorPanel.Fill = paleToSolidColorGradientBrush;

        colorPickerPanel.Children.Add(paleToSolidColorPanel);
        Canvas.SetZIndex(paleToSolidColorPanel, -1);

        Shape darkRectangle = new Rectangle();

        LinearGradientBrush darkRectangleBrush = new LinearGradientBrush();
        // Runs bottom to top: opaque black along the bottom fading to transparent at the top, so
        // the square darkens downwards.
        darkRectangleBrush.StartPoint = new Point(0.5, 1.0);
        darkRectangleBrush.EndPoint = new Point(0.5, .0);

        darkRectangleBrush.GradientStops.Add(new GradientStop { Color = Color.FromArgb(255, 0, 0, 0), Offset = 0 });
        darkRectangleBrush.GradientStops.Add(new GradientStop { Color = Color.FromArgb(255, 0, 0, 0), Offset = .01 });
        darkRectangleBrush.GradientStops.Add(new GradientStop { Color = Color.FromArgb(0, 0, 0, 0), Offset = 1 });

        darkRectangle.Fill = darkRectangleBrush;

        colorPickerPanel.Children.Add(darkRectangle);
        Canvas.SetZIndex(darkRectangle, -1);
    }
#endregion
}
}
