/*
 * Builds WPF storyboards that animate the width, scale and position of framework elements, and
 * starts or stops the endlessly repeating storyboards kept in an element's resources. Width and
 * scale storyboards are built directly from single easing key frames, and
 * CacheService.Current.IsZero switches between near-instant timing and the theme timing. The path
 * builders share the static point Tmp: each path starts at Tmp, ends at Tmp plus the requested
 * offset, and writes that end back into Tmp, so successive moves chain from where the last one
 * stopped. Position storyboards find their transforms by registered names, so the caller must
 * begin them against the element that owns those names.
 */
using Client.Service;
using Client.Service.StaticService;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Client.Controls.AnimationHelper
{
    /// <summary>
    /// Static helpers whose static fields are shared by every caller, so path animations built for
    /// different elements affect each other's starting point.
    /// </summary>
    public class AnimationHelper
    {
        /// <summary>
        /// 先处理该UI Element的动画资源
        /// </summary>
        /// <param name="FR"></param>
        public static void HandleForeverStoryBoard(FrameworkElement FR)
        {
            // Keeps only the Storyboard values in the element's Resources whose RepeatBehavior is
            // Forever; storyboards with a finite repeat are left alone.
            var storyboars = FR.Resources.Cast<DictionaryEntry>().ToList()
                .Where(T => T.Value is System.Windows.Media.Animation.Storyboard).ToList()
                .Select(SB => SB.Value as System.Windows.Media.Animation.Storyboard).Where(sb => sb.RepeatBehavior == RepeatBehavior.Forever).ToList();
            // When IsZero is set, each looping storyboard is stopped, otherwise each is begun, so
            // calling this after the flag changes brings the element's endless animations in line
            // with it.
            if (CacheService.Current.IsZero)
            {
                storyboars.ToList().ForEach(SB => { SB.Stop(); });
            }
            else
            {
                storyboars.ToList().ForEach(SB => { SB.Begin(); });
            }
        }

        /// <summary>
        /// Eases the target's Width to value by the KeyTimeD1 time; with a single key frame the
        /// animation starts from whatever width the element has when it begins.
        /// </summary>
        public static System.Windows.Media.Animation.Storyboard ExpandStoryboard(FrameworkElement target, double value)
        {
            Storyboard sb = new Storyboard();
            DoubleAnimationUsingKeyFrames da = new DoubleAnimationUsingKeyFrames();
            EasingDoubleKeyFrame edk = new EasingDoubleKeyFrame()
            {
                KeyTime = Themes.TimeSpanManager.TimeManger.Unit.KeyTimeD1,
                Value = value,
            };
            da.KeyFrames.Add(edk);
            sb.Children.Add(da);
            // The target is set as an object rather than by name, so this storyboard needs no name
            // scope to run.
            Storyboard.SetTargetProperty(da, new PropertyPath("(FrameworkElement.Width)"));
            Storyboard.SetTarget(da, target);

            return sb;
        }

        /// <summary>
        /// 部分UI的Resource中的动画资源同列表的动画冲突，所有封装为2个方法
        /// </summary>
        /// <param name="target"></param>
        /// <param name="value"></param>
        public static Storyboard ExpandScaleStoryboard(FrameworkElement target, double value)
        {
            Storyboard sb = new Storyboard();
            DoubleAnimationUsingKeyFrames da = new DoubleAnimationUsingKeyFrames();
            double dt = 50;
            dt = 0;
            // The single key frame sits at time zero, so ScaleX jumps to value as soon as the
            // storyboard starts instead of easing.
            EasingDoubleKeyFrame edk = new EasingDoubleKeyFrame()
            {

                KeyTime = TimeSpan.FromMilliseconds(dt),
                Value = value,
            };
            da.KeyFrames.Add(edk);
            sb.Children.Add(da);
            // The path goes through the first child of a TransformGroup render transform, so the
            // target must carry a TransformGroup whose first child is a ScaleTransform, or
            // beginning the storyboard fails.
            Storyboard.SetTargetProperty(da, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)"));
            Storyboard.SetTarget(da, target);
            // Every storyboard built here subscribes SB_Completed, so finishing any of them clears
            // ExpandLang.
            sb.Completed += SB_Completed;
            return sb;
        }
        /// <summary>
        /// Shared completion handler that resets ExpandLang on the cache service no matter which
        /// scale storyboard finished.
        /// </summary>
        private static void SB_Completed(object sender, EventArgs e)
        {
            CacheService.Current.ExpandLang = false;
        }
        /// <summary>
        /// 部分UI的Resource中的动画资源同列表的动画冲突，所有封装为2个方法
        /// </summary>
        /// <param name="targets"></param>
        /// <param name="value"></param>
        public static Storyboard ExpandMutilStoryboard(FrameworkElement[] targets, double value)
        {
            // All targets share one storyboard with one Width animation each, so they run in step;
            // an empty array gives a storyboard with no children.
            Storyboard SB = new Storyboard();
            targets.ToList().ForEach(target =>
            {
                // IsZero picks only the timing, 5 ms when set and KeyTimeD1 otherwise; both
                // branches animate Width to the same value.
                if (CacheService.Current.IsZero)
                {
                    //将动画改为5ms时间
                    //这样在自动缩放的情况下
                    //如果手动点击大小按钮Storyboard会自动停止结束
                    DoubleAnimationUsingKeyFrames da = new DoubleAnimationUsingKeyFrames();
                    EasingDoubleKeyFrame edk = new EasingDoubleKeyFrame()
                    {
                        KeyTime = TimeSpan.FromMilliseconds(5),
                        Value = value,
                    };
                    da.KeyFrames.Add(edk);
                    SB.Children.Add(da);
                    Storyboard.SetTargetProperty(da, new PropertyPath("(FrameworkElement.Width)"));
                    Storyboard.SetTarget(da, target);
                }
                else
                {
                    DoubleAnimationUsingKeyFrames da = new DoubleAnimationUsingKeyFrames();
                    EasingDoubleKeyFrame edk = new EasingDoubleKeyFrame()
                    {
                        KeyTime = Themes.TimeSpanManager.TimeManger.Unit.KeyTimeD1,
                        Value = value,
                    };
                    da.KeyFrames.Add(edk);
                    SB.Children.Add(da);
                    Storyboard.SetTargetProperty(da, new PropertyPath("(FrameworkElement.Width)"));
                    Storyboard.SetTarget(da, target);
                }
            });
            return SB;
        }

        /// <summary>
        /// Wraps the given key frames in one animation aimed at propertyPath on target, appends it
        /// to the passed storyboard and returns it for further tuning; being an instance method, it
        /// needs an AnimationHelper object.
        /// </summary>
        private DoubleAnimationUsingKeyFrames BuildDouleKeyFrames(Storyboard Storyboard, FrameworkElement target, PropertyPath propertyPath, params EasingDoubleKeyFrame[] frames)
        {
            DoubleAnimationUsingKeyFrames DoubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
            frames.ToList().ForEach(frame =>
            {
                DoubleAnimationUsingKeyFrames.KeyFrames.Add(frame);
            });
            Storyboard.SetTargetProperty(DoubleAnimationUsingKeyFrames, propertyPath);
            Storyboard.SetTarget(DoubleAnimationUsingKeyFrames, target);
            Storyboard.Children.Add(DoubleAnimationUsingKeyFrames);
            return DoubleAnimationUsingKeyFrames;
        }

        /// <summary>
        /// Key time is counted in seconds from the animation start, so the default 0.3 places the
        /// frame at 300 ms.
        /// </summary>
        private EasingDoubleKeyFrame BuildKeyFrame(double value, double time = 0.3)
        {
            return new EasingDoubleKeyFrame()
            {
                Value = value,
                KeyTime = TimeSpan.FromSeconds(time)
            };
        }
        /// <summary>
        /// DoubleAnimationUsingKeyFrames
        /// </summary>
        /// <param name="PropertyPath">属性路径</param>
        /// <param name="target">动画元素</param>
        /// <param name="KeyValues">每一段属性的变化规则并且不包含起始元素默认0.0</param>
        /// <returns></returns>
        public static DoubleAnimationUsingKeyFrames BuildDoubleAnimationUsingKeyFrames(
            string PropertyPath, UIElement target, List<string> KeyValues)
        {
            DoubleAnimationUsingKeyFrames DoubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
            // Each entry is "seconds,value": "0.5,1" becomes a frame that reaches 1 at 0.5 s.
            // Parsing uses the current culture, and an entry with no comma or with non-numeric
            // text throws, which stops the whole build.
            var KeyValues1 = KeyValues.Select(T => new { time = double.Parse(T.Split(',')[0]), value = double.Parse(T.Split(',')[1]) }).ToList();
            KeyValues1.ForEach(value =>
            {
                EasingDoubleKeyFrame EasingDoubleKeyFrame = new EasingDoubleKeyFrame()
                {
                    KeyTime = TimeSpan.FromSeconds(value.time),
                    Value = value.value
                };
                DoubleAnimationUsingKeyFrames.KeyFrames.Add(EasingDoubleKeyFrame);
            });

            // The animation is targeted but not placed in any storyboard; the caller must add it
            // to a Storyboard's Children before it can run.
            Storyboard.SetTargetProperty(DoubleAnimationUsingKeyFrames, new PropertyPath(PropertyPath));
            Storyboard.SetTarget(DoubleAnimationUsingKeyFrames, target);
            return DoubleAnimationUsingKeyFrames;
        }
        /// <summary>
        /// 对元素添加一个路径动画 sourceElelment起始点  targetElement目标点 LocationType动画路径类型
        /// </summary>
        /// <param name="sourceElelment"></param>
        /// <param name="targetElement"></param>
        /// <param name="LocationType"></param>
        /// <returns></returns>
        public static PathGeometry GetBtnAniPath(FrameworkElement sourceElelment, FrameworkElement targetElement, LocationType LocationType = LocationType.BottomRight)
        {
            // Translating (0,0) into the source's own space gives (0,0), and recPoint1 is the
            // target's top-left in source coordinates, so vector is the offset from source to
            // target.
            Point recPoint = sourceElelment.TranslatePoint(new Point(0, 0), sourceElelment);

            Point recPoint1 = targetElement.TranslatePoint(new Point(0, 0), sourceElelment);

            Vector vector = recPoint1 - recPoint;
            // Only BottomLeft and TopRight reshape the vector, and the vector only feeds the
            // second control point, so LocationType bends the curve without moving where it ends.
            if (LocationType == LocationType.BottomLeft)
            {
                vector.X = recPoint.X;
                vector.Y = recPoint1.Y - recPoint.Y;
            }
            else if (LocationType == LocationType.TopRight)
            {
                vector.X = recPoint1.X - recPoint.X;
                vector.Y = recPoint.Y;
            }
            ////路径
            PathGeometry pathGeometry = new PathGeometry();
            PathFigure pathFigure = new PathFigure
            {
                Segments = new PathSegmentCollection()
            };
            // The curve begins at the shared Tmp point, where the previous path from any of the
            // path builders ended.
            pathFigure.StartPoint = Tmp;
            Point qPoint1 = new Point(0, 0);
            // Control points are the origin and half of vector; a target offset of (200,100) puts
            // the second one at (100,50).
            Point qPoint2 = new Point(vector.X / 2, vector.Y / 2);
            // End point is Tmp plus the target offset: Tmp (10,0) and a target at (200,100) end
            // the curve at (210,100).
            Point qPoint3 = new Point(recPoint1.X + Tmp.X, recPoint1.Y + Tmp.Y);
            BezierSegment bg = new BezierSegment()
            {
                Point1 = qPoint1,
                Point2 = qPoint2,
                Point3 = qPoint3,
            };

            pathFigure.Segments.Add(bg);
            // Storing the end in Tmp makes the next call start here, which keeps consecutive
            // animations continuous.
            Tmp = new Point(qPoint3.X, qPoint3.Y);
            pathGeometry.Figures.Add(pathFigure);

            return pathGeometry;
        }
        /// <summary>
        /// Straight-line form of GetBtnAniPath with the same start at Tmp and the same end at Tmp
        /// plus the target offset.
        /// </summary>
        public static PathGeometry GetBtnAniLinePath(FrameworkElement sourceElelment, FrameworkElement targetElement, LocationType LocationType = LocationType.BottomRight)
        {
            Point recPoint = sourceElelment.TranslatePoint(new Point(0, 0), sourceElelment);

            Point recPoint1 = targetElement.TranslatePoint(new Point(0, 0), sourceElelment);
            // Each line path built resets the shared isMoved flag.
            isMoved = false;
            Vector vector = recPoint1 - recPoint;
            ////路径
            PathGeometry pathGeometry = new PathGeometry();
            PathFigure pathFigure = new PathFigure
            {
                Segments = new PathSegmentCollection()
            };
            pathFigure.StartPoint = Tmp;
            Point qPoint1 = new Point(0, 0);
            Point qPoint2 = new Point(vector.X / 2, vector.Y / 2);
            Point qPoint3 = new Point(recPoint1.X + Tmp.X, recPoint1.Y + Tmp.Y);
            LineSegment bg = new LineSegment()
            {
                Point = qPoint3,
            };

            pathFigure.Segments.Add(bg);
            // Same chaining rule as the curved path: the new end becomes the next start.
            Tmp = new Point(qPoint3.X, qPoint3.Y);
            pathGeometry.Figures.Add(pathFigure);

            return pathGeometry;
        }
        /// <summary>
        /// Public static flag that GetBtnAniLinePath resets to false.
        /// </summary>
        public static bool isMoved = false;
        /// <summary>
        /// Serializes CaculatePathAniPoint so name-scope replacement and the Tmp update happen for
        /// one storyboard at a time.
        /// </summary>
        static object lockobj = new object();
        public static Storyboard CaculatePathAni(FrameworkElement element, FrameworkElement target,
            LocationType LocationType = LocationType.BottomRight, double time = 0.2)
        {

            //生成一个 路径动画
            //利用NameScope.SetNameScope方法 生成一个作用域 动画才能起作用
            //利用element.RegisterName 把MatrixTransform命名为matrix;
            //如果不进行命名动画不会执行

            double Tmptime = time;
            element.RenderTransformOrigin = new Point(.5, .5);

            MatrixTransform tr = new MatrixTransform();

            // Requires RenderTransform to be a TransformGroup with at least five children whose
            // fifth is a MatrixTransform; otherwise the cast or index fails, or tr ends up null.
            tr = (((element.RenderTransform as TransformGroup).Children)[4] as MatrixTransform);

            // A new NameScope replaces any earlier one on the element, and the matrix is
            // registered as "matrix" so SetTargetName can resolve it; begin the storyboard with
            // this element, e.g. story.Begin(element).
            NameScope.SetNameScope(element, new NameScope());
            element.RegisterName("matrix", tr);
            MatrixAnimationUsingPath matrixAnimation = new MatrixAnimationUsingPath();
            // MatrixAnimationUsingPath writes the current path point into the matrix offset, so a
            // path running from Tmp to Tmp plus the target offset leaves the element displaced by
            // the running total.
            matrixAnimation.PathGeometry = AnimationHelper.GetBtnAniLinePath(element, target, LocationType);
            // A null path is logged and returned as a null storyboard, so callers must check the
            // result before calling Begin.
            if (matrixAnimation.PathGeometry == null)
            {
                Lib.Log.Log.Info("matrixAnimation.PathGeometry ==null1", null);
                return null;
            }
            // time is in seconds; the default 0.2 gives a 200 ms move.
            matrixAnimation.Duration = new Duration(TimeSpan.FromSeconds(Tmptime));
            matrixAnimation.AutoReverse = false;
            Storyboard story = new Storyboard();
            story.Children.Add(matrixAnimation);

            Storyboard.SetTargetName(matrixAnimation, "matrix");
            Storyboard.SetTargetProperty(matrixAnimation, new PropertyPath(MatrixTransform.MatrixProperty));
            return story;

        }

        /// <summary>
        /// Animates X and Y of the source's first TranslateTransform along a line from the source's
        /// top-left position to the position that puts its centre on the target's centre, both
        /// measured in fullElement coordinates.
        /// </summary>
        public static Storyboard GetToTargetElementPath(FrameworkElement sourceElement, FrameworkElement targetElement, FrameworkElement fullElement)
        {
            //1. 找到两个矩形的中心点
            Point sourcePoint = sourceElement.TranslatePoint(
                new Point(sourceElement.ActualWidth / 2, sourceElement.ActualHeight / 2), fullElement);
            Point targetPoint = targetElement.TranslatePoint(
                new Point(targetElement.ActualWidth / 2, targetElement.ActualHeight / 2), fullElement);
            // Negating X puts both centres into the mathematical frame used by the line formulas;
            // gm negates X back.
            sourcePoint = new Point(-sourcePoint.X, sourcePoint.Y);//数学坐标系下的点
            targetPoint = new Point(-targetPoint.X, targetPoint.Y);//数学坐标系下的点

            //2. 求过sourcePoint与targetPoint两点的直线方程 y = k1x + b1

            var Tkb1 = GetLineKB(sourcePoint, targetPoint);
            var fun1 = string.Format("y={0}x+{1}", Tkb1.Item1, Tkb1.Item2);

            var Tkb2 = GetLineKB(targetPoint, sourcePoint);
            var fun2 = string.Format("y={0}x+{1}", Tkb2.Item1, Tkb2.Item2);
            //3. 求过sourcePoint点与直线sourcePoint和targetPoint垂直的直线方程 y = k2x + b2
            var k2 = -1 / Tkb1.Item1;
            var b2 = sourcePoint.Y - k2 * sourcePoint.X;
            var fun3 = string.Format("y={0}x+{1}", k2, b2);

            // The perpendicular through the target has the same slope, because both cross the same
            // source-to-target line.
            var k3 = -1 / Tkb1.Item1;
            var b3 = targetPoint.Y - k3 * targetPoint.X;
            var fun4 = string.Format("y={0}x+{1}", k3, b3);
            //4. 直线sourcePoint垂直与均分直线在sourcePoint上的点 即为准确的动画路径起始点
            //这样动画看起来不会是从控件的中心点移动到目标位置的中心点
            var sourcePoints = gm(k2, b2, sourceElement.Width / 2, sourcePoint);

            var p1 = gm(k3, b3, targetElement.Width / 2, targetPoint);

            // Averaging the pair from gm cancels the offsets and leaves the original centre with X
            // restored: math-frame (-100,50) becomes (100,50).
            sourcePoint = new Point((sourcePoints.Item1.X + sourcePoints.Item2.X) / 2, (sourcePoints.Item1.Y + sourcePoints.Item2.Y) / 2);
            targetPoint = new Point((p1.Item1.X + p1.Item2.X) / 2, (p1.Item1.Y + p1.Item2.Y) / 2);
            // Subtracting half the source size turns the centre into the source's top-left
            // position, where the translation path starts.
            var newIntial = new Point()
            {
                X = sourcePoint.X - sourceElement.Width / 2,
                Y = (sourcePoint.Y - sourceElement.Height / 2),
            };
            // The end also subtracts the source's half size, so the path ends where the source's
            // top-left must sit for its centre to land on the target centre.
            var line = GetLinkPath(newIntial, new Point()
            {
                X = targetPoint.X - sourceElement.Width / 2,
                Y = targetPoint.Y - sourceElement.Height / 2,
            }, Brushes.Red);

            // Uses the first TranslateTransform in the source's TransformGroup; without a
            // TransformGroup the access throws, and without a TranslateTransform tran is null.
            var tran = (((sourceElement.RenderTransform as TransformGroup).Children.FirstOrDefault(T => T is TranslateTransform)) as TranslateTransform);

            (double K, double b) GetLineKB(Point point1, Point point2)
            {
                double k = 0;
                double b = 0;
                // Slope from two points; equal X values give an infinite or NaN slope, which then
                // flows into every later formula.
                k = (point2.Y - point1.Y) / (point2.X - point1.X);
                b = point1.Y - k * point1.X;
                return (k, b);

            }

            // Builds a one-segment line geometry from startPt to endPt; only that geometry is
            // returned.
            PathGeometry GetLinkPath(Point startPt, Point endPt, Brush brush)
            {
                PathFigure fig = new PathFigure();
                fig.StartPoint = startPt;
                fig.Segments.Add(new LineSegment(endPt, true));

                PathGeometry pg = new PathGeometry();
                pg.Figures.Add(fig);

                Path path = new Path();
                path.Stroke = brush;
                path.StrokeThickness = 10;
                path.Data = pg;
                return pg;
            }


            // Same name-scope step as the matrix storyboards: the transform is registered as
            // "translate" so both animations can find it.
            NameScope.SetNameScope(sourceElement, new NameScope());
            sourceElement.RegisterName("translate", tran);
            // Two path animations read X and Y from the same line, so both coordinates stay on it
            // and finish together after the KeyTimeD5 duration.
            DoubleAnimationUsingPath xAnimation = new DoubleAnimationUsingPath();
            xAnimation.PathGeometry = line;
            xAnimation.Source = PathAnimationSource.X;
            xAnimation.Duration = new Duration(Themes.TimeSpanManager.TimeManger.Unit.KeyTimeD5.TimeSpan);
            DoubleAnimationUsingPath yAnimation = new DoubleAnimationUsingPath();
            yAnimation.PathGeometry = line;
            yAnimation.Source = PathAnimationSource.Y;
            yAnimation.Duration = xAnimation.Duration;
            Storyboard matrixAnimation = new Storyboard();
            matrixAnimation.Children.Add(xAnimation);
            matrixAnimation.Children.Add(yAnimation);
            Storyboard.SetTargetName(xAnimation, "translate");
            Storyboard.SetTargetName(yAnimation, "translate");
            Storyboard.SetTargetProperty(xAnimation, new PropertyPath(TranslateTransform.XProperty));
            Storyboard.SetTargetProperty(yAnimation, new PropertyPath(TranslateTransform.YProperty));


            return matrixAnimation;
        }

        /// <summary>
        /// Returns two points symmetric about knowpoint, offset by ±distance/√(1+K²) in X and
        /// ±distance/√(1+1/K²) in Y, with X negated out of the mathematical frame. For K=1,
        /// distance=√2 and knowpoint (-100,50) it gives (99,51) and (101,49).
        /// </summary>
        internal static (Point, Point) gm(double K, double b, double distance, Point knowpoint)
        {
            Point Point = new Point();

            Point Point1 = new Point();
            Point.X = -(knowpoint.X + distance / Math.Sqrt(1 + Math.Pow(K, 2)));
            Point1.X = -(knowpoint.X - distance / Math.Sqrt(1 + Math.Pow(K, 2)));
            Point.Y = (knowpoint.Y + distance / Math.Sqrt(1 + 1 / (Math.Pow(K, 2))));
            Point1.Y = knowpoint.Y - distance / Math.Sqrt(1 + 1 / (Math.Pow(K, 2)));
            return (Point, Point1);
        }

        /// <summary>
        /// Element of the latest CaculatePathAniPoint call, used for its screen snapshot.
        /// </summary>
        private static FrameworkElement currentelement;
        /// <summary>
        /// 最原始的S 当时桌面机HOST位置
        /// </summary>
        /// <param name="element">元素</param>
        /// <param name="offset">位移距离</param>
        /// <param name="MoveDirection">位移方向</param>
        /// <param name="time"></param>
        /// <returns></returns>
        public static Storyboard CaculatePathAniPoint(FrameworkElement element, double offset, MoveDirection MoveDirection = MoveDirection.Left, double time = 0.2)
        {     //生成一个 路径动画
              //利用NameScope.SetNameScope方法 生成一个作用域 动画才能起作用
              //利用element.RegisterName 把MatrixTransform命名为matrix;
              //如果不进行命名动画不会执行
            currentelement = element;
            lock (lockobj)
            {
                double Tmptime = time;
                element.RenderTransformOrigin = new Point(.5, .5);
                MatrixTransform tr = new MatrixTransform();

                tr = (((element.RenderTransform as TransformGroup).Children)[4] as MatrixTransform);

                NameScope.SetNameScope(element, new NameScope());
                element.RegisterName("matrix", tr);
                MatrixAnimationUsingPath matrixAnimation = new MatrixAnimationUsingPath();

                // Takes the element's screen position and actual size; PointToScreen needs the
                // element to be connected to a presentation source.
                var point = currentelement.PointToScreen(new Point());
                var rec = new PointCls()
                {
                    X = point.X,
                    Y = point.Y,
                    W = currentelement.ActualWidth,
                    H = currentelement.ActualHeight
                };

                // When rec holds a snapshot that matches the current one in all four fields, no
                // storyboard is built and null is returned; a null rec skips this check.
                if (AnimationHelper.rec != null)
                {
                    if (rec.X == AnimationHelper.rec.X
                        && rec.Y == AnimationHelper.rec.Y
                        && rec.W == AnimationHelper.rec.W
                        && rec.H == AnimationHelper.rec.H)
                    {
                        Lib.Log.Log.Info("rec!=null ->true", null);
                        return null;
                    }
                }

                // The path runs from Tmp to Tmp plus the direction offset, so repeated calls add
                // up: two Left moves of 30 from (0,0) give (0,0)→(-30,0), then (-30,0)→(-60,0).
                matrixAnimation.PathGeometry = AnimationHelper.GetBtnAniLinePathPoint(element, offset, MoveDirection);
                if (matrixAnimation.PathGeometry == null)
                {
                    Lib.Log.Log.Info("matrixAnimation.PathGeometry ==null2", null);
                    return null;
                }
                matrixAnimation.Duration = new Duration(TimeSpan.FromSeconds(Tmptime));
                matrixAnimation.AutoReverse = false;
                Storyboard story = new Storyboard();
                story.Children.Add(matrixAnimation);

                Storyboard.SetTargetName(matrixAnimation, "matrix");
                Storyboard.SetTargetProperty(matrixAnimation, new PropertyPath(MatrixTransform.MatrixProperty));

                return story;
            }

        }

        private static void Story_Completed(object sender, EventArgs e)
        {
        }

        public static PathGeometry GetBtnAniLinePathPoint(
            FrameworkElement sourceElelment,
            double offset0, MoveDirection MoveDirection = MoveDirection.Left)
        {
            Point recPoint = sourceElelment.TranslatePoint(new Point(0, 0), sourceElelment);
            double offsetX = 0;
            double offsetY = 0;
            Point targetpt = GetPoint(offset0, MoveDirection, offsetX, offsetY);
            // Translating into the element's own space leaves targetpt unchanged, so recPoint1
            // equals the direction offset.
            Point recPoint1 = sourceElelment.TranslatePoint(targetpt, sourceElelment);

            ////路径
            PathGeometry pathGeometry = new PathGeometry();
            PathFigure pathFigure = new PathFigure
            {
                Segments = new PathSegmentCollection()
            };
            pathFigure.StartPoint = Tmp;
            Point qPoint1 = new Point(0, 0);
            Point qPoint3 = new Point(recPoint1.X + Tmp.X, recPoint1.Y + Tmp.Y);
            LineSegment bg = new LineSegment()
            {
                Point = qPoint3,
            };

            pathFigure.Segments.Add(bg);
            Tmp = new Point(qPoint3.X, qPoint3.Y);
            pathGeometry.Figures.Add(pathFigure);

            return pathGeometry;
        }

        /// <summary>
        /// Turns a direction and a distance into an offset vector: Left and Right set X to -offset0
        /// or offset0, Up and Down set Y, so 30 Up gives (0,-30), since WPF's Y axis points down.
        /// </summary>
        private static Point GetPoint(double offset0, MoveDirection MoveDirection, double offsetX, double offsetY)
        {
            if (MoveDirection == MoveDirection.Left)
            {
                offsetX = -offset0;
            }
            if (MoveDirection == MoveDirection.Right)
            {
                offsetX = offset0;
            }
            if (MoveDirection == MoveDirection.Up)
            {
                offsetY = -offset0;
            }
            if (MoveDirection == MoveDirection.Down)
            {
                offsetY = offset0;
            }
            return new Point(offsetX, offsetY);
        }

        public enum LocationType
        {
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight,
            Center,
        }
        public enum MoveDirection
        {
            Left,
            Right,
            Up,
            Down
        }
        /// <summary>
        /// End of the last path built, starting at the origin; each path builder reads it as its
        /// start and overwrites it with the new end.
        /// </summary>
        private static Point Tmp = new Point(0, 0);
        /// <summary>
        /// Screen-space position (X, Y) and actual size (W, H) used to compare element snapshots.
        /// </summary>
        public class PointCls
        {
            public double X { get; set; }
            public double Y { get; set; }
            public double W { get; set; }
            public double H { get; set; }
        }
        /// <summary>
        /// CaculatePathAniPoint only reads this field; because it is public and static, whatever
        /// assigns it affects every caller.
        /// </summary>
        public static PointCls rec = null;
    }
    /// <summary>
    /// Names two key-frame animation kinds, double and point.
    /// </summary>
    public enum KeyFramesType
    {
        DoubleAnimationUsingKeyFrames,
        PointAnimationUsingKeyFrames
    }
}
