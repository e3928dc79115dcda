namespace quabeVan
{
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Threading;

    /// <summary>
    /// Timer callback helper that signals the AutoResetEvent passed as state on every maxCount-th
    /// call, then starts counting again.
    /// </summary>
    internal class quabeVanGraphStatusChecker
    {
        private int invokeCount;
        private int maxCount;

        // constructor
        public quabeVanGraphStatusChecker(int count)
        {
            invokeCount = 0;
            // A count of zero or less is never reached by the first increment, so the event is
            // never set unless the counter wraps.
            maxCount = count;
        }

        // method to invoke when the Timer executes.
        public void CheckStatus(object stateInfo)
        {
            AutoResetEvent autoEvent = null;
            // State must be an AutoResetEvent; for any other object autoEvent is null and Set
            // throws when the count is reached.
            autoEvent = stateInfo as AutoResetEvent;

            // Not interlocked: callbacks running at the same time on separate pool threads can
            // lose an increment.
            invokeCount += 1;

            // When the initial thread has terminated, the main thread terminates the blocker timer
            if (invokeCount == maxCount)
            {
                // Reset before Set so the next round counts from zero again, e.g. with maxCount 3
                // the event is set on calls 3, 6, 9.
                invokeCount = 0;
                autoEvent.Set();
            }
        }
    }

    // The idea of this class is to use a classic class instead of a structure.
    // Otherwise, when modifying the values, we need to copy the whole table in 
    // a seperate variable, modify the values, and copy the whole table back 
    // in the master table. ==> not OK :-)

    public class quabeVanGraphPoint
    {
        // Public Fields
        public double X;
        public double Y;
        /// <summary>
        /// Index for the marker drawn at this point, kept as a plain number here; 65535, the
        /// default, means no marker.
        /// </summary>
        public uint MarkerIndex = 65535;

    }

    public class quabeVanGraphMarker
    {
        // Public Fields
        public Point[] MarkerPoints;
        public Color Color;
        public uint Size;
        public string NameString;

        // Public Methods

        public quabeVanGraphMarker()
        {
            // Starts with no marker shape points, so nothing has a shape until MarkerPoints is
            // filled in.
            MarkerPoints = new Point[0];
            Color = Color.Blue;
            Size = 6;
            NameString = "---";
        }

    }

    /// <summary>
    /// Shape given in double coordinates, not in pixels.
    /// </summary>
    public class quabeVanGraphRectangle
    {
        // Public Fields
        public double X;
        public double Y;
        public double Width;
        public double Height;
        public Color Color;
        public bool Visible;
        public bool Fill;

    }

    public class quabeVanGraphCircle
    {
        // Public Fields
        public double X;
        public double Y;
        /// <summary>
        /// Radius of the circle, in the same units as X and Y.
        /// </summary>
        public double Ray;
        public Color Color;
        public bool Visible;
        public bool Fill;

    }

    public class quabeVanGraphCross
    {
        // Public Fields
        public double X;
        public double Y;
        public double Length;
        public Color Color;
        public bool Visible;

    }

    public class quabeVanGraphCurve
    {
        // Public Fields
        public quabeVanGraphPoint[] RealValues;
        /// <summary>
        /// Screen points, one per RealValues entry; they start as (0,0) and are filled elsewhere
        /// from the real values.
        /// </summary>
        public Point[] Points;
        public Color CurveColor;
        public bool Visible;
        public quabeVanGraphMarker[] Marker;

        // Public Methods

        public quabeVanGraphCurve(quabeVanGraphPoint[] CurvePoints, Color CurveColor, [MarshalAs(UnmanagedType.U1)] bool Visible)
        {

            int PointsCount = 0;
            // The caller's array is kept by reference, not copied, so later edits to its points
            // show up in this curve. A null array throws at GetLength.
            this.RealValues = CurvePoints;
            PointsCount = CurvePoints.GetLength(0);
            this.Points = new Point[CurvePoints.GetLength(0)];
            this.CurveColor = CurveColor;
            this.Visible = Visible;
            // Every constructor starts with an empty marker array rather than null, so code can
            // read Marker.Length at once.
            this.Marker = new quabeVanGraphMarker[0];
        }

        public quabeVanGraphCurve(quabeVanGraphPoint[] CurvePoints, Color CurveColor)
        {
            int PointsCount = 0;
            this.RealValues = CurvePoints;
            PointsCount = CurvePoints.GetLength(0);
            this.Points = new Point[CurvePoints.GetLength(0)];
            this.CurveColor = CurveColor;
            this.Visible = true;
            this.Marker = new quabeVanGraphMarker[0];

        }

        public quabeVanGraphCurve(quabeVanGraphPoint[] CurvePoints, [MarshalAs(UnmanagedType.U1)] bool Visible)
        {
            int PointsCount = 0;
            this.RealValues = CurvePoints;
            PointsCount = CurvePoints.GetLength(0);
            this.Points = new Point[CurvePoints.GetLength(0)];
            // Curves made without a colour are drawn in black.
            this.CurveColor = Color.Black;
            this.Visible = Visible;
            this.Marker = new quabeVanGraphMarker[0];
        }

        public quabeVanGraphCurve(quabeVanGraphPoint[] CurvePoints)
        {
            int PointsCount = 0;
            this.RealValues = CurvePoints;
            PointsCount = CurvePoints.GetLength(0);
            this.Points = new Point[CurvePoints.GetLength(0)];
            this.CurveColor = Color.Black;
            this.Visible = true;
            this.Marker = new quabeVanGraphMarker[0];
        }
    }
}
