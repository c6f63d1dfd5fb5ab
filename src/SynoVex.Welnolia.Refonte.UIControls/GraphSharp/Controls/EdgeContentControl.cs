/*
 * Places a content control, such as an edge label, at a point along a GraphSharp edge and can
 * rotate it to follow the edge. On each LayoutUpdated pass it walks up the visual tree to the
 * enclosing EdgeControl and reads the source and target vertex positions from GraphCanvas. It
 * pulls both endpoints in to the vertex borders, then finds the route segment where the Offset
 * fraction of the total length falls. It then arranges itself there at its desired size. Offset is
 * coerced into 0..1, and any change invalidates arrange.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SynoVex.Welnolia.Refonte.UIControls.GraphSharp.Controls
{
    public class EdgeContentControl : ContentControl
    {
        /// <summary>
        /// The default of 0.5 puts the label halfway along the edge. The same value also sets the
        /// horizontal anchor point within the label itself.
        /// </summary>
        public static readonly DependencyProperty OffsetProperty =
            DependencyProperty.Register("Offset", typeof(double), typeof(EdgeContentControl), new UIPropertyMetadata(0.5, OffsetChangedCallback, CoerceOffsetCallback));

        public static readonly DependencyProperty RotateCompetelyProperty =
            DependencyProperty.Register("RotateCompetely", typeof(bool), typeof(EdgeContentControl), new UIPropertyMetadata(false));

        public static readonly DependencyProperty RotateMax90Property =
            DependencyProperty.Register("RotateMax90", typeof(bool), typeof(EdgeContentControl), new UIPropertyMetadata(false));

        public double Offset
        {
            get
            {
                return (double)GetValue(OffsetProperty);
            }
            set
            {
                SetValue(OffsetProperty, value);
            }
        }

        /// <summary>
        /// Clamps to 0..1, so 1.5 becomes 1.0 and -0.2 becomes 0.0. Values already inside the range
        /// are returned unchanged.
        /// </summary>
        static object CoerceOffsetCallback(DependencyObject o, object value)
        {
            var x = (double)value;
            if (x < 0) return 0.0;
            if (x > 1) return 1.0;
            return value;
        }

        static void OffsetChangedCallback(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((EdgeContentControl)o).InvalidateArrange();
        }

        public bool RotateCompetely
        {
            get
            {
                return (bool)GetValue(RotateCompetelyProperty);
            }
            set
            {
                SetValue(RotateCompetelyProperty, value);
            }
        }

        public bool RotateMax90
        {
            get
            {
                return (bool)GetValue(RotateMax90Property);
            }
            set
            {
                SetValue(RotateMax90Property, value);
            }
        }

        public EdgeContentControl()
        {
            LayoutUpdated += EdgeContentControl_LayoutUpdated;
        }

        /// <summary>
        /// Returns the nearest EdgeControl at or above the given element, or null if the root is
        /// reached without one.
        /// </summary>
        global::GraphSharp.Controls.EdgeControl GetEdgeControl(DependencyObject parent)
        {
            while (parent != null)
            {
                var ec = parent as global::GraphSharp.Controls.EdgeControl;
                if (ec != null)
                {
                    return ec;
                }
                parent = VisualTreeHelper.GetParent(parent);
            }
            return null;
        }

        /// <summary>
        /// Screen Y grows downward, so the Y difference is reversed to give a mathematical angle in
        /// radians. A target straight below the source gives -π/2.
        /// </summary>
        static double GetAngleBetweenPoints(Point point1, Point point2)
        {
            // calculate angle in radians
            var ang = Math.Atan2(point1.Y - point2.Y, point2.X - point1.X);
            return (ang);
        }

        static double GetDistanceBetweenPoints(Point point1, Point point2)
        {
            return Math.Sqrt(Math.Pow(point2.X - point1.X, 2) + Math.Pow(point2.Y - point1.Y, 2));
        }

        double GetLabelDistance(double edgeLength)
        {
            return edgeLength * Offset;
        }

        /// <summary>
        /// Returns the fraction of the way from value toward src at which the line enters the range
        /// srcMin..srcMax, or 0 when value already lies inside it. Example: src 100, range 80..120,
        /// value 0 gives (80-0)/(100-0) = 0.8.
        /// </summary>
        static double FindFactor(double value, double src, double srcMin, double srcMax)
        {
            if (value < srcMin)
            {
                return (srcMin - value) / (src - value);
            }
            else if (value > srcMax)
            {
                return (value - srcMax) / (value - src);
            }
            return 0.0;
        }

        /// <summary>
        /// Treats each vertex position as the center of its box and moves both ends onto the box
        /// borders along the center line. The larger of the X and Y factors gives the point where
        /// the line enters each box. If s + d is not above 1, the boxes overlap along the line and
        /// the centers are kept.
        /// </summary>
        static void GetAttachPoints(Point src, double srcWidth, double srcHeight, Point dst, double dstWidth, double dstHeight, out Point newSrc, out Point newDst)
        {
            var sx1 = src.X - srcWidth / 2;
            var sx2 = src.X + srcWidth / 2;
            var sy1 = src.Y - srcHeight / 2;
            var sy2 = src.Y + srcHeight / 2;

            var dx1 = dst.X - dstWidth / 2;
            var dx2 = dst.X + dstWidth / 2;
            var dy1 = dst.Y - dstHeight / 2;
            var dy2 = dst.Y + dstHeight / 2;

            var s = Math.Max(FindFactor(dst.X, src.X, sx1, sx2), FindFactor(dst.Y, src.Y, sy1, sy2));
            var d = Math.Max(FindFactor(src.X, dst.X, dx1, dx2), FindFactor(src.Y, dst.Y, dy1, dy2));

            if (s + d > 1)
            {
                newSrc = dst + s * (src - dst);
                newDst = src + d * (dst - src);
            }
            else
            {
                newSrc = src;
                newDst = dst;
            }
        }

        void EdgeContentControl_LayoutUpdated(object sender, EventArgs e)
        {
            Rearrange();
        }

        void Rearrange()
        {
            if (!IsLoaded) return;

            var edgeControl = GetEdgeControl(VisualParent);
            if (edgeControl == null)
                return;

            var source = edgeControl.Source;
            var src = new Point { X = global::GraphSharp.Controls.GraphCanvas.GetX(source), Y = global::GraphSharp.Controls.GraphCanvas.GetY(source) };
            var target = edgeControl.Target;
            var dst = new Point { X = global::GraphSharp.Controls.GraphCanvas.GetX(target), Y = global::GraphSharp.Controls.GraphCanvas.GetY(target) };

            GetAttachPoints(src, source.ActualWidth, source.ActualHeight, dst, target.ActualWidth, target.ActualHeight, out src, out dst);

            var labelDistance = 0.0;
            // Without route points, the label distance is a fraction of the straight clipped
            // length. With route points, it is a fraction of the whole polyline from src through
            // each route point to dst.
            var routePoints = edgeControl.RoutePoints;
            if (routePoints == null)
            {
                labelDistance = GetLabelDistance(GetDistanceBetweenPoints(src, dst));
            }
            else
            {
                for (var i = 0; i <= routePoints.Length; i++)
                {
                    if (i == 0)
                    {
                        labelDistance += GetDistanceBetweenPoints(src, routePoints[0]);
                    }
                    else if (i == routePoints.Length)
                    {
                        labelDistance += GetDistanceBetweenPoints(routePoints[routePoints.Length - 1], dst);
                    }
                    else
                    {
                        labelDistance += GetDistanceBetweenPoints(routePoints[i - 1], routePoints[i]);
                    }
                }
                labelDistance = GetLabelDistance(labelDistance);
                var segmentSrc = src;
                var segmentDst = dst;
                // Walks the segments again, subtracting each segment's length until the remaining
                // distance fits within one. Afterwards src and dst are that segment's ends, and
                // labelDistance is measured from its start. Example: segments 30, 50 and 20 with
                // Offset 0.5 give a distance of 50, which leaves 20 into the second segment.
                for (var i = 0; i <= routePoints.Length; i++)
                {
                    double rl;
                    if (i == 0)
                    {
                        rl = GetDistanceBetweenPoints(segmentSrc = src, segmentDst = routePoints[0]);
                    }
                    else if (i == routePoints.Length)
                    {
                        rl = GetDistanceBetweenPoints(segmentSrc = routePoints[routePoints.Length - 1], segmentDst = dst);
                    }
                    else
                    {
                        rl = GetDistanceBetweenPoints(segmentSrc = routePoints[i - 1], segmentDst = routePoints[i]);
                    }
                    if (rl >= labelDistance)
                    {
                        break;
                    }
                    labelDistance -= rl;
                }
                src = segmentSrc;
                dst = segmentDst;
            }

            var p = src;
            var s = DesiredSize;
            var angle = GetAngleBetweenPoints(src, dst);
            // Negating and converting to whole degrees gives the clockwise angle that
            // RotateTransform uses. A segment pointing straight down gives 90.
            var roAngle = (int)(-angle * 180 / Math.PI);
            double dIndex;
            if (RotateCompetely)
                dIndex = Offset;
            else if (RotateMax90)
            {
                // Angles beyond ±90 are turned by 180 degrees so the content never shows upside
                // down, and the pivot moves to 1 - Offset of the width.
                if (roAngle < -90)
                {
                    roAngle += 180;
                    dIndex = 1 - Offset;
                }
                else if (roAngle > 90)
                {
                    roAngle -= 180;
                    dIndex = 1 - Offset;
                }
                else
                    dIndex = Offset;
            }
            else
                dIndex = 0.5;

            // Shifts the top-left corner so that the point at Offset of the width and half the
            // height sits on the segment start. It then moves labelDistance along the segment,
            // negating Y because screen Y grows downward.
            p.Offset(-s.Width * Offset, -s.Height / 2);
            p.Offset(labelDistance * Math.Cos(angle), -labelDistance * Math.Sin(angle));
            if (RotateCompetely || RotateMax90)
            {
                // The transform and its pivot are set on the first pass only. Later passes change
                // just Angle, so the pivot stays where it was first computed.
                var rt = RenderTransform as RotateTransform;
                if (rt == null)
                    RenderTransform = new RotateTransform(roAngle, s.Width * dIndex, s.Height / 2);
                else
                    rt.Angle = roAngle;
            }

            Arrange(new Rect(p, s));
        }
    }
}
