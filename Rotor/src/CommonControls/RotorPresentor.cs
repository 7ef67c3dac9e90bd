/*
 * Draws a rotor as a ring of position elements with highlighted groups of positions, and lets it
 * be rotated and zoomed. Three children are stacked: a radial canvas with one info element per
 * group, a canvas with one sector-shaped border per group, and a rotor panel with one element per
 * position, each built from a template. ArrangeOverride places only the radial canvas, zoomed
 * about a fix point, and its LayoutUpdated handler then fits the other two into a square of its
 * radius and redraws the borders. Assigning positions also rebuilds groups, since group angles
 * depend on the position count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using ControlLibrary.RadialControls;

namespace Rotor.CommonControls
{
    public class RotorPresentor:Panel
    {
        #region properties
        /// <summary>
        /// Range of rotor positions from StartGroupPositionNumber to EndGroupPositionNumber
        /// inclusive, with text for the group info template. Only the two numbers raise
        /// PropertyChanged, and the text properties don't. The presenter never subscribes to it and
        /// reads the numbers only when groups are rebuilt or arranged.
        /// </summary>
        public class RotorPositionGroup : INotifyPropertyChanged
        {
            private string groupMethodic;

            private string groupPatient;
            public string GroupPatient
            {
                get { return groupPatient; }
                set { groupPatient = value; }
            }

            private string groupSampleBarcode;
            public string GroupSampleBarcode
            {
                get { return groupSampleBarcode; }
                set { groupSampleBarcode = value; }
            }

            private string groupOrderNum;
            public string GroupOrderNum
            {
                get { return groupOrderNum; }
                set { groupOrderNum = value; }
            }

            private int startGroupPositionNumber = 0;
            public int StartGroupPositionNumber
            {
                get { return startGroupPositionNumber; }
                set 
                {
                    // Assigning the current value does nothing and raises no event. A start above
                    // the current end drags the end up to match, so the pair stays ordered: 2..5
                    // given start 7 becomes 7..7.
                    if (!startGroupPositionNumber.Equals(value))
                    {
                        if (value < 0)
                            throw new Exception("StartGroupPositionNumber can't be less then 0.");
                        startGroupPositionNumber = value;
                        OnPropertyChanged("StartGroupPositionNumber");
                        if (value > endGroupPositionNumber)
                            EndGroupPositionNumber = startGroupPositionNumber;
                    }
                }
            }

            private int endGroupPositionNumber = 0;
            public int EndGroupPositionNumber
            {
                get { return endGroupPositionNumber; }
                set 
                {
                    // A bad end throws instead of adjusting anything. To move a group lower, set
                    // Start first: going from 7..9 to 2..5 by setting End = 5 first throws, since
                    // 5 < 7, while Start = 2 and then End = 5 works.
                    if (!endGroupPositionNumber.Equals(value))
                    {
                        if (value < 0)
                            throw new Exception("EndGroupPositionNumber can't be less then 0.");
                        if (value < startGroupPositionNumber)
                            throw new Exception("EndGroupPositionNumber can't be less then StartGroupPositionNumber.");
                        endGroupPositionNumber = value;
                        OnPropertyChanged("EndGroupPositionNumber");
                    }
                }
            }

            /// <summary>
            /// Start is assigned first and can only raise the end, so endPos must be at least
            /// startPos: (5, 3) becomes 5..5 and then throws on End = 3. A negative number in
            /// either argument throws.
            /// </summary>
            public RotorPositionGroup(int startPos, int endPos)
            {
                StartGroupPositionNumber = startPos;
                EndGroupPositionNumber = endPos;
            }

            public RotorPositionGroup(int startPos, int endPos, string orderNum, string sampleBarcode, string methodicName, string patientName)
                : this(startPos, endPos)
            {
                GroupOrderNum = orderNum;
                GroupSampleBarcode = sampleBarcode;
                GroupMethodic = methodicName;
                GroupPatient = patientName;
            }
            public string GroupMethodic
            {
                get { return groupMethodic; }
                set { groupMethodic = value; }
            }

            #region INotifyPropertyChanged implemetation

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }

            #endregion
        }

        /// <summary>
        /// Links one group to the visuals made for it. These are the info element in the radial
        /// canvas, which stays null when the template root isn't a FrameworkElement, and the border
        /// path in the groups canvas, whose geometry ArrangeGroups rewrites.
        /// </summary>
        private class RotorPositionGroupController
        {
            private RotorPositionGroup group;
            public RotorPositionGroup Group
            {
                get { return group; }
            }

            private FrameworkElement groupElement;
            public FrameworkElement GroupElement
            {
                get { return groupElement; }
                set { groupElement = value; }
            }
            private Path groupBorder;
            public Path GroupBorder
            {
                get { return groupBorder; }
                set { groupBorder = value; }
            }

            public RotorPositionGroupController(RotorPositionGroup _group)
            {
                group = _group;
            }

        }

        // Using a DependencyProperty as the backing store for RotorPositions.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RotorPositionsProperty = 
            DependencyProperty.Register("RotorPositions", 
                typeof(IEnumerable), 
                typeof(RotorPresentor), 
                new PropertyMetadata(null, OnRotorPositionsChanged));

        /// <summary>
        /// Each item becomes one position element, and the element count sets the angular step of
        /// 2π / count used for groups.
        /// </summary>
        public IEnumerable RotorPositions
        {
            get { return (IEnumerable)GetValue(RotorPositionsProperty); }
            set { SetValue(RotorPositionsProperty, value); }
        }

        // Using a DependencyProperty as the backing store for PositionTemplate.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PositionTemplateProperty = 
            DependencyProperty.Register("PositionTemplate", 
                typeof(DataTemplate), 
                typeof(RotorPresentor),
                new PropertyMetadata(OnPositionTemplateChanged));

        /// <summary>
        /// Items whose template root is not a FrameworkElement are skipped without notice.
        /// </summary>
        public DataTemplate PositionTemplate
        {
            get { return (DataTemplate)GetValue(PositionTemplateProperty); }
            set { SetValue(PositionTemplateProperty, value); }
        }

        // Using a DependencyProperty as the backing store for PositionGroups.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PositionGroupsProperty =
            DependencyProperty.Register("PositionGroups",
                typeof(ObservableCollection<RotorPositionGroup>),
                typeof(RotorPresentor),
                new PropertyMetadata(null, OnPositionGroupsChanged));

        /// <summary>
        /// Null clears all group info elements and borders.
        /// </summary>
        public ObservableCollection<RotorPositionGroup> PositionGroups
        {
            get { return (ObservableCollection<RotorPositionGroup>)GetValue(PositionGroupsProperty); }
            set { SetValue(PositionGroupsProperty, value); }
        }

        // Using a DependencyProperty as the backing store for PositionGroupInfoTemplate.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PositionGroupInfoTemplateProperty =
            DependencyProperty.Register("PositionGroupInfoTemplate",
                typeof(DataTemplate),
                typeof(RotorPresentor),
                new PropertyMetadata(OnPositionGroupInfoTemplateChanged));

        /// <summary>
        /// While this is null, no group borders are drawn either, because borders are made in the
        /// same loop that needs the template.
        /// </summary>
        public DataTemplate PositionGroupInfoTemplate
        {
            get { return (DataTemplate)GetValue(PositionGroupInfoTemplateProperty); }
            set { SetValue(PositionGroupInfoTemplateProperty, value); }
        }


        // Using a DependencyProperty as the backing store for RotorRotateAngle.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RotorRotateAngleProperty =
            DependencyProperty.Register("RotorRotateAngle",
                typeof(double),
                typeof(RotorPresentor),
                new PropertyMetadata(0d, OnRotorRotateAngleChanged, CoerceRotateAngle));

        /// <summary>
        /// Rotation in radians, coerced into one turn and stepped by the mouse wheel.
        /// </summary>
        public double RotorRotateAngle
        {
            get { return (double)GetValue(RotorRotateAngleProperty); }
            set { SetValue(RotorRotateAngleProperty, value); }
        }

        /// <summary>
        /// Folds an angle into one turn by subtracting whole multiples of 2π. The int cast
        /// truncates toward zero, so negative input needs the extra -1. For example, 7 becomes 7 -
        /// 2π ≈ 0.717, and -1 gives (int)(-0.159 - 1) = -1, so the result is -1 + 2π ≈ 5.283.
        /// </summary>
        private static object CoerceRotateAngle(DependencyObject d, object value)
        {
            if ((double)value<0)
                return (double)value - ((int)((double)value / (2 * Math.PI) - 1) * 2 * Math.PI);
            return (double)value - ((int)((double)value / (2 * Math.PI)) * 2 * Math.PI);
        }

        // Using a DependencyProperty as the backing store for RotorZoomCoefficient.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RotorZoomCoefficientProperty =
            DependencyProperty.Register("RotorZoomCoefficient",
                typeof(double),
                typeof(RotorPresentor),
                new PropertyMetadata(1d, OnRotorZoomCoefficientChanged));

        /// <summary>
        /// Scale of the radial canvas relative to the arranged size of the panel. A value of 1
        /// fills it exactly, and larger values overflow and are clipped.
        /// </summary>
        public double RotorZoomCoefficient
        {
            get { return (double)GetValue(RotorZoomCoefficientProperty); }
            set { SetValue(RotorZoomCoefficientProperty, value); }
        }

        // Using a DependencyProperty as the backing store for RotorZoomFixXPercent.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RotorZoomFixXPercentProperty =
            DependencyProperty.Register("RotorZoomFixXPercent",
                typeof(double),
                typeof(RotorPresentor),
                new PropertyMetadata(50d, OnRotorZoomFixXPercentChanged));

        /// <summary>
        /// Horizontal anchor of the zoom, in percent of the overflow: 0 keeps the left edges
        /// aligned, 50 the centers and 100 the right edges.
        /// </summary>
        public double RotorZoomFixXPercent
        {
            get { return (double)GetValue(RotorZoomFixXPercentProperty); }
            set { SetValue(RotorZoomFixXPercentProperty, value); }
        }

        // Using a DependencyProperty as the backing store for RotorZoomFixYPercent.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RotorZoomFixYPercentProperty =
            DependencyProperty.Register("RotorZoomFixYPercent",
                typeof(double),
                typeof(RotorPresentor),
                new PropertyMetadata(50d, OnRotorZoomFixYPercentChanged));

        /// <summary>
        /// Vertical counterpart of RotorZoomFixXPercent.
        /// </summary>
        public double RotorZoomFixYPercent
        {
            get { return (double)GetValue(RotorZoomFixYPercentProperty); }
            set { SetValue(RotorZoomFixYPercentProperty, value); }
        }

        
        // Using a DependencyProperty as the backing store for FixRadius.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty FixRadiusProperty =
            DependencyProperty.Register("FixRadius",
                typeof(bool),
                typeof(RotorPresentor),
                new PropertyMetadata(false, OnFixRadiusChanged));

        /// <summary>
        /// Passed unchanged to the radial canvas's own FixRadius property.
        /// </summary>
        public bool FixRadius
        {
            get { return (bool)GetValue(FixRadiusProperty); }
            set { SetValue(FixRadiusProperty, value); }
        }

        #endregion

        #region private fields
        /// <summary>
        /// Top child, so position elements are drawn over group borders and info.
        /// </summary>
        private RotorPanel pnlRotor = new RotorPanel();
        /// <summary>
        /// Bottom child, whose arranged size and Radius decide where the other two children go.
        /// </summary>
        private RadialCanvas cnvsInfo = new RadialCanvas();
        /// <summary>
        /// Holds one border path per group and is arranged into the same square as pnlRotor.
        /// </summary>
        private Canvas cnvsGroups = new Canvas();
        /// <summary>
        /// Rebuilt together with the groups, and read by ArrangeGroups on each layout update.
        /// </summary>
        private List<RotorPositionGroupController> groupControllers = new List<RotorPositionGroupController>();

        #endregion
        public RotorPresentor()
        {
            // A zoom above 1 makes the radial canvas larger than the panel, so the overflow must
            // be clipped.
            this.ClipToBounds = true;
            
            // A null background leaves the empty parts of the rotor panel not hit-testable, so
            // mouse events in the gaps between positions can reach the children beneath.
            pnlRotor.Background = null;
            // Later children are drawn on top, so this order sets the stacking.
            Children.Add(cnvsInfo);
            Children.Add(cnvsGroups);
            Children.Add(pnlRotor);

            // Transparent, unlike null, makes the whole canvas hit-testable, so it receives the
            // wheel wherever nothing covers it.
            cnvsInfo.Background = Brushes.Transparent;
            cnvsInfo.LayoutUpdated += new EventHandler(cnvsInfo_LayoutUpdated);
            cnvsInfo.MouseWheel += new MouseWheelEventHandler(cnvsInfo_MouseWheel);
        }

        /// <summary>
        /// One notch, whose Delta is usually 120, turns by 120 × 0.0001 × π ≈ 0.0377 rad, about
        /// 2.2°, and the sign of Delta sets the direction. Marking the event handled stops parents
        /// from also scrolling.
        /// </summary>
        void cnvsInfo_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            e.Handled = true;
            RotorRotateAngle += e.Delta * 0.0001 * Math.PI;
        }

        /// <summary>
        /// LayoutUpdated fires after layout passes anywhere on the dispatcher, not only for this
        /// canvas, so this handler runs often and repeats the same placement each time.
        /// </summary>
        void cnvsInfo_LayoutUpdated(object sender, EventArgs e)
        {
            // Repeats ArrangeOverride's offset, computed from the radial canvas's actual size: a
            // 400-wide panel at zoom 2 and 50 percent puts the 800-wide canvas at x = 50 × (400 -
            // 800) / 100 = -200.
            var fixPoint = new Point(RotorZoomFixXPercent * (ActualWidth - cnvsInfo.ActualWidth) / 100, RotorZoomFixYPercent * (ActualHeight - cnvsInfo.ActualHeight) / 100);
            // Centers a square of side 2 × Radius on the radial canvas. Continuing the example,
            // its left edge is 400 - Radius - 200 = 200 - Radius, so it is centered at x = 200.
            var rotorLeftTop = new Point(cnvsInfo.ActualWidth / 2 - cnvsInfo.Radius + fixPoint.X, cnvsInfo.ActualHeight / 2 - cnvsInfo.Radius + fixPoint.Y);
            
            var rotorSize = new Size(2 * cnvsInfo.Radius, 2 * cnvsInfo.Radius);

            // These two children depend on the radial canvas's actual size and Radius, which are
            // read here after it has been arranged.
            pnlRotor.Arrange(new Rect(rotorLeftTop, rotorSize));
            cnvsGroups.Arrange(new Rect(rotorLeftTop, rotorSize));
            
            // Borders are redrawn on every layout update, which is how they follow size and
            // RotorRotateAngle whenever a layout pass runs.
            ArrangeGroups();
        }
        
        /// <summary>
        /// Static change callbacks the registrations need; each forwards to the instance method of
        /// the same name.
        /// </summary>
        private static void OnRotorPositionsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RotorPresentor).OnRotorPositionsChanged(e);
        }
        private static void OnPositionTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RotorPresentor).OnPositionTemplateChanged(e);
        }
        private static void OnPositionGroupsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RotorPresentor).OnPositionGroupsChanged(e);
        }
        private static void OnPositionGroupInfoTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RotorPresentor).OnPositionGroupInfoTemplateChanged(e);
        }
        private static void OnRotorRotateAngleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RotorPresentor).OnRotorRotateAngleChanged(e);
        }
        private static void OnRotorZoomCoefficientChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RotorPresentor).OnRotorZoomCoefficientChanged(e);
        }
        private static void OnRotorZoomFixXPercentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RotorPresentor).OnRotorZoomFixXPercentChanged(e);
        }
        private static void OnRotorZoomFixYPercentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RotorPresentor).OnRotorZoomFixYPercentChanged(e);
        }
        private static void OnFixRadiusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RotorPresentor).OnFixRadiusChanged(e);
        }
        
        private void OnRotorPositionsChanged(DependencyPropertyChangedEventArgs e)
        {
            InvalidateRotorPositions();
        }

        private void InvalidateRotorPositions()
        {
            // Rebuilds every position element from scratch, then the groups placed on them. Only
            // assigning a new collection or template triggers this; changes inside the collection
            // are not observed.
            pnlRotor.Children.Clear();
            var source = (IEnumerable)GetValue(RotorPositionsProperty);
            if (source != null)
            {
                var itemTemplate = (DataTemplate)GetValue(PositionTemplateProperty);
                if (itemTemplate != null)
                {
                    foreach (var dataObject in source)
                    {
                        // LoadContent makes a new element tree per call, so each position gets its
                        // own instance.
                        DependencyObject content = itemTemplate.LoadContent();
                        if (content is FrameworkElement)
                        {
                            var child = (FrameworkElement)content;
                            child.DataContext = dataObject;
                            pnlRotor.Children.Add(child);
                        }
                    }
                }
            }
            // Groups are rebuilt after the positions because their angles divide by the new
            // position count.
            InvalidateRotorGroups();
        }

        private void OnPositionTemplateChanged(DependencyPropertyChangedEventArgs e)
        {
            InvalidateRotorPositions();
        }

        private void OnPositionGroupsChanged(DependencyPropertyChangedEventArgs e)
        {
            InvalidateRotorGroups();
        }

        /// <summary>
        /// The angle is set directly only on the radial canvas and the rotor panel. Group borders
        /// are not rotated as an element but redrawn from RotorRotateAngle in ArrangeGroups.
        /// </summary>
        private void OnRotorRotateAngleChanged(DependencyPropertyChangedEventArgs e)
        {
            cnvsInfo.RotateAngle = RotorRotateAngle;
            pnlRotor.RotateAngle = RotorRotateAngle;
        }

        /// <summary>
        /// This and the two fix-percent callbacks call InvalidateVisual, which forces a new layout
        /// pass. ArrangeOverride then recomputes the zoomed rectangle, and LayoutUpdated moves the
        /// rest.
        /// </summary>
        private void OnRotorZoomCoefficientChanged(DependencyPropertyChangedEventArgs e)
        {
            InvalidateVisual();
        }

        private void OnRotorZoomFixXPercentChanged(DependencyPropertyChangedEventArgs e)
        {
            InvalidateVisual();
        }

        private void OnRotorZoomFixYPercentChanged(DependencyPropertyChangedEventArgs e)
        {
            InvalidateVisual();
        }

        /// <summary>
        /// Clears info elements, borders and controllers together so the three stay in step, then
        /// builds one of each per group. A null collection or template leaves all three empty.
        /// </summary>
        private void InvalidateRotorGroups()
        {
            cnvsInfo.Children.Clear();
            cnvsGroups.Children.Clear();
            groupControllers.Clear();
            // Only assigning a new collection or template rebuilds groups. Adding to the existing
            // ObservableCollection does not, since CollectionChanged is not handled.
            var source = (ObservableCollection<RotorPositionGroup>)GetValue(PositionGroupsProperty);
            if (source != null)
            {
                var itemTemplate = (DataTemplate)GetValue(PositionGroupInfoTemplateProperty);
                if (itemTemplate != null)
                {
                    // Uses the number of position elements already built. With none, the step is
                    // 2π/0, which is infinity in double arithmetic, until the positions are built
                    // and rebuild the groups.
                    var angle = 2*Math.PI / pnlRotor.Children.Count;
                    foreach (var positionGroup in source)
                    {
                        // A controller and border are still added when the template root isn't a
                        // FrameworkElement; only the info element is missing.
                        var groupController=new RotorPositionGroupController(positionGroup);
                        DependencyObject content = itemTemplate.LoadContent();
                        if (content is FrameworkElement)
                        {
                            groupController.GroupElement = (FrameworkElement)content;
                            groupController.GroupElement.DataContext = positionGroup;
                            // Angle of the group's middle position, without rotation because the
                            // radial canvas is rotated as a whole. With 20 positions the step is
                            // π/10, and group 2..5 has middle 3.5, giving π - 0.35π = 0.65π, the
                            // same middle that ArrangeGroups gets for its border at zero rotation.
                            var rcAngle = Math.PI - (positionGroup.StartGroupPositionNumber + positionGroup.EndGroupPositionNumber) / 2.0 * angle;
                            RadialCanvas.SetAngle(groupController.GroupElement, rcAngle);
                            cnvsInfo.Children.Add(groupController.GroupElement);
                        }
                        groupController.GroupBorder = MakeGroupBorder(positionGroup);
                        groupControllers.Add(groupController);
                    }
                }
            }
        }
        /// <summary>
        /// Creates a filled, closed outline with every point at zero: an inner arc, a line outward
        /// and an outer arc back, with the closing edge inward. ArrangeGroups fills in the real
        /// points and radii and relies on this segment order and these types. The path is added to
        /// the groups canvas here, so callers must not add it again.
        /// </summary>
        private Path MakeGroupBorder(RotorPositionGroup pg)
        {
            var path = new Path();
            path.Fill = Brushes.Yellow;
            path.Stroke = Brushes.Black;
            path.StrokeThickness = 1;

            PathGeometry myPathGeometry = new PathGeometry();
            PathFigure myPathFigure = new PathFigure();

            Point startPoint1 = new Point(0, 0);
            Point arcPoint1 = new Point(0, 0);
            Point lineTo2 = new Point(0, 0);
            Point arcPoint2 = new Point(0, 0);

            myPathFigure.StartPoint = startPoint1;
            myPathFigure.Segments.Add(new ArcSegment(arcPoint1, new Size(0, 0), 0, false, SweepDirection.Clockwise, true));
            myPathFigure.Segments.Add(new LineSegment(lineTo2, true));
            myPathFigure.Segments.Add(new ArcSegment(arcPoint2, new Size(0, 0), 0, false, SweepDirection.Counterclockwise, true));
            myPathFigure.IsClosed = true;
            myPathFigure.IsFilled = true;
            myPathGeometry.Figures.Add(myPathFigure);

            path.Data = myPathGeometry;
            
            cnvsGroups.Children.Add(path);
            return path;
        }

        /// <summary>
        /// Turns each group's position range into a ring sector between pnlRotor.MinRadius and
        /// MaxRadius, reaching half a step past each end position. With sin for x and cos for y,
        /// angle π points straight up from the center, and decreasing angles move clockwise on
        /// screen.
        /// </summary>
        private void ArrangeGroups()
        {
            foreach (var groupController in groupControllers)
            {
                if (groupController.GroupBorder != null)
                {

                    var angle = 2 * Math.PI / pnlRotor.Children.Count;
                    // For 20 positions, group 2..5 and no rotation, start = π - 1.5 × 0.1π = 0.85π
                    // and stop = π - 5.5 × 0.1π = 0.45π, a span of 0.4π covering four positions.
                    var StartGroupAngle = Math.PI - RotorRotateAngle - (groupController.Group.StartGroupPositionNumber - 0.5) * angle;
                    var StopGroupAngle = Math.PI - RotorRotateAngle - (groupController.Group.EndGroupPositionNumber + 0.5) * angle;
                    var center = new Point(cnvsGroups.ActualWidth / 2, cnvsGroups.ActualHeight / 2);
                    // A span over π, which is more than half the positions, needs the large-arc
                    // flag, or each arc would take the short way round.
                    var largeArc = Math.Abs(StopGroupAngle - StartGroupAngle) > Math.PI;
                    var g = (PathGeometry)groupController.GroupBorder.Data;
                    var figure = g.Figures[0];

                    // The inner arc runs clockwise from start to stop, a line goes out to the
                    // outer radius, and the outer arc runs counterclockwise back to start.
                    // IsClosed then draws the final inward edge.
                    figure.StartPoint = new Point(center.X + pnlRotor.MinRadius * Math.Sin(StartGroupAngle), center.Y + pnlRotor.MinRadius * Math.Cos(StartGroupAngle));
                    ((ArcSegment)figure.Segments[0]).Point = new Point(center.X + pnlRotor.MinRadius * Math.Sin(StopGroupAngle), center.Y + pnlRotor.MinRadius * Math.Cos(StopGroupAngle));
                    ((ArcSegment)figure.Segments[0]).Size = new Size(pnlRotor.MinRadius, pnlRotor.MinRadius);
                    ((ArcSegment)figure.Segments[0]).IsLargeArc = largeArc;
                    ((LineSegment)figure.Segments[1]).Point = new Point(center.X + pnlRotor.MaxRadius * Math.Sin(StopGroupAngle), center.Y + pnlRotor.MaxRadius * Math.Cos(StopGroupAngle));
                    ((ArcSegment)figure.Segments[2]).Point = new Point(center.X + pnlRotor.MaxRadius * Math.Sin(StartGroupAngle), center.Y + pnlRotor.MaxRadius * Math.Cos(StartGroupAngle));
                    ((ArcSegment)figure.Segments[2]).Size = new Size(pnlRotor.MaxRadius, pnlRotor.MaxRadius);
                    ((ArcSegment)figure.Segments[2]).IsLargeArc = largeArc;
                }
            }
        }
        private void OnPositionGroupInfoTemplateChanged(DependencyPropertyChangedEventArgs e)
        {
            InvalidateRotorGroups();
        }

        private void OnFixRadiusChanged(DependencyPropertyChangedEventArgs e)
        {
            cnvsInfo.FixRadius = FixRadius;
        }

        /// <summary>
        /// Measures the children with unlimited space and requests no size of its own, so the panel
        /// takes whatever size its parent arranges.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            pnlRotor.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            cnvsInfo.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            cnvsGroups.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

            return new Size();
        }

        /// <summary>
        /// Arranges only the radial canvas, scaled and offset so the fix point stays put. At 400 ×
        /// 300, zoom 2 and 50/50, it gets 800 × 600 at (-200, -150), which keeps its center at
        /// (200, 150).
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            var zoomSize = new Size(finalSize.Width * RotorZoomCoefficient, finalSize.Height * RotorZoomCoefficient);
            var fixPoint = new Point(RotorZoomFixXPercent * (finalSize.Width - zoomSize.Width) / 100, RotorZoomFixYPercent * (finalSize.Height - zoomSize.Height) / 100);

            cnvsInfo.Arrange(new Rect(fixPoint, zoomSize));
            
            return finalSize;
        }
    }
}
