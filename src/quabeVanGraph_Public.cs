/*
 * Plots curves of real-valued (X, Y) points on a WinForms panel, together with rectangles,
 * circles, crosses and per-curve markers, over a labelled grid. Each curve keeps its real values
 * and a parallel array of pixel points; RealValuesToPoints and RealValueToPoint map one to the
 * other from the axis range, the panel size less a 50-pixel margin on every side, and a linear or
 * log10 Y scale. Public setters store state and invalidate either the whole panel or a small box
 * around the change, and OnPaint redraws from the stored pixels. Text goes through five shared
 * label fields, so AddLabel must be followed by DrawLabel before the next label is set. With auto
 * axis on, CheckAxis refits the Y range to all curves' data and remaps every curve.
 */
using System;


namespace quabeVan
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    #region "Typedef"

    #endregion



    #region "Enumerations"

    #endregion

    #region "Class quabeVanGraph"
    /// <summary>
    /// A Panel that owns every curve, shape and axis setting and draws them all itself in OnPaint;
    /// callers pass curve and marker indices returned by AddCurve and AddMarker into the other
    /// methods.
    /// </summary>
    public class quabeVanGraph : Panel
    {
        //Graph margin
        private int Offset;

        // the rectangles that has to be drawn on the graph
        private quabeVanGraphRectangle[] Rectangles;

        // the circles that has to be drawn on the graph
        private quabeVanGraphCircle[] Circles;
        
        // the curves that has to be drawn on the graph
        private quabeVanGraphCurve[] Curves;

        // the crosses that has to be drawn on the graph
        private quabeVanGraphCross[] Crosses;

        // the labels that has to be drawn on the graph
        private quabeVanGraphLabel[] Labels;

        // the label that has to be drawn on the graph
        private string LabelString;

        // the name that has to be drawn on the graph
        private string NameString;

        // the label's color that has to be drawn on the graph
        private Color LabelColor;

        // the label's size that has to be drawn on the graph
        private float LabelSize;

        // the label's location X that has to be drawn on the graph
        private float XLabel;

        // the label's location Y that has to be drawn on the graph
        private float YLabel;

        // the name's location X that has to be drawn on the graph
        private float XName;

        // the name's location Y that has to be drawn on the graph
        private float YName;

        // the Minimum X coordonate
        private double XMin;

        // the Maximum X coordonate
        private double XMax;

        // the X step coordonate between two values of the axis
        private double XStep;

        // the Minimum Y coordonate
        private double YMin;

        // the Maximum Y coordonate
        private double YMax;

        // the Y step coordonate between two values of the axis
        private double YStep;

        // the axis's color  
        private Color AxisColor;

        // the type of function of the axis
        private short AxisType;

        // if the axis has to be rescaled when the curves change
        private bool bAutoAxis;

        // the type of tool graph selected
        private short ToolType;

        /// <summary>
        /// Builds a graph with the given maxima and axis steps. The minima come from the XMin and
        /// YMin fields, which are still zero here, so both axes start at 0; the graph name is
        /// likewise set from fields still at their defaults.
        /// </summary>
        public quabeVanGraph(
                                int XMax,
                                int XStep,
                                int YMax,
                                int YStep,
                                Color AxisColor, 
                                short AxisType
                                )
        {
            // Empty arrays are created first so that the loops, Array.Resize calls and drawing
            // code that follow never meet a null array.
            this.Curves = new quabeVanGraphCurve[0];
            this.Rectangles = new quabeVanGraphRectangle[0];
            this.Circles = new quabeVanGraphCircle[0];
            this.Crosses = new quabeVanGraphCross[0];
            // Every real-to-pixel formula subtracts Offset * 2 from the panel width or height, so
            // the plot area is the panel less 50 pixels on each side.
            this.Offset  = 50;

            // ToolType already starts at zero, so this call changes nothing and does not
            // invalidate; zero selects the FT line drawing in OnPaint.
            this.SetToolType(0);
            // No curve exists yet, so SetAxis only stores the range and schedules a repaint.
            this.SetAxis(this.XMin, XMax, XStep, this.YMin, YMax, YStep);
            this.SetAxisColor(AxisColor);
            this.SetAxisType(AxisType);
            this.SetGraphName(this.NameString, this.XName, this.YName);
        }

        /// <summary>
        /// Default graph: both axes run from 0 to 10 with a step of 1, green linear axis, and the
        /// name "Name" drawn at pixel (100, 0).
        /// </summary>
        public quabeVanGraph()
        {
            this.Curves = new quabeVanGraphCurve[0];
            this.Rectangles = new quabeVanGraphRectangle[0];
            this.Circles = new quabeVanGraphCircle[0];
            this.Crosses = new quabeVanGraphCross[0];
            this.Offset  = 50;

            this.SetToolType(0);
            this.SetAxis(0, 10, 1, 0, 10, 1);
            Color Col = Color.Green;
            this.SetAxisColor(Col);
            this.SetAxisType(0);
            this.SetGraphName("Name", 100, 0);
        }

        /// <summary>
        /// Stores the auto-axis flag and, when it is switched on, fits the Y range to the current
        /// data at once; the panel is repainted only if CheckAxis changed the range. Switching it
        /// off keeps whatever range is in place. Always returns 1.
        /// </summary>
        public short SetAutoAxis(bool bAutoAxis)
        {
            bool bReturn = false;
            this.bAutoAxis = bAutoAxis;
            if (bAutoAxis)
            {
                bReturn = this.CheckAxis();
                if (bReturn)
                {
                    this.Invalidate();
                }
            }
            return 1;
        }

        /// <summary>
        /// Stores the six axis values, then, unless one of them is NaN, remaps every curve to
        /// pixels and repaints. Returns 0 for a NaN argument and 1 otherwise; the values are stored
        /// before the check, so only the remap and repaint are skipped on 0.
        /// </summary>
        public short SetAxis(
            double XMin,
            double XMax,
            double XStep,
            double YMin,
            double YMax,
            double YStep
            )
        {
            int iC;
            short lReturn;

            this.XMin = XMin;
            this.XMax = XMax;
            this.XStep = XStep;
            this.YMin = YMin;
            this.YMax = YMax;
            this.YStep = YStep;

            // A double differs from itself only when it is NaN, so each of these comparisons is a
            // NaN test.
            if (XMin != XMin || XMax != XMax || XStep != XStep || YMin != YMin || YMax != YMax || YStep != YStep)
            {
                lReturn = 0;
            }
            else
            {
                // Pixel positions depend on the range, so every curve has to be recomputed after
                // the range changes; shapes placed with SetRectangle, SetCircle or SetCross keep
                // their old pixels.
                for (iC = 0 ; iC < this.Curves.Length ; iC++)
                {
                    this.RealValuesToPoints(iC);
                }
                this.Invalidate();
                lReturn = 1;
            }
            return lReturn;
        }

        /// <summary>
        /// Copies the six axis values into the caller's pointers. The method is unsafe, so the
        /// caller must pass six valid, writable double addresses from unsafe code. Always returns
        /// 1.
        /// </summary>
        public unsafe short GetAxis(
            double* XMin,
            double* XMax,
            double* XStep,
            double* YMin,
            double* YMax,
	        double* YStep
            )
        {
            *XMin = this.XMin;
            *XMax = this.XMax;
            *XStep = this.XStep;
            *YMin = this.YMin;
            *YMax = this.YMax;
            *YStep = this.YStep;
            return 1;
        }

        /// <summary>
        /// Repaints only when the color really changes; always returns 1.
        /// </summary>
        public short SetAxisColor(Color AxisColor)
        {
            if (this.AxisColor != AxisColor)
            {
                this.AxisColor = AxisColor;
                this.Invalidate();
            }
            return 1;
        }

        /// <summary>
        /// 0 selects a linear Y scale and 1 a log10 Y scale in DrawAxis, CheckAxis and the point
        /// mapping. Changing the type repaints but does not remap curve pixels; they follow the new
        /// scale only after a call that runs RealValuesToPoints, such as SetAxis.
        /// </summary>
        public short SetAxisType(short AxisType)
        {
            if (this.AxisType != AxisType)
            {
                this.AxisType = AxisType;
                this.Invalidate();
            }
            return 1;
        }

        /// <summary>
        /// OnPaint draws curves as decimated lines with markers when the tool type is 0, and as
        /// single-pixel dots for any other value.
        /// </summary>
        public short SetToolType(short ToolType)
        {
            if (this.ToolType != ToolType)
            {
                this.ToolType = ToolType;
                this.Invalidate();
            }
            return 1;
        }

        /// <summary>
        /// Stores the name and its pixel position without invalidating, so the new name shows at
        /// the next repaint.
        /// </summary>
        public short SetGraphName(
            string NameString,
            float XName,
            float YName
            )
        {
            this.NameString = NameString;
            this.XName = XName;
            this.YName = YName;
            return 1;
        }

        /// <summary>
        /// Replaces the whole rectangle array with the caller's array rather than appending to it,
        /// and does not repaint. SetRectangle writes into slots of this array, so it must already
        /// have the needed length.
        /// </summary>
        public short AddRectangles(
            quabeVanGraphRectangle[] Rectangles
            )
        {
            this.Rectangles = Rectangles;
            return 1;
        }

        /// <summary>
        /// Replaces the whole circle array with the caller's array; SetCircle later fills its
        /// slots. No repaint.
        /// </summary>
        public short AddCircles(
            quabeVanGraphCircle[] Circles
            )
        {
            this.Circles = Circles;
            return 1;
        }

        /// <summary>
        /// Replaces the whole cross array with the caller's array; SetCross later fills its slots.
        /// No repaint.
        /// </summary>
        public short AddCrosses(
            quabeVanGraphCross[] Crosses
            )
        {
            this.Crosses = Crosses;
            return 1;
        }

        /// <summary>
        /// Converts a rectangle given in axis units into pixels and stores it in the slot of
        /// Rectangles whose index is X truncated to an int, so X must also be a valid index into
        /// the array given to AddRectangles. Returns 0 if any coordinate is NaN. Example with a 600
        /// by 400 panel and both axes 0 to 10: X = 5 gives pixel 50 + 5 / 0.02 = 300 and Y = 5
        /// gives 400 - 50 - 5 / (10 / 300) = 200.
        /// </summary>
        public short SetRectangle(
            double X,
            double Y,
            double Width,
            double Height,
            Color Color,
            bool Visible,
            bool Fill
            )
        {
            int iPos;
            double XStep, YStep;
            short lReturn;
            System.Drawing.Rectangle Rect;

            if (X != X || Y != Y || Width != Width || Height != Height)
            {
                lReturn = 0;
            }
            else
            {

                // Here XStep and YStep are axis units per pixel, not the grid step, so dividing by
                // them turns units into pixels; 0 to 10 over 500 usable pixels gives 0.02.
                XStep = (this.XMax - this.XMin) / (this.Width - this.Offset * 2);
                YStep = (this.YMax - this.YMin) / (this.Height - this.Offset * 2);

                iPos = (int)X;

                // A Y outside the axis range moves the rectangle 100 pixels beyond the panel edge,
                // so it is stored but lands off screen.
                if( Y > this.YMax )
                {
                    this.Rectangles[iPos].Y = this.Height + 100;
                }
                else if( (Y < this.YMin) )
                {
                    this.Rectangles[iPos].Y = 0 - 100;
                }
                else
                {
                    // Pixel rows grow downward, so the value is measured up from the bottom
                    // margin: YMin lands at Height - Offset and YMax at Offset.
                    this.Rectangles[iPos].Y = (int)(this.Height - this.Offset - ((-this.YMin + Y) / YStep));
                }

                if( X > this.XMax )
                {
                    this.Rectangles[iPos].X = this.Width + 100;
                }
                else if( X < this.XMin )
                {
                    this.Rectangles[iPos].X = 0 - 100;
                }
                else
                {
                    this.Rectangles[iPos].X = (int)(this.Offset + ((X - this.XMin) / XStep));
                }

                // Width and height are converted from axis units to pixels with the same per-pixel
                // factors and truncated.
                this.Rectangles[iPos].Width = (int)(Width / XStep);
                this.Rectangles[iPos].Height = (int)(Height / YStep);
                this.Rectangles[iPos].Color = Color;
                this.Rectangles[iPos].Visible = Visible;
                this.Rectangles[iPos].Fill = Fill;

                // The box is centred on the stored X and Y, the same way DrawRect centres the
                // shape, and one pixel larger each way to cover truncation.
                Rect = new System.Drawing.Rectangle((int)(this.Rectangles[iPos].X - this.Rectangles[iPos].Width / 2),
                                                    (int)(this.Rectangles[iPos].Y - this.Rectangles[iPos].Height / 2),
                                                    (int)this.Rectangles[iPos].Width + 1,
                                                    (int)this.Rectangles[iPos].Height + 1);

                this.Invalidate(Rect);
                
                lReturn = 1;
            }		

            return lReturn;
        }

        /// <summary>
        /// Stores a circle in the slot of Circles whose index is X truncated to an int, with its
        /// centre converted to pixels. Only Y is pushed off screen when out of range; X is
        /// converted whatever its value. Returns 0 if X, Y or Ray is NaN, else 1 after invalidating
        /// the circle's bounding square.
        /// </summary>
        public short SetCircle(
            double X, 
	        double Y, 
	        double Ray,
            Color Color, 
	        bool Visible,
	        bool Fill
            )
        {
            int iPos;
            double XStep, YStep;
            short lReturn;
            System.Drawing.Rectangle Rect;

            if (X != X || Y != Y || Ray != Ray)
            {
                lReturn = 0;
            }
            else
            {
                XStep = (this.XMax - this.XMin) / (this.Width - this.Offset * 2);
                YStep = (this.YMax - this.YMin) / (this.Height - this.Offset * 2);

                iPos = (int)X;

                this.Circles[iPos].X = (int)(this.Offset + ((X - this.XMin) / XStep));

                if( Y > this.YMax )
                {
                    this.Circles[iPos].Y = this.Height + 100;
                }
                else if( Y < this.YMin )
                {
                    this.Circles[iPos].Y = 0 - 100;
                }
                else
                {
                    this.Circles[iPos].Y = (int)(this.Height - this.Offset - ((-this.YMin + Y) / YStep));
                }

                // Ray is kept as given and used directly as a pixel radius by DrawCircle; it is
                // not scaled by the axis.
                this.Circles[iPos].Ray = Ray;
                this.Circles[iPos].Color = Color;
                this.Circles[iPos].Visible = Visible;
                this.Circles[iPos].Fill = Fill;

                // Bounding square of side 2 * Ray + 1 around the centre, so a circle of radius 5
                // at (300, 200) repaints from (295, 195), 11 pixels wide.
                Rect = new System.Drawing.Rectangle( (int)(this.Circles[iPos].X - this.Circles[iPos].Ray),
                                                    (int)(this.Circles[iPos].Y - this.Circles[iPos].Ray),
                                                    (int)((this.Circles[iPos].Ray * 2) + 1),
                                                    (int)((this.Circles[iPos].Ray * 2) + 1) );
				
                this.Invalidate(Rect);
                
                lReturn = 1;
            }

            return lReturn;
        }

        /// <summary>
        /// Stores a cross in the slot of Crosses whose index is X - XMin truncated to an int, so
        /// with XMin 2 and X 5.7 the slot is 3. Unlike rectangles and circles, an out-of-range Y is
        /// pinned to the panel's bottom or top edge instead of moved off screen. Returns 0 on a NaN
        /// argument.
        /// </summary>
        public short SetCross(
            double X, 
	        double Y,
	        double Length,
            Color Color, 
            bool Visible
        )
        {
            int iPos;
            double XStep, YStep;
            short lReturn;
            System.Drawing.Rectangle Rect;

            if (X != X || Y != Y || Length != Length)
            {
                lReturn = 0;
            }
            else
            {

                XStep = (this.XMax - this.XMin) / (this.Width - this.Offset * 2);
                YStep = (this.YMax - this.YMin) / (this.Height - this.Offset * 2);

                iPos = (int)(X - this.XMin);

                this.Crosses[iPos].X = (int)(this.Offset + (-this.XMin + X) / XStep);

                if( Y > this.YMax )
                {
                    this.Crosses[iPos].Y = this.Height;
                }
                else if( Y < this.YMin )
                {
                    this.Crosses[iPos].Y = 0;
                }
                else
                {
                    this.Crosses[iPos].Y = (int)(this.Height - this.Offset - (-this.YMin + Y) / YStep);
                }

                // Length is a pixel half-length: DrawCross draws each arm Length pixels from the
                // centre.
                this.Crosses[iPos].Length = Length;
                this.Crosses[iPos].Color = Color;
                this.Crosses[iPos].Visible = Visible;

                Rect = new System.Drawing.Rectangle( (int)(this.Crosses[iPos].X - this.Crosses[iPos].Length),
                                                    (int)(this.Crosses[iPos].Y - this.Crosses[iPos].Length),
                                                    (int)((this.Crosses[iPos].Length * 2) + 1),
                                                    (int)((this.Crosses[iPos].Length * 2) + 1) );
				
                this.Invalidate(Rect);
                
                lReturn = 1;
            }		

            return lReturn;
        }

        /// <summary>
        /// Appends a point to the end of a curve without keeping any X order, which suits the XY
        /// dot drawing. A NaN X or Y is replaced by XMin or YMin, so the point is always added and
        /// 1 is always returned.
        /// </summary>
        public short AddPointXY(double X, double Y, int CurveIndex)
        {
            int lPos;
            int left, right;
            bool bResize;
            System.Drawing.Rectangle Rect;

            bResize = false;

            if (X != X)
            {
                X = this.XMin;
            }
            if (Y != Y)
            {
                Y = this.YMin;
            }
 
            // The current length is the index the new point will take.
            lPos = this.Curves[CurveIndex].RealValues.GetLength(0);

            Array.Resize<quabeVanGraphPoint>(
                ref this.Curves[CurveIndex].RealValues,
                lPos + 1
                );
            this.Curves[CurveIndex].RealValues[lPos] = new quabeVanGraphPoint();

            // Points is grown together with RealValues because every mapping and drawing routine
            // indexes both arrays with the same index.
            Array.Resize<System.Drawing.Point>(
                    ref this.Curves[CurveIndex].Points,
                    lPos + 1
                    );
            this.Curves[CurveIndex].RealValues[lPos].X = X;
            this.Curves[CurveIndex].RealValues[lPos].Y = Y;

            // With auto axis on, the new value may widen the Y range; CheckAxis then remaps every
            // curve itself.
            if (this.bAutoAxis)
            {
                //modify min or max value
                bResize = this.CheckAxis();
            }

            if (!bResize)
            {
                // The range did not change, so only the new point needs its pixel position; the
                // others are still valid.
                this.RealValueToPoint(CurveIndex, lPos);

                left = this.Curves[CurveIndex].Points[lPos].X - 2;
                right = this.Curves[CurveIndex].Points[lPos].X + 2;
                int top = this.Curves[CurveIndex].Points[lPos].Y - 2;
                int bottom = this.Curves[CurveIndex].Points[lPos].Y + 2;

                // A 4 by 4 pixel box starting 2 pixels above and left of the new point is
                // repainted.
                Rect = new System.Drawing.Rectangle(
                    left,
                    top,
                    right - left,
                    bottom - top
                    );
 
                this.Invalidate(Rect);
            }
            else
            {
                // The range changed and every point moved, so the whole panel is repainted.
                this.Invalidate();
            }
            return 1;
        }

        /// <summary>
        /// Adds a point in X order through the three-argument overload and, unless ulMarkerIndex is
        /// 65535, tags it with that marker, which must have been created with AddMarker on the same
        /// curve. Returns what the overload returned, 0 when X is NaN.
        /// </summary>
        public short AddPointFT(
            double X,
            double Y,
            int CurveIndex,
            uint ulMarkerIndex
            )
        {
            int lPos;
            short lReturn;
            System.Drawing.Rectangle Rect;

            lReturn = this.AddPointFT(X, Y, CurveIndex);

            // 65535 means no marker. The point just added is the last one whose X is not above
            // its own, wherever the ordering step moved it.
            if (lReturn != 0 && ulMarkerIndex != 65535)
            {
                lPos = this.Curves[CurveIndex].RealValues.GetLength(0);
                while (this.Curves[CurveIndex].RealValues[lPos - 1].X > X)
                {
                    lPos = lPos - 1;
                }
                // The marker index is stamped on the real value so that RealValuesToPoints and
                // RealValueToPoint copy this point's pixel into the marker's list.
                this.Curves[CurveIndex].RealValues[lPos - 1].MarkerIndex = ulMarkerIndex;

                // The marker's pixel list grows by one first, because RealValuesToPoints fills
                // one slot per marked point, in the order of the points.
                Array.Resize<System.Drawing.Point>(
                    ref this.Curves[CurveIndex].Marker[ulMarkerIndex].MarkerPoints,
                    this.Curves[CurveIndex].Marker[ulMarkerIndex].MarkerPoints.GetLength(0) + 1
                    );

                // The overload mapped the point before it carried a marker, and the marker's slots
                // are filled in point order, so the whole curve is remapped to place the new
                // marker pixel in the right slot.
                this.RealValuesToPoints(CurveIndex);

                // Repaints a square reaching Size pixels on each side of the tagged point, so a
                // marker of Size 4 at (300, 200) repaints from (296, 196), 8 by 8.
                Rect = new System.Drawing.Rectangle(this.Curves[CurveIndex].Points[lPos - 1].X - (int)this.Curves[CurveIndex].Marker[ulMarkerIndex].Size,
                    this.Curves[CurveIndex].Points[lPos - 1].Y - (int)this.Curves[CurveIndex].Marker[ulMarkerIndex].Size,
                    (int)this.Curves[CurveIndex].Marker[ulMarkerIndex].Size * 2,
                    (int)this.Curves[CurveIndex].Marker[ulMarkerIndex].Size * 2
                    );

                this.Invalidate(Rect);

                // Repaints the legend entry drawn by DrawMakersLabel, whose count in parentheses
                // has just grown; curve 1, marker 2 gives the box at (208, 30), 100 by 14.
                Rect = new System.Drawing.Rectangle(
                    CurveIndex * 100 + 108,
                    (int)ulMarkerIndex * 14 + 2,
                    100,
                    14
                    );

                this.Invalidate(Rect);
            }

            return lReturn;
        }

        /// <summary>
        /// Inserts a point so the curve stays sorted by X, which DrawAllCurvesFT relies on when it
        /// scans the visible window from both ends. A NaN X is rejected with 0; a NaN Y becomes
        /// YMin. The new point carries no marker. Example: X values 1, 3, 5 plus a new 4 become 1,
        /// 3, 5, 4, then one swap gives 1, 3, 4, 5 with the new point at index 2.
        /// </summary>
        public short AddPointFT(
            double X,
            double Y,
            int CurveIndex
            )
        {
            int X1, X2, Y1, Y2, lPos, IndexMin, IndexMax, lStep, iI;
            short lReturn;
            bool bResize;
            System.Drawing.Rectangle Rect;
            System.Drawing.Point TempPoint;
            quabeVanGraphPoint TempPointF;
 
            bResize = false;
            lStep = 1;

            if (X != X)
            {
                lReturn = 0;
            }
            else
            {
                if (Y != Y)
                {
                    Y = this.YMin;
                }

                //add values in the REAL matrix

                X2 = this.Curves[CurveIndex].RealValues.GetLength(0);
                // Both arrays grow by one so they stay the same length.
                Array.Resize<quabeVanGraphPoint>(
                    ref this.Curves[CurveIndex].RealValues,
                    X2 + 1
                    );
                this.Curves[CurveIndex].RealValues[X2] = new quabeVanGraphPoint();

                Array.Resize<System.Drawing.Point>(
                    ref this.Curves[CurveIndex].Points, 
                    X2 + 1
                    );
                this.Curves[CurveIndex].RealValues[X2].X = X;
                this.Curves[CurveIndex].RealValues[X2].Y = Y;

                //to init the marker values to "nothing"
                this.Curves[CurveIndex].RealValues[X2].MarkerIndex = 65535;

                // X2 now holds the new length and lPos the new point's index; X2 is reused later
                // for a pixel coordinate.
                X2 = X2 + 1;
                lPos = X2 - 1;

                //place the value at the good spot in case of non chronological coordinate
                while (lPos > 0 && this.Curves[CurveIndex].RealValues[lPos - 1].X > this.Curves[CurveIndex].RealValues[lPos].X)
                {
                    // Points is swapped along with RealValues so that each pixel slot stays beside
                    // its real value; a point whose X equals an earlier X stays after it.
                    TempPoint = this.Curves[CurveIndex].Points[lPos - 1];
                    this.Curves[CurveIndex].Points[lPos - 1] = this.Curves[CurveIndex].Points[lPos];
                    this.Curves[CurveIndex].Points[lPos] = TempPoint;

                    TempPointF = this.Curves[CurveIndex].RealValues[lPos - 1];
                    this.Curves[CurveIndex].RealValues[lPos - 1] = this.Curves[CurveIndex].RealValues[lPos];
                    this.Curves[CurveIndex].RealValues[lPos] = TempPointF;

                    lPos = lPos - 1;
                }

                if (this.bAutoAxis)
                {
                    //modify min or max value
                    bResize = this.CheckAxis();
                }

                // Without a range change only the new point is mapped, and a box around it and its
                // neighbours is repainted.
                if (!bResize)
                {
                    //add values in the graph matrix 
                    this.RealValueToPoint(CurveIndex, lPos);

                    //the biggest graph that we need to repaint
                    IndexMin = 0;

                    while (this.Curves[CurveIndex].Points[IndexMin].X < this.XMin && IndexMin < this.Curves[CurveIndex].Points.Length - 1)
                    {
                        IndexMin = IndexMin + 1;
                    }

                    IndexMax = this.Curves[CurveIndex].Points.Length - 1;
                    while (this.Curves[CurveIndex].Points[IndexMax].X > this.XMax && IndexMax > 0)
                    {
                        IndexMax = IndexMax - 1;
                    }

                    // lStep estimates how many points share one pixel column, as DrawAllCurvesFT
                    // does, so the repaint box reaches the drawn neighbours; 1000 points over a
                    // pixel span of 499 give ceil(1000 / 500) = 2. It stays 1 when the bounding
                    // points share a column.
                    if (this.Curves[CurveIndex].Points[IndexMax].X - this.Curves[CurveIndex].Points[IndexMin].X != 0)
                    {
                        lStep = (int)Math.Ceiling(((IndexMax - IndexMin) + 1) / (double)(((this.Curves[CurveIndex].Points[IndexMax].X - this.Curves[CurveIndex].Points[IndexMin].X) + 1)));
                    }
                    // When the new point lands first, no box is invalidated here.
                    if (lPos != 0)
                    {
                        // The point was appended at the end, so the box runs from the drawn
                        // neighbour lStep points earlier to the new point; taking Math.Min and
                        // Math.Max keeps the height positive whichever point is higher.
                        if (lPos == X2 - 1)
                        {
                            X1 = this.Curves[CurveIndex].Points[lPos - lStep].X;
                            X2 = this.Curves[CurveIndex].Points[lPos].X;
                            Y1 = Math.Min(this.Curves[CurveIndex].Points[lPos - lStep].Y, this.Curves[CurveIndex].Points[lPos].Y);
                            Y2 = Math.Max(this.Curves[CurveIndex].Points[lPos - lStep].Y, this.Curves[CurveIndex].Points[lPos].Y);
                        }
                        else if (lPos == 0)
                        {
                            X1 = this.Curves[CurveIndex].Points[lPos].X;
                            X2 = this.Curves[CurveIndex].Points[lPos + lStep].X;
                            Y1 = Math.Min(this.Curves[CurveIndex].Points[lPos].Y, this.Curves[CurveIndex].Points[lPos + lStep].Y);
                            Y2 = Math.Max(this.Curves[CurveIndex].Points[lPos].Y, this.Curves[CurveIndex].Points[lPos + lStep].Y);
                        }
                        else
                        {
                            // The point landed inside the curve, so the box spans the drawn
                            // neighbours lStep points away on each side and also includes the new
                            // point's own height.
                            X1 = this.Curves[CurveIndex].Points[lPos - lStep].X;
                            X2 = this.Curves[CurveIndex].Points[lPos + lStep].X;
                            Y1 = Math.Min(this.Curves[CurveIndex].Points[lPos - lStep].Y, this.Curves[CurveIndex].Points[lPos + lStep].Y);
                            Y1 = Math.Min(Y1, this.Curves[CurveIndex].Points[lPos].Y);
                            Y2 = Math.Max(this.Curves[CurveIndex].Points[lPos - lStep].Y, this.Curves[CurveIndex].Points[lPos + lStep].Y);
                            Y2 = Math.Max(Y2, this.Curves[CurveIndex].Points[lPos].Y);
                        }

                        Rect = new System.Drawing.Rectangle(
                            X1,
                            Y1,
                            X2 - X1 + 1,
                            Y2 - Y1 + 1
                            );

                        this.Invalidate(Rect);
                    }
                }
                else
                {
                    // CheckAxis already remapped every curve after the range changed, so
                    // everything is repainted.
                    this.Invalidate();
                }
                lReturn = 1;
            }

            return lReturn;
        }

        /// <summary>
        /// Sets a new Y on the first point whose X is exactly equal to the given X and repaints
        /// around it. Returns 0 when no point has that X, and 1 both on success and when X is NaN,
        /// in which case nothing changes. A NaN Y becomes YMin. The Y range is not refitted here
        /// even with auto axis on.
        /// </summary>
        public short ChangePoint(
            double X,
            double Y,
            int CurveIndex
            )
        {
            int lPos, Y1, Y2, X1, X2, lStep, IndexMin, IndexMax;
            short lReturn;
            System.Drawing.Rectangle Rect;

            if (X != X)
            {
                lReturn = 1;
            }
            else
            {
                if (Y != Y)
                {
                    Y = this.YMin;
                }

                //modify values in the REAL matrix
                lPos = 0;
                // Search is by exact double equality, so X must be the same value that was stored,
                // not merely close to it.
                while (lPos < this.Curves[CurveIndex].RealValues.Length && X != this.Curves[CurveIndex].RealValues[lPos].X)
                {
                    lPos = lPos + 1;
                }

                if (lPos == this.Curves[CurveIndex].RealValues.Length)
                {
                    lReturn = 0;
                }
                else
                {
                    this.Curves[CurveIndex].RealValues[lPos].Y = Y;

                    //add values in the graph matrix 
                    Y1 = this.Curves[CurveIndex].Points[lPos].Y;
                    Y2 = this.Curves[CurveIndex].Points[lPos].Y;
                    X1 = this.Curves[CurveIndex].Points[lPos].X;
                    X2 = this.Curves[CurveIndex].Points[lPos].X;
                    this.RealValueToPoint(CurveIndex, lPos);
                    lReturn = 1;

                    //the biggest graph that we need to repaint
                    IndexMin = 0;
                    // The visible window is found from real X values, the same way DrawAllCurvesFT
                    // chooses what to draw.
                    while (IndexMin < this.Curves[CurveIndex].Points.Length - 1 && this.Curves[CurveIndex].RealValues[IndexMin].X < this.XMin)
                    {
                        IndexMin = IndexMin + 1;
                    }

                    IndexMax = this.Curves[CurveIndex].Points.Length - 1;
                    while (this.Curves[CurveIndex].RealValues[IndexMax].X > this.XMax && IndexMax > IndexMin)
                    {
                        IndexMax = IndexMax - 1;
                    }

                    // Points per pixel column over the visible window: 2000 points across a pixel
                    // span of 399 give ceil(2000 / 400) = 5.
                    lStep = (int)Math.Ceiling(this.Curves[CurveIndex].Points.Length / (double)(this.Curves[CurveIndex].Points[IndexMax].X - this.Curves[CurveIndex].Points[IndexMin].X + 1));

                    // Neighbours are taken lStep points away on each side, limited to the visible
                    // window.
                    IndexMax = Math.Min(lPos + lStep, IndexMax);
                    IndexMin = Math.Max(lPos - lStep, IndexMin);

                    // For the first point the box keeps the old X as its left edge and extends
                    // right to the neighbour.
                    if (lPos == 0)
                    {
                        X2 = this.Curves[CurveIndex].Points[IndexMax].X;
                        Y2 = Math.Max(Y2, this.Curves[CurveIndex].Points[lPos].Y);
                        Y2 = Math.Max(Y2, this.Curves[CurveIndex].Points[IndexMax].Y);
                        Y1 = Math.Min(Y1, this.Curves[CurveIndex].Points[lPos].Y);
                        Y1 = Math.Min(Y1, this.Curves[CurveIndex].Points[IndexMax].Y);
                    }
                    else if (lPos == this.Curves[CurveIndex].Points.Length - 1)
                    {
                        X1 = this.Curves[CurveIndex].Points[IndexMin].X;
                        Y2 = Math.Max(Y2, this.Curves[CurveIndex].Points[lPos].Y);
                        Y2 = Math.Max(Y2, this.Curves[CurveIndex].Points[IndexMin].Y);
                        Y1 = Math.Min(Y1, this.Curves[CurveIndex].Points[lPos].Y);
                        Y1 = Math.Min(Y1, this.Curves[CurveIndex].Points[IndexMin].Y);
                    }
                    else
                    {
                        X1 = this.Curves[CurveIndex].Points[IndexMin].X;
                        X2 = this.Curves[CurveIndex].Points[IndexMax].X;

                        Y2 = Math.Max(Y2, this.Curves[CurveIndex].Points[lPos].Y);
                        Y2 = Math.Max(Y2, this.Curves[CurveIndex].Points[IndexMax].Y);
                        Y2 = Math.Max(Y2, this.Curves[CurveIndex].Points[IndexMin].Y);
                        Y1 = Math.Min(Y1, this.Curves[CurveIndex].Points[lPos].Y);
                        Y1 = Math.Min(Y1, this.Curves[CurveIndex].Points[IndexMax].Y);
                        Y1 = Math.Min(Y1, this.Curves[CurveIndex].Points[IndexMin].Y);
                    }

                    Rect = new System.Drawing.Rectangle(
                        X1,
                        Y1,
                        (X2 - X1 + 1),
                        (Y2 - Y1 + 1));

                    this.Invalidate(Rect);
                }
            }

            return lReturn;
        }

        /// <summary>
        /// Replaces a curve's data with the caller's array itself, not a copy, rebuilds the pixel
        /// and marker arrays, and repaints the union of the old and new pixel bounds. Each point's
        /// MarkerIndex must be 65535 or the index of an existing marker on that curve. When the old
        /// curve is empty the bounds start at 0, so the box then reaches from the top-left corner
        /// of the panel. Always returns 1.
        /// </summary>
        public short ChangeCurve(
            quabeVanGraphPoint[] CurvePoints, 
            int CurveIndex
            )
        {
            int XMin, XMax, YMin, YMax, iI;
            System.Drawing.Rectangle Rect;
            Rect = new System.Drawing.Rectangle();

            XMax = 0;
            XMin = 0;
            YMax = 0;
            YMin = 0;

            // The old pixel bounds are read before the arrays are replaced, so the box also clears
            // where the old curve was drawn.
            if (this.Curves[CurveIndex].RealValues.Length != 0)
            {
                XMin = this.CurveXMinPixel(CurveIndex);
                XMax = this.CurveXMaxPixel(CurveIndex) + 1;
                YMin = this.CurveYMinPixel(CurveIndex);
                YMax = this.CurveYMaxPixel(CurveIndex) + 1;
            }

            this.Curves[CurveIndex].RealValues = CurvePoints;

            this.Curves[CurveIndex].Points = new System.Drawing.Point[CurvePoints.Length];

            for (iI = 0 ; iI < this.Curves[CurveIndex].Marker.Length ; iI++)
            {
                // Marker pixel lists are rebuilt because they were tied to the old points; each
                // gets one slot per new point that carries its marker.
                this.Curves[CurveIndex].Marker[iI].MarkerPoints = new System.Drawing.Point[Array.FindAll(CurvePoints, P => P.MarkerIndex == iI).Length];
            }

            // Pixels and marker slots are filled only after every array has its new size.
            this.RealValuesToPoints(CurveIndex);

            if (this.Curves[CurveIndex].RealValues.Length != 0)
            {
                XMin = Math.Min(this.CurveXMinPixel(CurveIndex), XMin);
                XMax = Math.Max((this.CurveXMaxPixel(CurveIndex) + 1), XMax);
                YMin = Math.Min(this.CurveYMinPixel(CurveIndex), YMin);
                YMax = Math.Max((this.CurveYMaxPixel(CurveIndex) + 1), YMax);
            }

            // If the combined box has zero width or height, nothing is invalidated.
            if (XMax - XMin != 0 && YMax - YMin != 0)
            {
                Rect = new System.Drawing.Rectangle(
                    XMin,
                    YMin,
                    XMax - XMin + 1,
                    YMax - YMin + 1
                    );

                this.Invalidate(Rect);
            }

            return 1;
        }

        /// <summary>
        /// Scrolls a curve's values: each Y moves one slot toward the start, the first Y is dropped
        /// and the new Y fills the last slot, while every X stays where it is. Ys 1, 2, 3 with a
        /// new 4 become 2, 3, 4. The curve must already hold at least one point. A NaN Y becomes
        /// YMin. Always returns 1.
        /// </summary>
        public short SlipCurve(double Y, int CurveIndex)
        {
            int iK, YMax, YMin;
            quabeVanGraphPoint[] Points;
            int lPointSize, XMin, XMax;
            short lReturn;
            System.Drawing.Rectangle Rect;

            // Points refers to the curve's own array, so the shift below writes straight into the
            // curve.
            Points = this.Curves[CurveIndex].RealValues;

            if (Y != Y)
            {
                Y = this.YMin;
            }

            // Pixel extremes are taken before the shift so the repaint covers both the old and the
            // new heights.
            YMax = this.CurveYMaxPixel(CurveIndex);
            YMin = this.CurveYMinPixel(CurveIndex);

            lPointSize = Points.GetLength(0);

            for (iK = 0; iK < lPointSize - 1; iK++)

            {

                // Only Y is copied, so each MarkerIndex stays with its slot: a marker stays at its
                // X while the value under it changes.
                Points[iK].Y = Points[iK + 1].Y;

            }
            Points[lPointSize - 1].Y = Y;

            this.RealValuesToPoints(CurveIndex);

            YMax = Math.Max(this.CurveYMaxPixel(CurveIndex), YMax);
            YMin = Math.Min(this.CurveYMinPixel(CurveIndex), YMin);

            // The box runs between the first and last pixel X, which are the horizontal extremes
            // when the curve is sorted by X.
            XMin = this.Curves[CurveIndex].Points[0].X;
            XMax = this.Curves[CurveIndex].Points[this.Curves[CurveIndex].Points.Length - 1].X;

            Rect = new System.Drawing.Rectangle(
                XMin,
                YMin,
                XMax - XMin,
                YMax - YMin);

            this.Invalidate(Rect);

            lReturn = 1;

            return lReturn;
        }

        /// <summary>
        /// Appends a new curve built from the given points, maps it to pixels and returns its
        /// index, which is what the other methods take as CurveIndex. It does not repaint.
        /// </summary>
        public uint AddCurve(
            quabeVanGraphPoint[] CurvePoints, 
            short Color
            )
        {
            Array.Resize<quabeVanGraphCurve>(ref this.Curves, Curves.Length + 1);
            this.Curves[this.Curves.Length - 1] = new quabeVanGraphCurve(CurvePoints);
            this.RealValuesToPoints(this.Curves.Length - 1);
            return (uint)(this.Curves.Length - 1);
        }

        /// <summary>
        /// Only DrawAllCurvesFT checks this flag; the XY drawing shows every curve. No repaint.
        /// </summary>
        public short SetCurveVisible(
            int CurveIndex, 
            bool Visible
            )
        {
            this.Curves[CurveIndex].Visible = Visible;

            return 1;
        }

        /// <summary>
        /// Takes effect at the next repaint.
        /// </summary>
        public short SetCurveColor(
            int CurveIndex, 
            Color CurveColor
            )
        {
            Curves[CurveIndex].CurveColor = CurveColor;

            return 1;
        }

        /// <summary>
        /// Hands back the curve's own array, so changing its elements changes the curve without
        /// remapping it to pixels.
        /// </summary>
        public short GetCurve(
            ref quabeVanGraphPoint[] CurvePoints, 
            int CurveIndex
            )
        {

            CurvePoints = this.Curves[CurveIndex].RealValues;

            return 1;
        }
        
        /// <summary>
        /// Appends a marker to a curve with the given color and pixel size and returns its index,
        /// the value AddPointFT expects as ulMarkerIndex and the row DrawMakersLabel gives it in
        /// the legend.
        /// </summary>
        public uint AddMarker(
            int CurveIndex,
            Color MarkerColor,
            uint ulSize
            )
        {
            Array.Resize<quabeVanGraphMarker>(ref this.Curves[CurveIndex].Marker, this.Curves[CurveIndex].Marker.Length + 1);

            uint ulNumElements = (uint)this.Curves[CurveIndex].Marker.Length - 1;

            this.Curves[CurveIndex].Marker[ulNumElements] = new quabeVanGraphMarker();
            this.Curves[CurveIndex].Marker[ulNumElements].Color = MarkerColor;
            this.Curves[CurveIndex].Marker[ulNumElements].Size = ulSize;

            return ulNumElements;
        }

        /// <summary>
        /// Sets the text DrawMakersLabel shows in the legend for one marker; takes effect at the
        /// next repaint.
        /// </summary>
        public short SetMarkerName(
            uint ulCurveIndex,
            uint ulMarkerIndex,
            string NameString
            )
        {
            this.Curves[ulCurveIndex].Marker[ulMarkerIndex].NameString = NameString;

            return 1;
        }

        /// <summary>
        /// Draws the grid and its labels: a vertical line at every XStep of the X range, then
        /// horizontal lines on a linear or log10 scale depending on AxisType. With a 600-pixel-wide
        /// panel, X from 0 to 10 and step 1, vertical lines fall every 50 pixels from x = 50 to x =
        /// 550.
        /// </summary>
        private void DrawAxis(Graphics g)
        {
            Point MinPoint, MaxPoint;
            double XStep, YStep, Delta1, Delta2, Delta3;
            Pen pen = null;

            pen = new Pen(this.AxisColor);

            // Axis units per pixel; dividing a distance in units by it gives pixels.
            double inverseXStep = (this.XMax - this.XMin) / (this.Width - this.Offset * 2);
            // vertical axis
            for (XStep = 0; XStep <= this.XMax - this.XMin; XStep = XStep + this.XStep)
            {
                MinPoint = new Point(this.Offset + (int)(XStep / inverseXStep), this.Height - this.Offset);
                MaxPoint = new Point(this.Offset + (int)(XStep / inverseXStep), this.Offset);
                g.DrawLine(pen, MinPoint, MaxPoint);
                // The value label sits 5 pixels left of its line and 5 pixels below the plot area,
                // and is drawn at once because the next AddLabel overwrites it.
                this.AddLabel(System.Convert.ToString(this.XMin + XStep), this.AxisColor, 10f, this.Offset + (float)(XStep / inverseXStep) - 5, this.Height - this.Offset + 5);
                this.DrawLabel(g);
            }

            // horizontal axis
            switch (this.AxisType)
            {
                // linear
                case 0:
                     // Units per pixel; the tiny 1e-10 keeps the divisor non-zero when YMax equals
                     // YMin.
                     YStep = (this.YMax - this.YMin) / (this.Height - this.Offset * 2) + 1e-10;
                    // Delta2 shifts the grid so lines fall on whole values: YMin 0.3, YMax 5.3 and
                    // step 1 give lines at 1, 2, 3, 4 and 5, while the line at 0 is skipped
                    // because it lies below the plot.
                    Delta2 = Math.Round(this.YMin) - this.YMin;

                    for (XStep = 0; XStep <= Math.Ceiling(this.YMax - this.YMin); XStep = XStep + this.YStep)
                    {
                        // Draws only lines inside the plot area, allowing one pixel below the
                        // bottom edge.
                        if (XStep / YStep + Delta2 / YStep < this.Height - this.Offset * 2 && XStep / YStep + Delta2 / YStep >= -1)
                        {
                            MinPoint = new Point(this.Offset, (int)(this.Height - this.Offset - XStep / YStep - Delta2 / YStep));
                            MaxPoint = new Point(this.Width - this.Offset, (int)(this.Height - this.Offset - XStep / YStep - Delta2 / YStep));
                            g.DrawLine(pen, MinPoint, MaxPoint);
                            this.AddLabel(System.Convert.ToString(this.YMin + XStep + Delta2), this.AxisColor, 10f, 5, (float)(this.Height - this.Offset - (XStep / YStep + Delta2 / YStep) - 5));
                            this.DrawLabel(g);
                        }
                    }
                    break;
                //logarithm   
                case 1: 
                    // Zero has no logarithm: with YMin 0 the grid would start at minus infinity
                    // and never reach YMax, so no grid is drawn until a positive YMin is set.
                    if (this.YMin <= 0)
                    {
                        break;
                    }
                    // On the log scale YStep is decades per pixel, and Delta1 and Delta2 are the
                    // log10 of YMax and YMin.
                    YStep = (Math.Log10(this.YMax) - Math.Log10(this.YMin)) / (this.Height - this.Offset * 2);
                    Delta1 = Math.Log10(this.YMax);
                    Delta2 = Math.Log10(this.YMin);
                    Delta3 = 1;
                    XStep = Delta2;

                    while (XStep <= Delta1)
                    {
                        if (XStep == Delta1)
                        {
                            XStep = Delta1;
                        }
                        MinPoint = new Point(this.Offset, (int)(this.Height - this.Offset - (-Delta2 + XStep) / YStep));
                        MaxPoint = new Point(this.Width - this.Offset, (int)(this.Height - this.Offset - (-Delta2 + XStep) / YStep));
                        g.DrawLine(pen, MinPoint, MaxPoint);

                        // Delta3 counts the multiples of YMin at which lines are drawn, growing by
                        // one step of the current decade: with YMin 1, YMax 100 and step 1 the
                        // lines fall at 1, 2, ..., 9, 10, 20, ..., 100.
                        Delta3 = Delta3 + this.YStep * Math.Pow(10, Math.Floor(Math.Log10(Delta3)));
                        XStep = Math.Log10(this.YMin * Delta3);
                    }

                    // Labels are placed every YStep decades from YMin, so YMin 1, YMax 100 and
                    // step 1 label 1, 10 and 100, written in scientific notation.
                    for (XStep = Delta2; XStep <= Delta1; XStep = XStep + this.YStep)
                    {
                        this.AddLabel(String.Format("{0:0 E-0}", Math.Pow(10, XStep)), this.AxisColor, 10f, 5, (float)(this.Height - this.Offset - (-Delta2 + XStep) / YStep - 5));
                        this.DrawLabel(g);
                    }
                    break;
            }
            pen.Dispose();
        }

        /// <summary>
        /// Draws each point of every non-empty curve as its own 1 by 1 rectangle at its stored
        /// pixel, with no connecting lines, no markers and no visibility check.
        /// </summary>
        private void DrawAllCurvesXY(Graphics g)
        {
            int iJ, iK;
            Rectangle[] Rectangle = null;
            Pen pen = null;


            for (iJ = 0; iJ < this.Curves.Length; iJ++)
            {
                Rectangle = new Rectangle[this.Curves[iJ].Points.Length];

                for (iK = 0; iK < this.Curves[iJ].Points.Length; iK++)
                {
                    Rectangle[iK] = new Rectangle(this.Curves[iJ].Points[iK].X, this.Curves[iJ].Points[iK].Y, 1, 1);
                }

                if (this.Curves[iJ].Points.Length != 0)
                {
                    pen = new Pen(this.Curves[iJ].CurveColor);
                    g.DrawRectangles(pen, Rectangle);
                    pen.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws each visible, non-empty curve as a polyline thinned to about one point per pixel
        /// column, then the curve's markers thinned the same way. The curve must be sorted by X, as
        /// AddPointFT keeps it. In each group of lStep points the highest one on screen is kept, so
        /// narrow peaks survive the thinning.
        /// </summary>
        private void DrawAllCurvesFT(Graphics g)
        {
            int XInit, iI, iJ, lCurSampling, lNumSamples, lStep = 0, iK;
            Point[] TempPointFixedStep = null;
            Point[] Points = null;
            int XMin, XMax, YMin, YMax;
            Rectangle[] TempMarkRectangle = null;
            Pen pen = null;
            int lNumMarkers;

            for (iJ = 0; iJ < this.Curves.Length; iJ++)
            {
                if (!this.Curves[iJ].Visible || this.Curves[iJ].Points.Length == 0)
                {
                    continue;
                }

                // compute the value to draw
                for (XMin = 0; XMin < this.Curves[iJ].Points.Length - 1 && this.Curves[iJ].RealValues[XMin].X < this.XMin; XMin++) ;
                // The window runs from the first point at or after XMin to the last point at or
                // before XMax, measured on real X.
                XMax = this.Curves[iJ].Points.Length - 1;
                while (this.Curves[iJ].RealValues[XMax].X > this.XMax && XMax > XMin) XMax--;
                Points = new Point[(XMax - XMin) + 1];
                Array.Copy(this.Curves[iJ].Points, XMin, Points, 0, (XMax - XMin) + 1);

                if (Points[Points.Length - 1].X - Points[0].X != 0)
                {
                    // 1000 points over a pixel span of 250 give lStep = ceil(1000 / 251) = 4, so
                    // 250 points are drawn.
                    lStep = (int)Math.Ceiling(Points.Length / (double)(Points[Points.Length - 1].X - Points[0].X + 1));
                    // One drawn point per lStep window points: 10 points with lStep 3 give 4,
                    // taken at window indices 0, 3, 6 and 9.
                    TempPointFixedStep = new Point[(int)Math.Ceiling(((XMax - XMin) + 1) / (double)lStep)];
                    TempPointFixedStep[0] = Points[0];
                    for (iI = 1 ; iI <= TempPointFixedStep.Length - 1; iI++)
                    {
                        TempPointFixedStep[iI] = Points[lStep * iI];
                        // The smallest pixel Y among the points just before each sample is kept,
                        // which is the highest one on screen.
                        for (XInit = 1 ; XInit < lStep; XInit++)
                        {
                            if (Points[lStep * iI - XInit].Y < TempPointFixedStep[iI].Y)
                            {
                                TempPointFixedStep[iI].Y = Points[lStep * iI - XInit].Y;
                            }
                        }
                    }
                }
                else
                {
                    // When every window point shares one pixel column only the last is kept, and
                    // neither line nor markers are drawn, since both need at least two points.
                    TempPointFixedStep = new Point[1];
                    TempPointFixedStep[0] = Points[Points.Length - 1];
                }
                // draw all the curve
                if (TempPointFixedStep.Length >= 2)
                {
                    pen = new Pen(this.Curves[iJ].CurveColor);
                    g.DrawLines(pen, TempPointFixedStep);
                    pen.Dispose();
                }

                // draw all the Markers
                for (iK = 0; iK < this.Curves[iJ].Marker.Length; iK++)
                {
                    // Markers are skipped when the curve line itself was not drawn or the marker
                    // has no points.
                    if (TempPointFixedStep.Length < 2 || this.Curves[iJ].Marker[iK].MarkerPoints.Length == 0)
                    {
                        continue;
                    }

                    // compute the value to draw
                    for (YMin = 0; YMin < this.Curves[iJ].Marker[iK].MarkerPoints.Length - 1 && this.Curves[iJ].Marker[iK].MarkerPoints[YMin].X < Points[0].X; YMin++) ;
                    YMax = this.Curves[iJ].Marker[iK].MarkerPoints.Length - 1;
                    while (this.Curves[iJ].Marker[iK].MarkerPoints[YMax].X > Points[Points.Length - 1].X && YMax > 0) YMax--;
                    // The markers are thinned with the curve's lStep: 9 marker points with lStep 4
                    // give ceil(9 / 4) = 3 squares.
                    lNumMarkers = (int)Math.Ceiling((YMax - YMin + 1) / (double)lStep);
                    TempMarkRectangle = new Rectangle[lNumMarkers];
                    
                    // Each marker is a Size by Size square centred on its pixel.
                    Rectangle TempRec = new Rectangle(
                        this.Curves[iJ].Marker[iK].MarkerPoints[YMin].X - (int)(this.Curves[iJ].Marker[iK].Size/2),
                        this.Curves[iJ].Marker[iK].MarkerPoints[YMin].Y - (int)(this.Curves[iJ].Marker[iK].Size/2),
                        (int)this.Curves[iJ].Marker[iK].Size,
                        (int)this.Curves[iJ].Marker[iK].Size);

                    TempMarkRectangle[0] = TempRec;

                    for(iI = 1;iI <= TempMarkRectangle.Length - 1;iI++)
                    {
                        TempRec = new Rectangle(
                            this.Curves[iJ].Marker[iK].MarkerPoints[YMin + (lStep * iI)].X - (int)(this.Curves[iJ].Marker[iK].Size/2),
                            this.Curves[iJ].Marker[iK].MarkerPoints[YMin + (lStep * iI)].Y - (int)(this.Curves[iJ].Marker[iK].Size/2),
                            (int)this.Curves[iJ].Marker[iK].Size,
                            (int)this.Curves[iJ].Marker[iK].Size);

                        TempMarkRectangle[iI] = TempRec;

                        // As for the curve, the highest of the skipped marker pixels in each group
                        // is kept.
                        for (lNumSamples = 1 ; lNumSamples < lStep; lNumSamples++)
                        {
                            if (this.Curves[iJ].Marker[iK].MarkerPoints[YMin + (lStep * iI - lNumSamples)].Y < TempMarkRectangle[iI].Y)
                            {
                                TempMarkRectangle[iI].Y = this.Curves[iJ].Marker[iK].MarkerPoints[YMin + (lStep * iI - lNumSamples)].Y;
                            }
                        }

                    }

                    pen = new Pen(this.Curves[iJ].Marker[iK].Color);
                    g.DrawRectangles(pen, TempMarkRectangle);
                    pen.Dispose();
                }
            }

        }
        
        /// <summary>
        /// Renders whatever AddLabel stored last, in Arial at LabelSize points with its top-left
        /// corner at (XLabel, YLabel). Every caller pairs AddLabel with DrawLabel because the label
        /// fields hold just one label at a time.
        /// </summary>
        private void DrawLabel(Graphics g)
        {
            Font Font = null;
            SolidBrush Brush = null;
            PointF Point;
            StringFormat Format = null;

            // A new font and brush are created on every call, and released after drawing.
            Font = new Font("Arial", this.LabelSize);
            Brush = new SolidBrush(this.LabelColor);
            Point = new PointF(this.XLabel, this.YLabel);
            Format = new StringFormat();

            g.DrawString(this.LabelString, Font, Brush, Point, Format);
            Font.Dispose();
            Brush.Dispose();
            Format.Dispose();
        }

        /// <summary>
        /// Draws each stored rectangle centred on its pixel X and Y, outlined or filled depending
        /// on Fill; hidden ones are skipped, but their pen and brush are still created and
        /// disposed.
        /// </summary>
        private void DrawRect(Graphics g)
        {
            int iI;
            Rectangle Rect;
            SolidBrush Brush;
            Pen Pen = null;

            for (iI = 0 ; iI < this.Rectangles.GetLength(0) ; iI++)
            {
                Pen = new Pen(this.Rectangles[iI].Color);
                Brush = new SolidBrush(this.Rectangles[iI].Color);

                Rect = new System.Drawing.Rectangle(	(int)(this.Rectangles[iI].X - this.Rectangles[iI].Width / 2),
							                            (int)(this.Rectangles[iI].Y - this.Rectangles[iI].Height / 2),
							                            (int)this.Rectangles[iI].Width,
							                            (int)this.Rectangles[iI].Height);
                if(this.Rectangles[iI].Visible)
                {
                    if(!this.Rectangles[iI].Fill)
                    {
                        g.DrawRectangle(Pen, Rect);
                    }
                    else
                    {
                        g.FillRectangle(Brush, Rect);
                    }
                }
                Pen.Dispose();
                Brush.Dispose();
            }
        }

         /// <summary>
         /// Draws each stored circle as an ellipse in the square of side 2 * Ray around its centre,
         /// outlined or filled depending on Fill, skipping hidden ones.
         /// </summary>
         private void DrawCircle(Graphics g)
        {
            int iI;
            Rectangle Ellipse;
            SolidBrush Brush;
            Pen Pen = null;

            for (iI = 0 ; iI < this.Circles.GetLength(0) ; iI++)
            {
                Pen = new Pen(this.Circles[iI].Color);
                Brush = new SolidBrush(this.Circles[iI].Color);

                Ellipse = new System.Drawing.Rectangle(	(int)(this.Circles[iI].X - this.Circles[iI].Ray),
							                            (int)(this.Circles[iI].Y - this.Circles[iI].Ray),
							                            (int)(2 * this.Circles[iI].Ray),
							                            (int)(2 * this.Circles[iI].Ray));
                if(this.Circles[iI].Visible)
                {
                    if(!this.Circles[iI].Fill)
                    {
                        g.DrawEllipse(Pen, Ellipse);
                    }
                    else
                    {
                        g.FillEllipse(Brush, Ellipse);
                    }
                }
                Pen.Dispose();
                Brush.Dispose();
            }
        }

        /// <summary>
        /// Draws each visible cross as a vertical and a horizontal line of 2 * Length pixels
        /// through its centre.
        /// </summary>
        private void DrawCross(Graphics g)
        {
            int iI;
            Pen P = null;
            Point TopPoint, BotPoint, LeftPoint, RightPoint;
            
            for (iI = 0 ; iI < this.Crosses.GetLength(0) ; iI++)
            {
                P = new Pen(this.Crosses[iI].Color);
                TopPoint = new Point(  (int) this.Crosses[iI].X,
				                            (int) (this.Crosses[iI].Y - this.Crosses[iI].Length));
                BotPoint = new Point(  (int) this.Crosses[iI].X,
				                            (int) (this.Crosses[iI].Y + this.Crosses[iI].Length));
                LeftPoint = new Point( (int) (this.Crosses[iI].X - this.Crosses[iI].Length),
				                            (int) (this.Crosses[iI].Y));
                RightPoint = new Point((int) (this.Crosses[iI].X + this.Crosses[iI].Length),
				                            (int) (this.Crosses[iI].Y));

                if(this.Crosses[iI].Visible)
                {
                    g.DrawLine(P, TopPoint, BotPoint);
                    g.DrawLine(P, LeftPoint, RightPoint);
                }
                P.Dispose();
            }
        }

        /// <summary>
        /// Draws the marker legend across the top of the panel: one 100-pixel column per curve
        /// starting at x = 108, one 14-pixel row per marker, each showing the marker name with its
        /// point count in parentheses. Curve 1, marker 2 puts the text at (208, 28).
        /// </summary>
        private void DrawMakersLabel(Graphics g)
        {
            int iI, iJ;
            Rectangle TempRect = new Rectangle();
            Pen pen = null;

            for (iI = 0; iI < this.Curves.Length; iI++)
            {
                for (iJ = 0; iJ < this.Curves[iI].Marker.Length; iJ++)
                {
                    // on trace le label
                    this.AddLabel(this.Curves[iI].Marker[iJ].NameString + " (" + this.Curves[iI].Marker[iJ].MarkerPoints.Length + ")",
                    this.Curves[iI].Marker[iJ].Color, 
                    10f,
                    108 + (iI * 100),
                    0 + (iJ * 14));
                    // on trace le label
                    this.DrawLabel(g);
                    // on trace les examples
                    pen = new Pen(this.Curves[iI].Marker[iJ].Color);
                    // A sample square of the marker's size sits just left of the text, its top 2 *
                    // Size pixels below the row's top.
                    TempRect = new Rectangle((108 - (int)this.Curves[iI].Marker[iJ].Size) + (iI * 100), ((int)this.Curves[iI].Marker[iJ].Size * 2) + iJ * 14, (int)this.Curves[iI].Marker[iJ].Size, (int)this.Curves[iI].Marker[iJ].Size);
                    g.DrawRectangle(pen, TempRect);
                    pen.Dispose();
                }
            }
        }


        /// <summary>
        /// Recomputes every pixel point of a curve from its real values and refills each marker's
        /// pixel list in point order. Each marker's MarkerPoints must have exactly one slot per
        /// point carrying that marker, as AddPointFT and ChangeCurve arrange. An out-of-range Y is
        /// pinned to the top or bottom edge of the plot area; X is converted whatever its value.
        /// Temp_Curve refers to the stored curve object, so writes through it update the curve
        /// directly.
        /// </summary>
        private void RealValuesToPoints(int CurveIndex)
        {
            double YInc = 0, B = 0, XStep;
            int iI;
            quabeVanGraphCurve Temp_Curve = null;
            uint lMarkerIndex;
            uint[] lMarkerCount = null;

            Temp_Curve = this.Curves[CurveIndex];
            // One counter per marker, holding the slot the next point with that marker goes to.
            lMarkerCount = new uint[this.Curves[CurveIndex].Marker.Length];
            for (iI = 0 ; iI < this.Curves[CurveIndex].Marker.Length ; iI++)
            {
                lMarkerCount[iI] = 0;
            }

            XStep = (this.XMax - this.XMin) / (this.Width - this.Offset * 2);

            switch (this.AxisType)
            {
                case 0:
                    // Linear example: 400-pixel-high panel with Y from 0 to 10 gives 10 / 300
                    // units per pixel, so Y = 10 maps to 50 and Y = 0 to 350.
                    YInc = (this.YMax - this.YMin) / (this.Height - this.Offset * 2);
                    if(YInc == 0)
                    {
                        // A zero range would divide by zero below; the tiny value sends every
                        // in-range point to the bottom edge instead.
                        YInc = 1e-20;
                    }
                    break;
                case 1:
                    // Log example: Y from 1 to 1000 on a 350-pixel-high panel gives 3 / 250
                    // decades per pixel, so Y = 10 maps to 300 - 1 / (3 / 250), truncated to 216.
                    B = Math.Log10(this.YMin);
                    double A = Math.Log10(this.YMax);
                    YInc = ((A - B) / (this.Height - this.Offset * 2));
                    break;
            }

            for (iI = 0; iI < Temp_Curve.Points.Length; iI++)
            {
                switch (this.AxisType)
                {
                    // lineaire
                    case 0:

                        Temp_Curve.Points[iI].X = (int)(this.Offset + (-this.XMin + Temp_Curve.RealValues[iI].X) / XStep);

                        if( Temp_Curve.RealValues[iI].Y > this.YMax )
                        {
                             Temp_Curve.Points[iI].Y = this.Offset;
                        }
                        else if( Temp_Curve.RealValues[iI].Y < this.YMin )
                        {
                             Temp_Curve.Points[iI].Y = this.Height - this.Offset;
                        }
                        else
                        {
                             Temp_Curve.Points[iI].Y = (int)(this.Height - this.Offset - (-this.YMin + Temp_Curve.RealValues[iI].Y) / YInc);
                        }
                        break;
                    //logarrytmique
                    case 1:

                        Temp_Curve.Points[iI].X = (int)(this.Offset + (-this.XMin + Temp_Curve.RealValues[iI].X) / XStep);

                        if( Temp_Curve.RealValues[iI].Y > this.YMax )
                        {
                            Temp_Curve.Points[iI].Y = this.Offset;
                        }
                        else if( Temp_Curve.RealValues[iI].Y < this.YMin )
                        {
                            Temp_Curve.Points[iI].Y = this.Height - this.Offset;
                        }
                        else
                        {
                            double A = Math.Log10(Temp_Curve.RealValues[iI].Y);
                            Temp_Curve.Points[iI].Y = (int)(this.Height - this.Offset - (-B + A) / YInc);
                        }
                        break;
                }
                //we fill the MarkerPoints
                if(this.Curves[CurveIndex].RealValues[iI].MarkerIndex != 65535)
                {
                    lMarkerIndex = this.Curves[CurveIndex].RealValues[iI].MarkerIndex;
                    Temp_Curve.Marker[lMarkerIndex].MarkerPoints[(int)lMarkerCount[(int)lMarkerIndex]].X = Temp_Curve.Points[iI].X;
                    Temp_Curve.Marker[lMarkerIndex].MarkerPoints[(int)lMarkerCount[(int)lMarkerIndex]].Y = Temp_Curve.Points[iI].Y;
                    lMarkerCount[(int)lMarkerIndex] = lMarkerCount[(int)lMarkerIndex] + 1;
                }
            }
        }

        /// <summary>
        /// Maps a single point to pixels with the same formulas as RealValuesToPoints and, when it
        /// carries a marker, writes its pixel into the marker's list. It assumes the axis range is
        /// unchanged, so no other point needs recomputing.
        /// </summary>
        private void RealValueToPoint(int CurveIndex, int PointIndex)
        {
            double YInc = 0, B, XStep;
            int iI;
            quabeVanGraphCurve Temp_Curve;

            Temp_Curve = this.Curves[CurveIndex];

            XStep = (this.XMax - this.XMin) / (this.Width - this.Offset * 2);

            switch (this.AxisType)
            {
                // lineaire
                case 0:
                    YInc = (this.YMax - this.YMin) / (this.Height - this.Offset * 2);
                    if(YInc == 0)
                    {
                        YInc = 1e-20;
                    }
                    Temp_Curve.Points[PointIndex].X = (int)(this.Offset + (-this.XMin + Temp_Curve.RealValues[PointIndex].X) / XStep);
                    if( Temp_Curve.RealValues[PointIndex].Y > this.YMax )
                    {
                         Temp_Curve.Points[PointIndex].Y = this.Offset;
                    }
                    else if( Temp_Curve.RealValues[PointIndex].Y < this.YMin )
                    {
                         Temp_Curve.Points[PointIndex].Y = this.Height - this.Offset;
                    }
                    else
                    {
                         Temp_Curve.Points[PointIndex].Y = (int)(this.Height - this.Offset - (-this.YMin + Temp_Curve.RealValues[PointIndex].Y) / YInc);
                    }
                    break;
                //logarrytmique
                case 1:
                    B = Math.Log10(this.YMin);
                    double A = Math.Log10(this.YMax);
                    YInc = ((A - B) / (this.Height - this.Offset * 2));

                    Temp_Curve.Points[PointIndex].X = (int)(this.Offset + (-this.XMin + Temp_Curve.RealValues[PointIndex].X) / XStep);

                    if( Temp_Curve.RealValues[PointIndex].Y > this.YMax )
                    {
                        Temp_Curve.Points[PointIndex].Y = this.Offset;
                    }
                    else if( Temp_Curve.RealValues[PointIndex].Y < this.YMin )
                    {
                        Temp_Curve.Points[PointIndex].Y = this.Height - this.Offset;
                    }
                    else
                    {
                        double C = Math.Log10(Temp_Curve.RealValues[PointIndex].Y);
                        Temp_Curve.Points[PointIndex].Y = (int)(this.Height - this.Offset - (-B + C) / YInc);
                    }
                    break;
            }

            // The point's slot in the marker's MarkerPoints is the number of earlier points that
            // carry the same marker, as RealValuesToPoints fills them.
            if(Temp_Curve.RealValues[PointIndex].MarkerIndex != 65535)
            {
                int lTempPointCount;
                lTempPointCount = 0;
                for (iI = 0; iI < PointIndex; iI++)
                {
                    if (Temp_Curve.RealValues[iI].MarkerIndex == Temp_Curve.RealValues[PointIndex].MarkerIndex)
                    {
                        lTempPointCount = lTempPointCount + 1;
                    }
                }
                Temp_Curve.Marker[Temp_Curve.RealValues[PointIndex].MarkerIndex].MarkerPoints[lTempPointCount].X = Temp_Curve.Points[PointIndex].X;
                Temp_Curve.Marker[Temp_Curve.RealValues[PointIndex].MarkerIndex].MarkerPoints[lTempPointCount].Y = Temp_Curve.Points[PointIndex].Y;
            }
        }

        /// <summary>
        /// Largest pixel Y of a curve, which is its lowest point on screen since pixel rows grow
        /// downward. The curve must hold at least one point.
        /// </summary>
        private int CurveYMaxPixel(int CurveIndex)
        {
            int iI, Max;
            System.Drawing.Point[] TempMaxValues;
            TempMaxValues = this.Curves[CurveIndex].Points;
            Max = TempMaxValues[0].Y;
            for (iI = 1; iI < TempMaxValues.Length ; iI++)
            {
                Max = Math.Max(Max, TempMaxValues[iI].Y);
            }

            return Max;
        }

        /// <summary>
        /// Smallest pixel Y, the curve's highest point on screen. The curve must hold at least one
        /// point.
        /// </summary>
        private int CurveYMinPixel(int CurveIndex)
        {
            int iI, Min;
            System.Drawing.Point[] TempMinValues;
            TempMinValues = this.Curves[CurveIndex].Points;
            Min = TempMinValues[0].Y;

            for (iI = 1; iI < TempMinValues.Length ; iI++)
            {
                Min = Math.Min(Min, TempMinValues[iI].Y);
            }

            return Min;
        }

        /// <summary>
        /// Largest pixel X of the curve; the curve must hold at least one point.
        /// </summary>
        private int CurveXMaxPixel(int CurveIndex)
        {
            int iI, Max;
            Point[] TempMaxValues;
            TempMaxValues = this.Curves[CurveIndex].Points;
            Max = TempMaxValues[0].X;

            for (iI = 1; iI < TempMaxValues.Length ; iI++)
            {
                Max = Math.Max(Max, TempMaxValues[iI].X);
            }

            return Max;
        }

        /// <summary>
        /// Smallest pixel X of the curve; the curve must hold at least one point.
        /// </summary>
        private int CurveXMinPixel(int CurveIndex)
        {
            int iI, Min;
            System.Drawing.Point[] TempMinValues;
            TempMinValues = this.Curves[CurveIndex].Points;
            Min = TempMinValues[0].X;

            for (iI = 1; iI < TempMinValues.Length ; iI++)
            {
                Min = Math.Min(Min, TempMinValues[iI].X);
            }

            return Min;
        }

        /// <summary>
        /// Largest real Y of a curve, or 0 when it is empty. CheckAxis skips empty curves only
        /// until it finds the first non-empty one, so a later empty curve adds this 0 to the range.
        /// </summary>
        private double CurveMaxY(int CurveIndex)
        {
            int iI;
            double Max;

            if (this.Curves[CurveIndex].RealValues.Length != 0)
            {
                Max = this.Curves[CurveIndex].RealValues[0].Y;

                for (iI = 1; iI < this.Curves[CurveIndex].RealValues.Length; iI++)
                {
                    Max = Math.Max(Max, this.Curves[CurveIndex].RealValues[iI].Y);
                }
            }
            else
            {
                Max = 0;
            }

            return Max;
        }

        /// <summary>
        /// Smallest real Y of a curve, or 0 when it is empty.
        /// </summary>
        private double CurveMinY(int CurveIndex)
        {
            int iI;
            double Min;

            if (this.Curves[CurveIndex].RealValues.Length != 0)
            {
                Min = this.Curves[CurveIndex].RealValues[0].Y;

                for (iI = 1; iI < this.Curves[CurveIndex].RealValues.Length; iI++)
                {
                    Min = Math.Min(Min, this.Curves[CurveIndex].RealValues[iI].Y);
                }
            }
            else
            {
                Min = 0;
            }

            return Min;
        }

        /// <summary>
        /// Only stores the label; nothing is drawn until DrawLabel is called. Always returns 1.
        /// </summary>
        private short AddLabel(
            string S,
            Color Color,
            float Size,
            float X, 
            float Y
            )
        {

            LabelString = S;
            LabelColor = Color;
            LabelSize = Size;
            XLabel = X;
            YLabel = Y;

            return 1;
        }

        /// <summary>
        /// Fits the Y range to the data of all curves and returns true if either bound changed,
        /// after remapping every curve. It returns false and changes nothing when no curve holds
        /// points. The X range is never touched.
        /// </summary>
        private bool CheckAxis()
        {
            int iI;
            double tempYMax, tempYMin;
            bool bReturn = false;

            // Finds the first curve with data so the running extremes start from real values.
            for (iI = 0; iI < this.Curves.Length && this.Curves[iI].RealValues.Length == 0; iI++) ;
            if (iI < this.Curves.Length)
            {
                tempYMax = CurveMaxY(iI);
                tempYMin = CurveMinY(iI);
                for (; iI < this.Curves.Length; iI++)
                {
                    tempYMax = (double)Math.Max(this.CurveMaxY(iI), tempYMax);
                    tempYMin = (double)Math.Min(this.CurveMinY(iI), tempYMin);
                }

                switch (this.AxisType)
                {
                    // lineaire
                    case 0:
                        // On the linear scale the range fits the data exactly.
                        if (this.YMax != tempYMax)
                        {
                            bReturn = true;
                            this.YMax = tempYMax;
                        }
                        if (this.YMin != tempYMin)
			            {
                            bReturn = true;
				            this.YMin = tempYMin;
			            }
                        break;
                    //logarrytmique
                    case 1:
                        // On the log scale the bounds are widened to whole decades: data from 3 to
                        // 450 gives YMin 1 and YMax 1000. A maximum of exactly 100 still gives
                        // 1000, because the bound is the next decade above the maximum's own.
                        if (this.YMax != Math.Pow(10, Math.Floor(Math.Log10(tempYMax)) + 1))
			            {
                            bReturn = true;
				            this.YMax =  Math.Pow(10, Math.Floor(Math.Log10(tempYMax)) + 1);
			            }
			            if (this.YMin != Math.Pow(10, Math.Floor(Math.Log10(tempYMin))))
			            {
                            bReturn = true;
				            this.YMin = Math.Pow(10, Math.Floor(Math.Log10(tempYMin)));
			            }
                        break;
                }

                // The new range moves every point, so every curve is remapped before the caller
                // repaints.
                if (bReturn)
                {
                    for (iI = 0; iI < this.Curves.Length; iI++)
                    {
                        this.RealValuesToPoints(iI);
                    }
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Paints in layers: grid and axis labels first so everything else lies on top, then the
        /// curves in the mode chosen by ToolType, then rectangles, circles and crosses, then the
        /// graph name in the axis color at size 12, and finally the marker legend.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = null;

            g = pevent.Graphics;

            this.DrawAxis(g);
            
            if (this.ToolType == 0)
            {
                this.DrawAllCurvesFT(g);
            }
            else
            {
                this.DrawAllCurvesXY(g);
            }

            this.DrawRect(g);
            this.DrawCircle(g);
            this.DrawCross(g);

            this.AddLabel(this.NameString, this.AxisColor, 12, this.XName, this.YName);
            this.DrawLabel(g);
            this.DrawMakersLabel(g);
        }

    }
    #endregion

}
