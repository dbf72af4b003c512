// Stands in for the Silverlight runtime, which can't be had here: the types of System.Windows.Media
// and System.Windows.Media.Imaging that this repository's code calls, and no others.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Shapes;
using StbImageSharp;

namespace System.Windows.Media
{
    public class Transform : DependencyObject
    {
    }

    public sealed class TransformGroup : Transform
    {
        public List<Transform> Children { get; } = new List<Transform>();
    }

    /// <summary>
    /// These transforms carry only their property keys, read through GetValue and SetValue;
    /// Silverlight's also expose ScaleX, Angle, X and the like as properties, and each has a Value
    /// matrix.
    /// </summary>
    public sealed class ScaleTransform : Transform
    {
        public static readonly DependencyProperty ScaleXProperty = new DependencyProperty(1.0);
        public static readonly DependencyProperty ScaleYProperty = new DependencyProperty(1.0);
    }

    public sealed class SkewTransform : Transform
    {
        public static readonly DependencyProperty AngleXProperty = new DependencyProperty(0.0);
        public static readonly DependencyProperty AngleYProperty = new DependencyProperty(0.0);
    }

    public sealed class RotateTransform : Transform
    {
        public static readonly DependencyProperty AngleProperty = new DependencyProperty(0.0);
    }

    public sealed class TranslateTransform : Transform
    {
        public static readonly DependencyProperty XProperty = new DependencyProperty(0.0);
        public static readonly DependencyProperty YProperty = new DependencyProperty(0.0);
    }

    public class Projection
    {
    }

    public sealed class PlaneProjection : Projection
    {
        public double RotationX { get; set; }
        public double RotationY { get; set; }
        public double RotationZ { get; set; }
        public double LocalOffsetX { get; set; }
        public double LocalOffsetY { get; set; }
        public double LocalOffsetZ { get; set; }
        public double GlobalOffsetX { get; set; }
        public double GlobalOffsetY { get; set; }
        public double GlobalOffsetZ { get; set; }
        public double CenterOfRotationX { get; set; } = 0.5;
        public double CenterOfRotationY { get; set; } = 0.5;
        public double CenterOfRotationZ { get; set; }
    }

    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }

        public override string ToString()
        {
            return "#" + A.ToString("X2") + R.ToString("X2") + G.ToString("X2") + B.ToString("X2");
        }
    }

    public static class Colors
    {
        public static Color Red { get { return Color.FromArgb(255, 255, 0, 0); } }
    }

    public enum Stretch { None, Fill, Uniform, UniformToFill }

    public class ImageSource
    {
    }

    public abstract class Brush
    {
        // The colour that the brush paints at a point relative to the area it fills.
        internal abstract Color ColorAt(Point point);
    }

    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }

        internal override Color ColorAt(Point point)
        {
            return Color;
        }
    }

    public sealed class GradientStop
    {
        public Color Color { get; set; }
        public double Offset { get; set; }
    }

    public sealed class LinearGradientBrush : Brush
    {
        public Point StartPoint { get; set; }
        /// <summary>
        /// EndPoint starts at (0,0) in this stub, unlike Silverlight, where a LinearGradientBrush's
        /// EndPoint starts at (1,1).
        /// </summary>
        public Point EndPoint { get; set; }
        public List<GradientStop> GradientStops { get; } = new List<GradientStop>();

        // The point's offset along StartPoint to EndPoint, its colour mixed from the stops around it.
        internal override Color ColorAt(Point point)
        {
            double dx = EndPoint.X - StartPoint.X, dy = EndPoint.Y - StartPoint.Y;
            double offset = ((point.X - StartPoint.X) * dx + (point.Y - StartPoint.Y) * dy) / (dx * dx + dy * dy);
            GradientStop before = GradientStops.LastOrDefault(s => s.Offset <= offset) ?? GradientStops.First();
            GradientStop after = GradientStops.FirstOrDefault(s => s.Offset >= offset) ?? GradientStops.Last();
            double part = after.Offset > before.Offset ? (offset - before.Offset) / (after.Offset - before.Offset) : 0;
            return Color.FromArgb(Mix(before.Color.A, after.Color.A, part), Mix(before.Color.R, after.Color.R, part),
                Mix(before.Color.G, after.Color.G, part), Mix(before.Color.B, after.Color.B, part));
        }

        static byte Mix(byte from, byte to, double part)
        {
            return (byte)Math.Round(from + (to - from) * part);
        }
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapSource : ImageSource
    {
        public int PixelWidth { get; protected set; }
        public int PixelHeight { get; protected set; }
    }

    public sealed class BitmapImage : BitmapSource
    {
        // Decodes the picture's size from the file that the relative Uri names in the application's folder.
        public BitmapImage(Uri uriSource)
        {
            // Here the size is read at once from the file beside the application, or stays 0 when
            // there is none; in Silverlight a BitmapImage's pixel size is known only once the
            // image has opened.
            UriSource = uriSource;
            string file = Path.Combine(AppContext.BaseDirectory, uriSource.OriginalString);
            if (File.Exists(file))
            {
                using (FileStream stream = File.OpenRead(file))
                {
                    ImageInfo info = ImageInfo.FromStream(stream).Value;
                    PixelWidth = info.Width;
                    PixelHeight = info.Height;
                }
            }
        }

        public Uri UriSource { get; }
    }

    public sealed class WriteableBitmap : BitmapSource
    {
        // Draws a panel's shapes, in Canvas.ZIndex order then child order, each filling the panel
        // with its Fill and laid over those below it by its alpha. Other children aren't drawn.
        public WriteableBitmap(UIElement element, Transform transform)
        {
            // The transform argument is ignored here; Silverlight applies it to the element while
            // rendering it into the bitmap.
            FrameworkElement frameworkElement = (FrameworkElement)element;
            PixelWidth = (int)frameworkElement.ActualWidth;
            PixelHeight = (int)frameworkElement.ActualHeight;
            Pixels = new int[PixelWidth * PixelHeight];
            Shape[] shapes = ((element as Panel)?.Children.OfType<Shape>() ?? new Shape[0])
                .OrderBy(s => (int)s.GetValue(Canvas.ZIndexProperty)).ToArray();
            for (int y = 0; y < PixelHeight; y++)
            {
                for (int x = 0; x < PixelWidth; x++)
                {
                    Point point = new Point((x + 0.5) / PixelWidth, (y + 0.5) / PixelHeight);
                    double a = 0, r = 0, g = 0, b = 0;
                    foreach (Shape shape in shapes)
                    {
                        Color color = shape.Fill.ColorAt(point);
                        double alpha = color.A / 255.0;
                        a = color.A + a * (1 - alpha);
                        r = color.R * alpha + r * (1 - alpha);
                        g = color.G * alpha + g * (1 - alpha);
                        b = color.B * alpha + b * (1 - alpha);
                    }
                    Pixels[y * PixelWidth + x] = unchecked((int)((uint)Math.Round(a) << 24 | (uint)Math.Round(r) << 16 | (uint)Math.Round(g) << 8 | (uint)Math.Round(b)));
                }
            }
        }

        public int[] Pixels { get; }
    }
}
