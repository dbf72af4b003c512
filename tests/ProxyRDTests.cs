/*
 * Checks ProxyRD's extension methods on Rectangles. The 2D setters build or reuse a four-part
 * TransformGroup in RenderTransform, and the 3D setters build or reuse a PlaneProjection. The
 * getters read back set values or defaults.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using ProxyRenderTransform;
using Xunit;

// ProxyRD and the plug-in stand-in keep static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class ProxyRDTests
    {
        [Fact]
        public void Transform2D()
        {
            Rectangle element = new Rectangle();
            // A bare element has no RenderTransform, so the first call is expected to create a
            // group of Scale, Skew, Rotate and Translate, in that order, and set the origin to
            // (0.5, 0.5).
            element.SetX(10);
            element.SetScaleY(2);
            element.SetRotate(30);

            TransformGroup group = Assert.IsType<TransformGroup>(element.RenderTransform);
            Assert.Collection(group.Children,
                child => Assert.Same(element.GetScaleNode(), Assert.IsType<ScaleTransform>(child)),
                child => Assert.Same(element.GetSkewNode(), Assert.IsType<SkewTransform>(child)),
                child => Assert.Same(element.GetRotateNode(), Assert.IsType<RotateTransform>(child)),
                child => Assert.Same(element.GetTranslateNode(), Assert.IsType<TranslateTransform>(child)));
            Assert.Equal(new Point(0.5, 0.5), element.RenderTransformOrigin);
            // Values never set read the transforms' defaults: Y 0, ScaleX 1, SkewX 0.
            Assert.Equal(new object[] { 10.0, 0.0, 1.0, 2.0, 0.0, 30.0 },
                new[] { element.GetX(), element.GetY(), element.GetScaleX(), element.GetScaleY(), element.GetSkewX(), element.GetRotate() });

            TransformGroup own = new TransformGroup();
            own.Children.AddRange(new Transform[] { new ScaleTransform(), new SkewTransform(), new RotateTransform(), new TranslateTransform() });
            // A group already laid out as Scale, Skew, Rotate and Translate is kept with its
            // origin left at (0,0), and SetSkewY writes to its second child.
            Rectangle keeper = new Rectangle { RenderTransform = own };
            keeper.SetSkewY(15);
            Assert.Same(own, keeper.RenderTransform);
            Assert.Equal(new Point(0, 0), keeper.RenderTransformOrigin);
            Assert.Equal(15.0, own.Children[1].GetValue(SkewTransform.AngleYProperty));

            TransformGroup shortGroup = new TransformGroup();
            shortGroup.Children.AddRange(new Transform[] { new ScaleTransform(), new SkewTransform() });
            // A two-child group is not reused: the setter puts a new four-child group in its place
            // and leaves the old one as it was.
            Rectangle rebuilt = new Rectangle { RenderTransform = shortGroup };
            rebuilt.SetX(5);
            Assert.Equal(2, shortGroup.Children.Count);
            Assert.Equal(4, Assert.IsType<TransformGroup>(rebuilt.RenderTransform).Children.Count);
            Assert.Equal(5.0, rebuilt.GetX());
        }

        [Fact]
        public void Projection3D()
        {
            Rectangle element = new Rectangle();
            element.SetRotateY(45);
            element.SetLocalZ(3);
            element.SetGlobalX(-2);

            PlaneProjection projection = Assert.IsType<PlaneProjection>(element.Projection);
            Assert.Equal(new[] { 45.0, 3.0, -2.0 }, new[] { projection.RotationY, projection.LocalOffsetZ, projection.GlobalOffsetX });
            // Reads with nothing set fall back on PlaneProjection's defaults: rotation 0, centre
            // of rotation (0.5, 0.5, 0).
            Assert.Equal(new[] { 0.0, 0.5, 0.5, 0.0 }, new[] { element.GetRotateX(), element.GetCenterX(), element.GetCenterY(), element.GetCenterZ() });

            PlaneProjection own = new PlaneProjection();
            // An existing PlaneProjection is reused and written to, not replaced.
            Rectangle keeper = new Rectangle { Projection = own };
            keeper.SetCenterX(0.25);
            Assert.Same(own, keeper.Projection);
            Assert.Equal(0.25, own.CenterOfRotationX);
        }
    }
}
