/*
 * Gives any FrameworkElement extension methods that read and write single render transform and
 * plane projection values, so callers never build the transform objects themselves. Every get and
 * set first runs an initializer that either adopts the element's existing TransformGroup laid out
 * as scale, skew, rotate, translate, or builds that four-child group. The children are then cached
 * per element in static dictionaries that all elements share. The projection methods work the same
 * way against a separate PlaneProjection cache. The static PropertyPath fields point at the same
 * child indexes, so animations aimed at them drive the transforms these methods change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections;
using System.Collections.Generic;

namespace ProxyRenderTransform
{
    static public class ProxyRD
    {
        #region PropertyPath
        /// <summary>
        /// Each path's index must match the order in which initialize adds children: 0 scale, 1
        /// skew, 2 rotate, 3 translate. If those Add calls were reordered without changing these
        /// indexes, an animation would target a child of the wrong type.
        /// </summary>
        static public PropertyPath _SCALE_X_PATH = new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)");
        static public PropertyPath _SCALE_Y_PATH = new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleY)");
        static public PropertyPath _TRANSLATE_X_PATH = new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[3].(TranslateTransform.X)");
        static public PropertyPath _TRANSLATE_Y_PATH = new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[3].(TranslateTransform.Y)");

        static public PropertyPath _SKEW_X_PATH = new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[1].(SkewTransform.AngleX)");
        static public PropertyPath _SKEW_Y_PATH = new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[1].(SkewTransform.AngleY)");

        static public PropertyPath _ROTATE_PATH = new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(RotateTransform.Angle)");
        #endregion

        #region RenderTransform
        /// <summary>
        /// One entry per element in each dictionary, keyed by the element itself. Entries are added
        /// here and never removed, so each element stays referenced by these dictionaries for as
        /// long as the class is loaded.
        /// </summary>
        private static IDictionary<FrameworkElement, TransformGroup> MyTransformDic = new Dictionary<FrameworkElement, TransformGroup>();
        private static IDictionary<FrameworkElement, ScaleTransform> MyScaleDic = new Dictionary<FrameworkElement, ScaleTransform>();
        private static IDictionary<FrameworkElement, SkewTransform> MySkewDic = new Dictionary<FrameworkElement, SkewTransform>();
        private static IDictionary<FrameworkElement, RotateTransform> MyRotateDic = new Dictionary<FrameworkElement, RotateTransform>();
        private static IDictionary<FrameworkElement, TranslateTransform> MyTranslateDic = new Dictionary<FrameworkElement, TranslateTransform>();

        /// <summary>
        /// Runs on every get and set. Reuses an existing TransformGroup when the element already
        /// has one in that layout, otherwise builds the four-child group and makes it the
        /// element's RenderTransform.
        /// </summary>
        private static void initialize(FrameworkElement E)
        {
            TransformGroup group;
            try
            {
                // The cast yields null when RenderTransform is not a TransformGroup, for example a
                // lone RotateTransform. Reading Children then throws, and control goes to the
                // catch branch.
                int num = ((E.RenderTransform as TransformGroup).Children).Count;
                group = E.RenderTransform as TransformGroup;

                // Only the first visit registers the element. Later calls find the key and leave
                // the dictionaries alone, so the cached children stay the ones found or built on
                // that first visit.
                if (!MyTransformDic.ContainsKey(E))
                {
                    // An existing group is kept only when it follows the 0 to 3 layout. A group
                    // with fewer children, or a child of another type, throws on these reads
                    // before any dictionary holds this element, and falls into the catch branch.
                    ScaleTransform scale = (ScaleTransform)group.Children[0];
                    SkewTransform skew = (SkewTransform)group.Children[1];
                    RotateTransform rotate = (RotateTransform)group.Children[2];
                    TranslateTransform translate = (TranslateTransform)group.Children[3];
                    MyTransformDic.Add(E, group);
                    MyScaleDic.Add(E, scale);
                    MySkewDic.Add(E, skew);
                    MyRotateDic.Add(E, rotate);
                    MyTranslateDic.Add(E, translate);
                }
            }
            catch (Exception)
            {
                // A group of the element's own that doesn't follow the layout is left untouched;
                // the element gets a new group in its place.
                group = new TransformGroup();

                // Centers scale, skew and rotation on the element's middle. This is only set when
                // this class builds the group, so an element that arrived with its own group in the
                // layout keeps its origin.
                E.RenderTransformOrigin = new Point(0.5, 0.5);

                // The nodes are cached first and then added to the group from the dictionaries.
                // That makes the group's children and the cached nodes the same instances, so a
                // value written through a setter changes the child the group renders.
                MyScaleDic.Add(E, new ScaleTransform());
                MySkewDic.Add(E, new SkewTransform());
                MyRotateDic.Add(E, new RotateTransform());
                MyTranslateDic.Add(E, new TranslateTransform());

                group.Children.Add(MyScaleDic[E]);
                group.Children.Add(MySkewDic[E]);
                group.Children.Add(MyRotateDic[E]);
                group.Children.Add(MyTranslateDic[E]);

                MyTransformDic.Add(E, group);

                // Assigning the group replaces any RenderTransform the element had, including a
                // plain non-group transform, whose values no longer apply to the element.
                E.RenderTransform = MyTransformDic[E];
            }
        }

        /// <summary>
        /// The node getters return the live child from the group, so a caller can set or animate it
        /// directly. For example, setting Angle to 45 on GetRotateNode() has the same effect as
        /// SetRotate(45).
        /// </summary>
        public static ScaleTransform GetScaleNode(this FrameworkElement E)
        {
            initialize(E);
            return MyScaleDic[E];
        }
        public static SkewTransform GetSkewNode(this FrameworkElement E)
        {
            initialize(E);
            return MySkewDic[E];
        }
        public static RotateTransform GetRotateNode(this FrameworkElement E)
        {
            initialize(E);
            return MyRotateDic[E];
        }
        public static TranslateTransform GetTranslateNode(this FrameworkElement E)
        {
            initialize(E);
            return MyTranslateDic[E];
        }

        /// <summary>
        /// Each setter writes through SetValue on the cached child and returns the value it was
        /// given, so it can be used inside an expression. SetX(E, 20) moves the element 20 units
        /// right through the translate child at index 3.
        /// </summary>
        public static double SetX(this FrameworkElement E, double Value)
        {
            initialize(E);
            MyTranslateDic[E].SetValue(TranslateTransform.XProperty, Value);
            return Value;
        }
        /// <summary>
        /// The render transform getters return the dependency property value boxed as object, so
        /// callers must cast it; after SetX(E, 20) the result unboxes to 20.0. GetValue reads the
        /// effective value, so a running animation's current value shows up here.
        /// </summary>
        public static object GetX(this FrameworkElement E)
        {
            initialize(E);
            return MyTranslateDic[E].GetValue(TranslateTransform.XProperty);
        }
        public static double SetY(this FrameworkElement E, double Value)
        {
            initialize(E);
            MyTranslateDic[E].SetValue(TranslateTransform.YProperty, Value);
            return Value;
        }
        public static object GetY(this FrameworkElement E)
        {
            initialize(E);
            return MyTranslateDic[E].GetValue(TranslateTransform.YProperty);
        }
        /// <summary>
        /// Scaling happens about RenderTransformOrigin. With the 0.5, 0.5 origin set for a newly
        /// built group, SetScaleX(E, 2) widens the element equally to both sides of its middle.
        /// </summary>
        public static double SetScaleX(this FrameworkElement E, double Value)
        {
            initialize(E);
            MyScaleDic[E].SetValue(ScaleTransform.ScaleXProperty, Value);
            return Value;
        }
        public static object GetScaleX(this FrameworkElement E)
        {
            initialize(E);
            return MyScaleDic[E].GetValue(ScaleTransform.ScaleXProperty);
        }
        public static double SetScaleY(this FrameworkElement E, double Value)
        {
            initialize(E);
            MyScaleDic[E].SetValue(ScaleTransform.ScaleYProperty, Value);
            return Value;
        }
        public static object GetScaleY(this FrameworkElement E)
        {
            initialize(E);
            return MyScaleDic[E].GetValue(ScaleTransform.ScaleYProperty);
        }
        /// <summary>
        /// Skew angles are in degrees; SetSkewX(E, 30) slants the element's vertical edges by 30
        /// degrees.
        /// </summary>
        public static double SetSkewX(this FrameworkElement E, double Value)
        {
            initialize(E);
            MySkewDic[E].SetValue(SkewTransform.AngleXProperty, Value);
            return Value;
        }
        public static object GetSkewX(this FrameworkElement E)
        {
            initialize(E);
            return MySkewDic[E].GetValue(SkewTransform.AngleXProperty);
        }
        public static double SetSkewY(this FrameworkElement E, double Value)
        {
            initialize(E);
            MySkewDic[E].SetValue(SkewTransform.AngleYProperty, Value);
            return Value;
        }
        public static object GetSkewY(this FrameworkElement E)
        {
            initialize(E);
            return MySkewDic[E].GetValue(SkewTransform.AngleYProperty);
        }
        /// <summary>
        /// This rotation is in degrees clockwise around the render origin. It acts on the 2D rotate
        /// child at index 2 and is separate from the projection rotations further down.
        /// </summary>
        public static double SetRotate(this FrameworkElement E, double Value)
        {
            initialize(E);
            MyRotateDic[E].SetValue(RotateTransform.AngleProperty, Value);
            return Value;
        }
        public static object GetRotate(this FrameworkElement E)
        {
            initialize(E);
            return MyRotateDic[E].GetValue(RotateTransform.AngleProperty);
        }
        #endregion

        #region RenderTransform Projection
        /// <summary>
        /// Holds one PlaneProjection per element. It is kept apart from the render transform
        /// dictionaries, and neither set of methods touches the other's state.
        /// </summary>
        private static IDictionary<FrameworkElement, PlaneProjection> MyProjectionDic = new Dictionary<FrameworkElement, PlaneProjection>();

        /// <summary>
        /// Creates a PlaneProjection only when the element has no projection, so an existing
        /// projection is reused rather than replaced. The element is registered on its first visit,
        /// and the cached value is not refreshed after that.
        /// </summary>
        private static void initializeProjection(FrameworkElement E)
        {
            if (E.Projection == null)
            {
                E.Projection = new PlaneProjection();
            }
            if (!MyProjectionDic.ContainsKey(E))
            {
                MyProjectionDic.Add(E, E.Projection as PlaneProjection);
            }
        }

        /// <summary>
        /// Projection rotations are in degrees about the X, Y and Z axes and give a 3D-looking
        /// tilt; SetRotateY(E, 180) turns the element to show its back.
        /// </summary>
        public static double SetRotateX(this FrameworkElement E, double Value)
        {
            initializeProjection(E);
            MyProjectionDic[E].RotationX = Value;
            return Value;
        }

        /// <summary>
        /// The projection getters return the property directly as a double, unlike the boxed object
        /// returned by the render transform getters.
        /// </summary>
        public static double GetRotateX(this FrameworkElement E)
        {
            initializeProjection(E);
            return MyProjectionDic[E].RotationX;
        }

        public static double SetRotateY(this FrameworkElement E, double Value)
        {
            initializeProjection(E);
            MyProjectionDic[E].RotationY = Value;
            return Value;
        }

        public static double GetRotateY(this FrameworkElement E)
        {
            initializeProjection(E);
            return MyProjectionDic[E].RotationY;
        }

        public static double SetRotateZ(this FrameworkElement E, double Value)
        {
            initializeProjection(E);
            MyProjectionDic[E].RotationZ = Value;
            return Value;
        }

        public static double GetRotateZ(this FrameworkElement E)
        {
            initializeProjection(E);
            return MyProjectionDic[E].RotationZ;
        }

        /// <summary>
        /// Local offsets move the element along its own plane as rotated by the projection, while
        /// the global offsets below move it along the screen's axes.
        /// </summary>
        public static double SetLocalX(this FrameworkElement E, double Value)
        {
            initializeProjection(E);
            MyProjectionDic[E].LocalOffsetX = Value;
            return Value;
        }

        public static double GetLocalX(this FrameworkElement E)
        {
            initializeProjection(E);
            return MyProjectionDic[E].LocalOffsetX;
        }

        public static double SetLocalY(this FrameworkElement E, double Value)
        {
            initializeProjection(E);
            MyProjectionDic[E].LocalOffsetY = Value;
            return Value;
        }

        public static double GetLocalY(this FrameworkElement E)
        {
            initializeProjection(E);
            return MyProjectionDic[E].LocalOffsetY;
        }

        public static double SetLocalZ(this FrameworkElement E, double Value)
        {
            initializeProjection(E);
            MyProjectionDic[E].LocalOffsetZ = Value;
            return Value;
        }

        public static double GetLocalZ(this FrameworkElement E)
        {
            initializeProjection(E);
            return MyProjectionDic[E].LocalOffsetZ;
        }


        public static double SetGlobalX(this FrameworkElement E, double Value)
        {
            initializeProjection(E);
            MyProjectionDic[E].GlobalOffsetX = Value;
            return Value;
        }

        public static double GetGlobalX(this FrameworkElement E)
        {
            initializeProjection(E);
            return MyProjectionDic[E].GlobalOffsetX;
        }

        public static double SetGlobalY(this FrameworkElement E, double Value)
        {
            initializeProjection(E);
            MyProjectionDic[E].GlobalOffsetY = Value;
            return Value;
        }

        public static double GetGlobalY(this FrameworkElement E)
        {
            initializeProjection(E);
            return MyProjectionDic[E].GlobalOffsetY;
        }

        public static double SetGlobalZ(this FrameworkElement E, double Value)
        {
            initializeProjection(E);
            MyProjectionDic[E].GlobalOffsetZ = Value;
            return Value;
        }

        public static double GetGlobalZ(this FrameworkElement E)
        {
            initializeProjection(E);
            return MyProjectionDic[E].GlobalOffsetZ;
        }


        /// <summary>
        /// CenterX and CenterY are relative to the element's size, with 0.5 as the middle, while
        /// CenterZ is in absolute units. So SetCenterX(E, 0) makes a Y rotation swing around the
        /// left edge.
        /// </summary>
        public static double SetCenterX(this FrameworkElement E, double Value)
        {
            initializeProjection(E);
            MyProjectionDic[E].CenterOfRotationX = Value;
            return Value;
        }

        public static double GetCenterX(this FrameworkElement E)
        {
            initializeProjection(E);
            return MyProjectionDic[E].CenterOfRotationX;
        }

        public static double SetCenterY(this FrameworkElement E, double Value)
        {
            initializeProjection(E);
            MyProjectionDic[E].CenterOfRotationY = Value;
            return Value;
        }

        public static double GetCenterY(this FrameworkElement E)
        {
            initializeProjection(E);
            return MyProjectionDic[E].CenterOfRotationY;
        }

        public static double SetCenterZ(this FrameworkElement E, double Value)
        {
            initializeProjection(E);
            MyProjectionDic[E].CenterOfRotationZ = Value;
            return Value;
        }

        public static double GetCenterZ(this FrameworkElement E)
        {
            initializeProjection(E);
            return MyProjectionDic[E].CenterOfRotationZ;
        }

        #endregion
    }
}
