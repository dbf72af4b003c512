// Stands in for the Silverlight runtime, which can't be had here: the types of System.Windows.Media
// and System.Windows.Media.Imaging that this repository's code calls, and no others.
using System.Collections.Generic;
using System.IO;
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
    }

    public static class Colors
    {
        public static Color Red { get { return Color.FromArgb(255, 255, 0, 0); } }
    }

    public enum Stretch { None, Fill, Uniform, UniformToFill }

    public class ImageSource
    {
    }

    public class Brush
    {
    }

    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public sealed class GradientStop
    {
        public Color Color { get; set; }
        public double Offset { get; set; }
    }

    public sealed class LinearGradientBrush : Brush
    {
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public List<GradientStop> GradientStops { get; } = new List<GradientStop>();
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
        public WriteableBitmap(UIElement element, Transform transform)
        {
            FrameworkElement frameworkElement = (FrameworkElement)element;
            PixelWidth = (int)frameworkElement.Width;
            PixelHeight = (int)frameworkElement.Height;
            Pixels = new int[PixelWidth * PixelHeight];
        }

        public int[] Pixels { get; }
    }
}
