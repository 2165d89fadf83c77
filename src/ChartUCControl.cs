/*
 * Draws up to five sample series as a line chart with a time axis, a legend that can be dragged
 * and a marker that can be moved. AddFromCurr turns each received byte buffer into one sample,
 * appends it and works out the Y range again from the series that are switched on. OnPaint
 * rebuilds the plot area and draws the grid, the lines, the marker and the legend, and all of them
 * go through Chart2D, which maps a sample index and a raw value to pixels. The mouse and key
 * handlers share the legend position, the marker index and the capture flags with the painting
 * code; they change these and call Invalidate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace TTR01D_U01
{
    
    public class ChartUCControl : UserControl
    {
        #region CONST
        /// <summary>
        /// Number of series; it sets the size of every per-series array, and the five ColorN/TextN
        /// properties match it.
        /// </summary>
        private const int N_CHARTS = 5;
        /// <summary>
        /// Marks a missing value: each sample starts filled with it, and any value not above it is
        /// left out of the Y range, the lines and the marker.
        /// </summary>
        private const int T_ERR = -8192;
        #endregion

        /// <summary>
        /// One sample: a raw value for each series plus the packed time read from the same buffer.
        /// </summary>
        private struct ChartDataStruct
        {
            internal int[] tt;
            internal UInt32 Time;

            //Конструктор
            internal ChartDataStruct(int t)
            {
                tt = new int[N_CHARTS];
                for (int i = 0; i < N_CHARTS; i++)
                    tt[i] = t;
                Time = 0;
            }
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// On/off state of each series, switched by clicking the legend; all start off, so nothing
        /// is plotted or counted in the Y range until a legend entry is clicked.
        /// </summary>
        private bool[] checkBoxes = new bool[N_CHARTS];
        private Color[] colorsCheckBoxes = new Color[N_CHARTS];
        private String[] strCheckBoxes = new String[N_CHARTS];

        private const int MarginLeft = 40;
        private const int MarginRight = 40;
        private const int MarginTop = 5;
        private const int MarginBottom = 20;
        /// <summary>
        /// Samples in arrival order; the list index is the X coordinate that Chart2D uses.
        /// </summary>
        private List<ChartDataStruct> ChartDataList = new List<ChartDataStruct>();

        /// <summary>
        /// Plot area in pixels, rebuilt at the start of each OnPaint from the control size minus
        /// the margins; the mouse handlers read the value left by the last paint.
        /// </summary>
        private RectangleF ChartPA = new System.Drawing.RectangleF();
        /// <summary>
        /// Hit areas of the legend circles, one per series in series order, refilled by DrawLegend
        /// on each paint and read by UpdateCheckBoxes.
        /// </summary>
        private List<RectangleF> MouseRect = new List<RectangleF>();

        /// <summary>
        /// Top-left corner of the legend box; its size matches the 38 by 105 rectangle that
        /// DrawLegend draws. Dragging moves it, and Clear and resizing put it back.
        /// </summary>
        private RectangleF RectLegend = new RectangleF(42, 7, 38, 105);
        /// <summary>
        /// Mouse position at the last drag event; each move shifts the legend by the difference
        /// from it.
        /// </summary>
        private Point PointLegendCaptured = new Point();

        /// <summary>
        /// Number of gaps between samples (Count - 1), set only by UpdateYLimits. Chart2D divides
        /// the plot width by it, and OnPaint draws the grid, lines and marker only while it is
        /// above zero.
        /// </summary>
        private int SectionCount;
        /// <summary>
        /// Y range in raw units, padded by YTick on each side; YTick is also the grid step.
        /// </summary>
        private int YLimMax;
        private int YLimMin;
        private int YTick;
        private bool IsLegendCaptured;

        /// <summary>
        /// Sample index under the marker line, kept from 0 to SectionCount by the keys and by the
        /// mouse handlers, which only accept points inside the plot.
        /// </summary>
        private int MarkerX;
        private bool IsMarkerEnable;
        /// <summary>
        /// True while the marker is being dragged; arrow keys are ignored during that time.
        /// </summary>
        private bool IsMarkerCaptured;

        //********************************************************************
        public ChartUCControl()
        {
            Init_CheckBoxes();
            this.InitializeComponent();
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes OnPaint draw the
            // whole control into a buffer, so the frequent Invalidate calls during drags do not
            // flicker.
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
        }

        //********************************************************************
        private void Init_CheckBoxes()
        {
            for (int i = 0; i < N_CHARTS; i++)
            {
                checkBoxes[i] = false;
                colorsCheckBoxes[i] = Color.Black;
                // Empty text hides a legend entry and gives its circle no hit area, so that series
                // cannot be switched on until its TextN is set.
                strCheckBoxes[i] = "";
            }
        }

        #region Property
        /// <summary>
        /// Each ColorN/TextN pair sets up series N, and each setter asks for a repaint at once.
        /// </summary>
        [Category(" ChartColors")]
        public Color Color0
        { get { return colorsCheckBoxes[0]; }
            set { colorsCheckBoxes[0] = value; Invalidate(); }}

        [Category(" ChartColors")]
        public Color Color1
        { get { return colorsCheckBoxes[1]; }
            set { colorsCheckBoxes[1] = value; Invalidate(); }}

        [Category(" ChartColors")]
        public Color Color2
        { get { return colorsCheckBoxes[2]; }
            set { colorsCheckBoxes[2] = value; Invalidate(); }}

        [Category(" ChartColors")]
        public Color Color3
        { get { return colorsCheckBoxes[3]; }
            set { colorsCheckBoxes[3] = value; Invalidate(); }}

        [Category(" ChartColors")]
        public Color Color4
        { get { return colorsCheckBoxes[4]; }
            set { colorsCheckBoxes[4] = value; Invalidate(); }}

        [Category(" ChartTexts")]
        public String Text0
        {
            get { return strCheckBoxes[0]; }
            set { strCheckBoxes[0] = value; Invalidate(); }
        }

        [Category(" ChartTexts")]
        public String Text1
        {
            get { return strCheckBoxes[1]; }
            set { strCheckBoxes[1] = value; Invalidate(); } }

        [Category(" ChartTexts")]
        public String Text2
        { get { return strCheckBoxes[2]; }
            set { strCheckBoxes[2] = value; Invalidate(); } }

        [Category(" ChartTexts")]
        public String Text3
        { get { return strCheckBoxes[3]; }
            set { strCheckBoxes[3] = value; Invalidate(); } }

        [Category(" ChartTexts")]
        public String Text4
        { get { return strCheckBoxes[4]; }
            set { strCheckBoxes[4] = value; Invalidate(); } }
        #endregion

        //********************************************************************
        public void Clear()
        {
            // Resets the samples, the legend position and the marker; SectionCount and the Y
            // limits keep their last values until the next AddFromCurr, and no repaint is
            // requested here.
            ChartDataList.Clear();
            RectLegend = new System.Drawing.RectangleF(42, 7, 38, 105);
            MarkerX = 0;
            IsMarkerEnable = false;
            IsLegendCaptured = false;
            IsMarkerCaptured = false;
        }

        //********************************************************************
        public void AddFromCurr(byte[] bbb)
        {
            // Starts with T_ERR in every slot, then overwrites all five from fixed offsets of the
            // buffer: series 0 from offset 32, and series 1 to 4 from the consecutive offsets 16,
            // 18, 20 and 22.
            ChartDataStruct chartItem = new ChartDataStruct(T_ERR);

            chartItem.tt[0] = Utils.i16_from_bytes_le(bbb, 32);
            chartItem.tt[1] = Utils.i16_from_bytes_le(bbb, 16);
            chartItem.tt[2] = Utils.i16_from_bytes_le(bbb, 18);
            chartItem.tt[3] = Utils.i16_from_bytes_le(bbb, 20);
            chartItem.tt[4] = Utils.i16_from_bytes_le(bbb, 22);

            chartItem.Time = Utils.TimeFromArray(bbb);

            ChartDataList.Add(chartItem);
            // Limits are worked out again over the whole list on each add, so this costs more as
            // samples pile up.
            UpdateYLimits();
            Invalidate();
        }

        //********************************************************************
        private void UpdateYLimits()
        {
            // Start values are reversed, the maximum at T_ERR and the minimum at 32000, so the
            // first valid value of a switched-on series sets both of them.
            SectionCount = ChartDataList.Count - 1;
            YLimMax = T_ERR;
            YLimMin = 32000;

            // Only series that are switched on and values above T_ERR count toward the range.
            foreach (ChartDataStruct chartItem in ChartDataList)
            {
                if (checkBoxes[0] && chartItem.tt[0] > T_ERR)
                {
                    if (chartItem.tt[0] < YLimMin)
                        YLimMin = chartItem.tt[0];
                    if (chartItem.tt[0] > YLimMax)
                        YLimMax = chartItem.tt[0];
                }
                if (checkBoxes[1] && chartItem.tt[1] > T_ERR)
                {
                    if (chartItem.tt[1] < YLimMin)
                        YLimMin = chartItem.tt[1];
                    if (chartItem.tt[1] > YLimMax)
                        YLimMax = chartItem.tt[1];
                }
                if (checkBoxes[2] && chartItem.tt[2] > T_ERR)
                {
                    if (chartItem.tt[2] < YLimMin)
                        YLimMin = chartItem.tt[2];
                    if (chartItem.tt[2] > YLimMax)
                        YLimMax = chartItem.tt[2];
                }
                if (checkBoxes[3] && chartItem.tt[3] > T_ERR)
                {
                    if (chartItem.tt[3] < YLimMin)
                        YLimMin = chartItem.tt[3];
                    if (chartItem.tt[3] > YLimMax)
                        YLimMax = chartItem.tt[3];
                }
                if (checkBoxes[4] && chartItem.tt[4] > T_ERR)
                {
                    if (chartItem.tt[4] < YLimMin)
                        YLimMin = chartItem.tt[4];
                    if (chartItem.tt[4] > YLimMax)
                        YLimMax = chartItem.tt[4];
                }
            }

            {
                // The grid step is picked from the data span and also used as padding on both
                // sides. Example: values from 100 to 1500 give a delta of 1400, which is above
                // 1280 and at most 2560, so the step is 640 and the limits become -540 and 2140.
                int yTick = 128;
                int delta = YLimMax - YLimMin;
                if (delta <= 640)
                    yTick = 128;
                else if (delta <= 1280)
                    yTick = 256;
                else if (delta <= 2560)
                    yTick = 640;
                else if (delta <= 6400)
                    yTick = 1280;
                else
                    yTick = 2560;
                YLimMax += yTick;
                YLimMin -= yTick;
                this.YTick = yTick;
            }
        }

        //********************************************************************
        private PointF Chart2D(int x, int y)
        {
            PointF ret = new PointF();
            // X is the index times the width per gap, measured from the left edge, so index
            // SectionCount lands on the right edge. Y is the value's share of the Y range measured
            // up from the bottom, because pixel Y grows downward. Example: a plot 100 pixels high
            // with a range of 0 to 512 puts value 128 at 25 pixels above the bottom.
            ret.X = ChartPA.X + x * ChartPA.Width / SectionCount;
            ret.Y = ChartPA.Bottom - (y - YLimMin) * ChartPA.Height / (YLimMax - YLimMin);
            return ret;
        }

        //********************************************************************
        private void DrawChart(Graphics g)
        {
            // Walks the samples as left/right pairs. For each switched-on series it draws a
            // segment from index n to n+1 only when both ends are valid, so a missing value leaves
            // a gap in that line.
            IEnumerator<ChartDataStruct> en = ChartDataList.GetEnumerator();
            en.Reset();
            int indexOfChartItem = 0;
            // The first sample becomes the left end before the loop, and each pass then takes the
            // next sample as the right end.
            en.MoveNext();
            ChartDataStruct chartItemL = en.Current;
            ChartDataStruct chartItemR;
            // Default structs have no tt array. chartItemR is replaced before it is read, and
            // chartItemM is read only for series whose PointMarker was set right after chartItemM
            // was assigned.
            chartItemR = new ChartDataStruct();
            ChartDataStruct chartItemM;
            chartItemM = new ChartDataStruct();
            // A zero X marks a series with no marker point; a real point has an X of at least
            // MarginLeft, because the marker index is never negative.
            PointF[] PointMarker = new PointF[N_CHARTS];

            while (en.MoveNext())
            {
                chartItemR = en.Current;

                for (int i = 0; i < N_CHARTS; i++)
                {

                    if (checkBoxes[i] && chartItemL.tt[i] > T_ERR)
                    {

                        // A marker point is taken here while its sample is a left end, and after
                        // the loop for the last sample.
                        if (IsMarkerEnable && indexOfChartItem == MarkerX)
                        {
                            chartItemM = chartItemL;
                            PointMarker[i] = Chart2D(indexOfChartItem, chartItemM.tt[i]);
                        }

                        if (chartItemR.tt[i] > T_ERR)
                        {

                            {
                                using (Pen pen = new Pen(colorsCheckBoxes[i], 2.5f))
                                {
                                    g.DrawLine(pen,
                                               Chart2D(indexOfChartItem, chartItemL.tt[i]),
                                               Chart2D(indexOfChartItem + 1, chartItemR.tt[i]));
                                }
                            }

                        }

                    }

                }

                // The right end becomes the next left end; after the loop indexOfChartItem holds
                // the index of the last sample.
                chartItemL = chartItemR;
                indexOfChartItem++;
            }
            // The last sample is never a left end inside the loop, so a marker placed on it is
            // picked up here.
            for (int i = 0; i < N_CHARTS; i++)
                if (checkBoxes[i] && chartItemL.tt[i] > T_ERR && IsMarkerEnable && indexOfChartItem == MarkerX)
                {
                    chartItemM = chartItemL;
                    PointMarker[i] = Chart2D(indexOfChartItem, chartItemM.tt[i]);
                }
            for (int i = 0; i < N_CHARTS; i++)
            {
                if (checkBoxes[i] && PointMarker[i].X != 0)
                {
                    {
                        using (Pen pen = new Pen(colorsCheckBoxes[i], 0.5f))
                        {
                            PointF point = PointMarker[i];
                            // A 6-pixel circle around the point, with the value box placed 4
                            // pixels below and to the right of it.
                            g.DrawEllipse(pen, point.X - 3, point.Y - 3, 6, 6);
                            point += new SizeF(4, 4);

                            // Raw value plus 2, divided by 128, shown to one decimal: a raw 254
                            // shows as 2.0.
                            String str = String.Format("{0:F1}", (chartItemM.tt[i] + 2) / 128f);
                            SizeF sz = g.MeasureString(str, this.Font);
                            g.FillRectangle(Brushes.WhiteSmoke, point.X, point.Y, sz.Width, sz.Height);
                            g.DrawRectangle(pen, point.X, point.Y, sz.Width, sz.Height);
                            g.DrawString(str, this.Font, Brushes.Black, point);
                        }
                    }
                }
            }
        }

        //********************************************************************
        private void DrawXTick(Graphics g)
        {
            using (StringFormat stringFormat = new StringFormat())
            {
                String strLabel = null;
                stringFormat.Alignment = StringAlignment.Center;

                // линии сетки
                using (Pen dashedPen = new Pen(Color.LightGray, 1))
                {
                    dashedPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                    // Only every xStep-th sample gets a grid line and a time label: below 8 gaps
                    // every sample, below 13 every second, below 21 every fourth, and beyond that
                    // every SectionCount/8-th. Example: 40 gaps give a step of 5, so indices 0, 5
                    // and so on up to 40 are labelled.
                    int xStep = 0;
                    if (SectionCount < 8)
                    {
                        xStep = 1;
                    }
                    else if (SectionCount < 13)
                    {
                        xStep = 2;
                    }
                    else if (SectionCount < 21)
                    {
                        xStep = 4;
                    }
                    else
                    {
                        xStep = (SectionCount / 8);
                    }

                    int indexOfChartItem = 0;

                    foreach (ChartDataStruct chartItem in ChartDataList)
                    {
                        if (indexOfChartItem % xStep == 0)
                        {
                            // Vertical grid line across the whole padded Y range at this index,
                            // with the time text centred under the bottom edge.
                            g.DrawLine(dashedPen, Chart2D(indexOfChartItem, YLimMax),
                                Chart2D(indexOfChartItem, YLimMin));
                            // Time holds three fields, bits 12 to 16, bits 6 to 11 and bits 0 to
                            // 5, printed as two-digit groups joined by colons.
                            g.DrawString(String.Format("{0:D2}:{1:D2}:{2:D2}",
                                (chartItem.Time>>12)&31, (chartItem.Time>>6)&63, chartItem.Time&63), this.Font,
                                Brushes.Black, Chart2D(indexOfChartItem, YLimMin), stringFormat);
                        }
                        // The marker's time text is kept for the label drawn after the loop. If
                        // the marker index is beyond the samples, strLabel stays null and no
                        // marker line is drawn.
                        if (IsMarkerEnable && indexOfChartItem == MarkerX)
                            strLabel = String.Format("{0:D2}:{1:D2}:{2:D2}",
                                (chartItem.Time>>12)&31, (chartItem.Time>>6)&63, chartItem.Time&63);
                        indexOfChartItem++;
                    }
                }

                if (strLabel != null)
                {
                    using (Pen pen = new Pen(Color.DarkBlue, 1.5f))
                    {
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        stringFormat.Alignment = StringAlignment.Near;
                        // Dashed dark-blue marker line, then a solid-edged box with the time,
                        // centred on the line and sitting just above the bottom edge.
                        g.DrawLine(pen, Chart2D(MarkerX, YLimMax), Chart2D(MarkerX, YLimMin));

                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        SizeF size = g.MeasureString(strLabel, this.Font);
                        PointF point = Chart2D(MarkerX, YLimMin);
                        point.X -= size.Width / 2;
                        point.Y -= size.Height;
                        g.FillRectangle(Brushes.WhiteSmoke, point.X, point.Y, size.Width, size.Height);
                        g.DrawRectangle(pen, point.X, point.Y, size.Width, size.Height);
                        g.DrawString(strLabel, this.Font, Brushes.Black, point, stringFormat);                        
                    }

                }
            }
        }

        //********************************************************************
        private void DrawYTick(Graphics g)
        {
            // линии сетки

            using (StringFormat stringFormat = new StringFormat())
            using (Pen dashedPen = new Pen(Color.LightGray, 1))
            {
                dashedPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                stringFormat.Alignment = StringAlignment.Near;

                {
                    // Grid lines sit on multiples of YTick counted out from zero, first upward
                    // from 0 and then downward from -YTick, and only those strictly inside the
                    // padded range are drawn. Subtracting the measured text size from the line's
                    // left end puts the label just left of the plot and above the line. Example: a
                    // step of 256 gives labels 0.0, 2.0, 4.0 and -2.0, -4.0.
                    for (int y = 0; y < YLimMax; y += YTick)
                    {
                        if (y > YLimMin)
                        {
                            g.DrawLine(dashedPen, Chart2D(0, y), Chart2D(SectionCount, y));
                            float t = y / 128.0f;
                            String strLabel = t.ToString("F1");
                            g.DrawString(strLabel, this.Font, Brushes.Black,
                                Chart2D(0, y) - g.MeasureString(strLabel, this.Font), stringFormat);
                        }
                    }
                }

                {
                    for (int y = -YTick; y > YLimMin; y -= YTick)
                    {
                        if (y > YLimMin)
                        {
                            g.DrawLine(dashedPen, Chart2D(0, y), Chart2D(SectionCount, y));
                            String strLabel = (y / 128.0f).ToString("F1");
                            g.DrawString(strLabel, this.Font, Brushes.Black,
                                Chart2D(0, y) - g.MeasureString(strLabel, this.Font), stringFormat);
                        }
                    }
                }
            }
        }

        //********************************************************************
        private void DrawLegend(Graphics g)
        {
            {
                // MouseRect is rebuilt on each paint, so clicks hit the circles where they were
                // last drawn.
                MouseRect.Clear();
                float x = RectLegend.X;
                float y = RectLegend.Y;
                float dy = 21;

                // Fixed 38 by 105 box at the legend position, holding five rows 21 pixels apart.
                Rectangle rect = new Rectangle((int)x, (int)y, 38, 105);
                g.FillRectangle(Brushes.WhiteSmoke, rect);
                g.DrawRectangle(Pens.Black, rect);
                x += 3;
                y += 3;

                for (int i = 0; i < N_CHARTS; i++)
                {
                    // Entries with empty text get an empty hit area but still take their row, so
                    // MouseRect indices line up with channel numbers.
                    if (strCheckBoxes[i].Length > 0)
                    {
                        SizeF size = g.MeasureString(strCheckBoxes[i], this.Font);

                        PointF point = new PointF(x, y);
                        // The hit circle is a square whose side equals the text height, and the
                        // label starts right after it.
                        RectangleF rct = new RectangleF(point, new SizeF(size.Height, size.Height));

                        MouseRect.Add(rct);

                        using (SolidBrush brush = new SolidBrush(colorsCheckBoxes[i]))
                        {
                            // A filled circle means the series is on; an outline means it is off.
                            if (checkBoxes[i])
                            {
                                g.FillEllipse(brush, rct);
                            }
                            else
                            {
                                using (Pen pen = new Pen(brush))
                                {
                                    g.DrawEllipse(pen, rct);
                                }
                            }
                            point.X += size.Height;
                            g.DrawString(strCheckBoxes[i], this.Font, brush, point);
                        }
                    }
                    else MouseRect.Add(RectangleF.Empty);
                    y += dy;
                }
            }
        }

        //********************************************************************
        protected override void OnPaint(PaintEventArgs e)
        {
            // Recomputed on each paint so the plot follows the control's size; the mouse code then
            // uses this value.
            ChartPA = new System.Drawing.RectangleF(MarginLeft, MarginTop,
                this.Width - MarginLeft - MarginRight, this.Height - MarginBottom - MarginTop);

            Graphics g = e.Graphics;

            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            g.FillRectangle(Brushes.LightGoldenrodYellow, ChartPA);
            g.DrawRectangle(Pens.Black, ChartPA.X, ChartPA.Y, ChartPA.Width, ChartPA.Height);

            {
                using (SolidBrush brush = new SolidBrush(Color.LightGoldenrodYellow))
                {
                    g.FillRectangle(brush, ChartPA);
                }
            }

            // Axes, lines and marker need at least one gap because Chart2D divides by
            // SectionCount. The legend is drawn in any case, so series can be switched on before
            // there is any data.
            if (SectionCount > 0)
            {
                DrawYTick(g);
                DrawXTick(g);

                DrawChart(g);
            }
            DrawLegend(g);
        }

        //********************************************************************
        private void ChartUCControl_SizeChanged(object sender, EventArgs e)
        {
            // Puts a dragged legend back in its default place on every resize.
            RectLegend = new System.Drawing.RectangleF(42, 7, 38, 105);
            Invalidate();
        }

        //********************************************************************        
        private bool UpdateCheckBoxes(Point location)
        {
            bool ret = false;
            // One path gathers every circle added so far, but the loop stops at the first hit, so
            // the circle found is the first one that contains the point. Empty rectangles from
            // blank entries never contain it. A toggle recomputes the Y range, because the range
            // depends on which series are on.
            using (GraphicsPath gp = new GraphicsPath())
            {
                for (int i = 0; i < MouseRect.Count; i++)
                {
                    gp.AddEllipse(MouseRect[i]);
                    if (gp.IsVisible(location))
                    {
                        checkBoxes[i] = !checkBoxes[i];
                        ret = true;
                        UpdateYLimits();
                        Invalidate();
                        break;
                    }
                }
            }
            return ret;
        }

        //********************************************************************        
        private bool IsInRectLegend(Point pt)
        {
            using (GraphicsPath gp = new GraphicsPath())
            {
                gp.AddRectangle(RectLegend);
                return gp.IsVisible(pt);
            }
        }

        //********************************************************************        
        private void ChartUCControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click toggles the marker. Turning it on picks the sample by truncating the
            // cursor's share of the plot width times SectionCount: with 10 gaps, a cursor 37%
            // across gives index 3. A double-click outside the plot turns the marker on and leaves
            // MarkerX at 0.
            if (IsMarkerEnable)
            {
                IsMarkerEnable = false;
                MarkerX = 0;
            }
            else
            {
                IsMarkerEnable = true;
                float k = e.X - ChartPA.X;
                if (k > 0 && k < ChartPA.Width)
                {
                    MarkerX = (int)(k * SectionCount / ChartPA.Width);
                }
            }
            Invalidate();
        }

        private void ChartUCControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (IsInRectLegend(e.Location))
                {
                    // A press inside the legend starts a legend drag and takes priority over
                    // grabbing the marker.
                    IsLegendCaptured = true;
                    PointLegendCaptured = e.Location;
                }
                else
                {
                    if (IsMarkerEnable)
                    {
                        float x = e.X - ChartPA.X;
                        float xc = x / ChartPA.Width;
                        float xd = 1.0f * MarkerX / SectionCount;

                        // The marker is grabbed only when the press is within 1/64 of the plot
                        // width from it; for a 640-pixel plot that is 10 pixels on either side.
                        IsMarkerCaptured = (Math.Abs(xc - xd) < 0.015625);
                    }
                }
            }
        }

        private void ChartUCControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (IsMarkerEnable && IsMarkerCaptured)
                {
                    // While the marker is dragged, it follows the cursor with the same truncation
                    // as the double-click, and only inside the plot.
                    float x = e.X - ChartPA.X;
                    if (x > 0 && x < ChartPA.Width)
                    {
                        MarkerX = (int)(x * SectionCount / ChartPA.Width);
                        Invalidate();
                    }
                }
                if (IsLegendCaptured)
                {
                    // Moves the legend by the change since the last event; storing the new
                    // position each time keeps every step relative.
                    PointF point = e.Location;
                    point.X -= PointLegendCaptured.X;
                    point.Y -= PointLegendCaptured.Y;
                    PointLegendCaptured = e.Location;
                    RectLegend.X += point.X;
                    RectLegend.Y += point.Y;
                    Invalidate();
                }
            }
        }

        //********************************************************************
        private void ChartUCControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releasing ends both drags and then treats the release point as a legend click,
                // so a release over a circle switches that series, even at the end of a legend
                // drag.
                IsMarkerCaptured = false;
                IsLegendCaptured = false;
                UpdateCheckBoxes(e.Location);
            }
        }

        private void ChartUCControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Left and Right step the marker by one sample within 0 to SectionCount while it is
            // shown and not being dragged; in that state every key press triggers a repaint.
            if (IsMarkerEnable && !IsMarkerCaptured)
            {

                if (e.KeyCode == Keys.Left)
                {
                    if (MarkerX > 0)
                        MarkerX--;
                }
                if (e.KeyCode == Keys.Right)
                {
                    if (MarkerX < SectionCount)
                        MarkerX++;
                }
                Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hooks up the mouse, key and resize handlers; painting goes through the OnPaint override
        /// instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ChartUCControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChartUCControl";
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ChartUCControl_PreviewKeyDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ChartUCControl_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ChartUCControl_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChartUCControl_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChartUCControl_MouseUp);
            this.SizeChanged += new System.EventHandler(this.ChartUCControl_SizeChanged);
            this.ResumeLayout(false);

        }


    }


}
