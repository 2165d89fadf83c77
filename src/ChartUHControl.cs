/*
 * Plots up to five hourly temperature series as a line chart in a self-painted WinForms control,
 * with a draggable legend that switches series on and off and a movable value marker.
 * CreateChartData turns DataTable rows into ChartDataList, adding all-missing placeholder samples
 * for hours skipped between rows, then UpdateYLimits sets the vertical range from the enabled
 * series. OnPaint sizes the plot area and draws the grid, labels, lines, marker and legend, and
 * DrawLegend records the legend hit areas that the mouse-up handler later tests. The mouse and key
 * handlers share the marker and legend fields, and they only change state and invalidate; all
 * drawing happens in OnPaint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TTR01D_U01
{
    public partial class ChartUHControl : UserControl
    {
        #region private fields
        /// <summary>
        /// Number of series. Every per-series array and ChartDataStruct.tt has this length, and the
        /// Color0–4 and Text0–4 properties address indexes 0 to 4.
        /// </summary>
        const int N_CHARTS = 5;
        /// <summary>
        /// Reading that marks a missing value. Code treats only values greater than this as real,
        /// so a series line breaks wherever a sample holds it. At 128 units per degree it equals
        /// -64 °C.
        /// </summary>
        const int T_ERR = -8192;
        /// <summary>
        /// One chart column: the readings of all five series at one time, in raw units of 1/128 °C,
        /// plus the packed time value. The constructor fills every reading with the same value, so
        /// new ChartDataStruct(T_ERR, h) is an all-missing sample for h; the parameterless default
        /// leaves tt null.
        /// </summary>
        struct ChartDataStruct
        {
            public int[] tt;
            public uint Hour;
            public ChartDataStruct(int t, uint H)
            {
                tt = new int[N_CHARTS];
                for (int i = 0; i < N_CHARTS; i++)
                    tt[i] = t;
                Hour = H;
            }
        }
        /// <summary>
        /// Per-series on/off flags, all false at start. Only legend clicks change them, so no
        /// series is plotted or counted in the Y range until the user enables it.
        /// </summary>
        bool[] checkBoxes = new bool[N_CHARTS];
        Color[] colorsCheckBoxes = new Color[N_CHARTS];
        string[] strCheckBoxes = new string[N_CHARTS];

        /// <summary>
        /// Samples in display order. The list index is the X position used by Chart2D, MarkerX and
        /// the X labels.
        /// </summary>
        List<ChartDataStruct> ChartDataList = new List<ChartDataStruct>();
        /// <summary>
        /// Plot area inside the margins, recomputed at the start of each paint. The mouse handlers
        /// convert pointer X with the value from the last paint.
        /// </summary>
        RectangleF ChartPA = new RectangleF();
        List<RectangleF> MouseRect = new List<RectangleF>();

        /// <summary>
        /// Legend box position. Its 38×105 size matches the box DrawLegend draws, and Clear and a
        /// resize put it back at this default spot.
        /// </summary>
        RectangleF RectLegend = new RectangleF(42, 7, 38, 105);
        /// <summary>
        /// Pointer position at the previous legend-drag step, so each move shifts the legend by
        /// only the newest delta.
        /// </summary>
        Point PointLegendCaptured = new Point();

        const int MarginLeft = 40;
        const int MarginRight = 40;
        const int MarginTop = 5;
        const int MarginBottom = 20;

        /// <summary>
        /// Number of gaps between samples, one less than the sample count. X runs from 0 to
        /// SectionCount and Chart2D divides by it, so drawing waits until it is above zero.
        /// </summary>
        int SectionCount;
        /// <summary>
        /// Vertical range in raw units, padded half a tick beyond the lowest and highest enabled
        /// reading.
        /// </summary>
        int YLimMax;
        int YLimMin;
        int YTick;

        bool IsLegendCaptured;

        /// <summary>
        /// Index of the marked sample, kept within 0..SectionCount by the handlers that set it. It
        /// is only shown while IsMarkerEnable is set.
        /// </summary>
        int MarkerX;
        bool IsMarkerEnable;
        /// <summary>
        /// True while a left-button press that started on the marker is held. This lets MouseMove
        /// drag the marker and makes the arrow keys wait.
        /// </summary>
        bool IsMarkerCaptured;
        #endregion

        /// <summary>
        /// The style arrays get their defaults first so the legend can read them. SetStyle makes
        /// the control paint everything itself into a double buffer, and Selectable lets it take
        /// focus so arrow keys reach PreviewKeyDown.
        /// </summary>
        public ChartUHControl()
        {
            Init_CheckBoxes();

            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.Selectable |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Defaults: every series is off and black, with empty text, which DrawLegend treats as no
        /// legend item.
        /// </summary>
        private void Init_CheckBoxes()
        {
            for (int i = 0; i < N_CHARTS; i++)
            {
                checkBoxes[i] = false;
                colorsCheckBoxes[i] = Color.Black;
                strCheckBoxes[i] = "";
            }
        }

        #region public properties
        /// <summary>
        /// Color0 to Color4 set the pen and legend color of series 0 to 4, and each setter repaints
        /// at once.
        /// </summary>
        [Category("?? ChartColors")]
        public Color Color0
        {
            get { return colorsCheckBoxes[0]; }
            set { colorsCheckBoxes[0] = value; Invalidate(); }
        }
        [Category("?? ChartColors")]
        public Color Color1
        {
            get { return colorsCheckBoxes[1]; }
            set { colorsCheckBoxes[1] = value; Invalidate(); }
        }
        [Category("?? ChartColors")]
        public Color Color2
        {
            get { return colorsCheckBoxes[2]; }
            set { colorsCheckBoxes[2] = value; Invalidate(); }
        }
        [Category("?? ChartColors")]
        public Color Color3
        {
            get { return colorsCheckBoxes[3]; }
            set { colorsCheckBoxes[3] = value; Invalidate(); }
        }
        [Category("?? ChartColors")]
        public Color Color4
        {
            get { return colorsCheckBoxes[4]; }
            set { colorsCheckBoxes[4] = value; Invalidate(); }
        }

        /// <summary>
        /// Text0 to Text4 are the legend captions of series 0 to 4. An empty caption leaves that
        /// legend row blank and unclickable.
        /// </summary>
        [Category("?? ChartTexts")]
        public string Text0
        {
            get { return strCheckBoxes[0]; }
            set { strCheckBoxes[0] = value; Invalidate(); }
        }
        [Category("?? ChartTexts")]
        public string Text1
        {
            get { return strCheckBoxes[1]; }
            set { strCheckBoxes[1] = value; Invalidate(); }
        }
        [Category("?? ChartTexts")]
        public string Text2
        {
            get { return strCheckBoxes[2]; }
            set { strCheckBoxes[2] = value; Invalidate(); }
        }
        [Category("?? ChartTexts")]
        public string Text3
        {
            get { return strCheckBoxes[3]; }
            set { strCheckBoxes[3] = value; Invalidate(); }
        }
        [Category("?? ChartTexts")]
        public string Text4
        {
            get { return strCheckBoxes[4]; }
            set { strCheckBoxes[4] = value; Invalidate(); }
        }
        #endregion

        /// <summary>
        /// Returns a copy of the on/off flags, so callers can read but not change which series are
        /// shown.
        /// </summary>
        public bool[] Get_PlotEnable()
        {
            bool[] PlotEnable = new bool[N_CHARTS];
            Array.Copy(checkBoxes, PlotEnable, N_CHARTS);
            return PlotEnable;
        }

        /// <summary>
        /// Drops all samples and returns the legend and marker to their start state. The series
        /// flags, colors and texts are kept.
        /// </summary>
        internal void Clear()
        {
            ChartDataList.Clear();
            RectLegend = new RectangleF(42, 7, 38, 105);
            MarkerX = 0;
            IsMarkerEnable = false;
            IsLegendCaptured = false;
            IsMarkerCaptured = false;
        }

        /// <summary>
        /// Rows are read from the last to the first, and each row's time is expected to be later
        /// than the previous one. An hour skipped between two rows gets an all-missing sample, so
        /// consecutive entries are one Utils.IncrementHour step apart. Example: rows for hours 10,
        /// 11 and 14 give five entries: 10, 11, placeholders 12 and 13, then 14. A time not later
        /// than the expected hour adds no placeholders and is appended as it is.
        /// </summary>
        internal void CreateChartData(DataTable dTable)
        {
            Clear();
            uint HourInc = 0;
            for (int i = dTable.Rows.Count; i > 0; i--)
            {
                DataRow dr = dTable.Rows[i - 1];
                uint dtimeDB = Utils.TimeFromString((string)dr["DateTime"]);
                // HourInc still being zero means this is the first row read. Its sample is added
                // without gap filling, and HourInc then holds the hour expected next.
                if (HourInc == 0)
                {
                    HourInc = dtimeDB;
                    ChartDataStruct cdsE = new ChartDataStruct(T_ERR, HourInc);
                    cdsE.tt[0] = Utils.tempr_from_text((string)dr["tzd"]);
                    cdsE.tt[1] = Utils.tempr_from_text((string)dr["tup"]);
                    cdsE.tt[2] = Utils.tempr_from_text((string)dr["tnv"]);
                    cdsE.tt[3] = Utils.tempr_from_text((string)dr["tkn"]);
                    cdsE.tt[4] = Utils.tempr_from_text((string)dr["tav"]);
                    ChartDataList.Add(cdsE);
                    HourInc = (uint)Utils.IncrementHour((int)HourInc);
                    continue;
                }
                // Fills each missing hour up to this row's time with a sample whose readings are
                // all T_ERR.
                while (HourInc < dtimeDB)
                {
                    ChartDataList.Add(new ChartDataStruct(T_ERR, HourInc));
                    HourInc = (uint)Utils.IncrementHour((int)HourInc);
                }
                // Resyncs to the row's own time, so a row earlier than expected does not shift the
                // entries that follow.
                HourInc = dtimeDB;
                ChartDataStruct cds = new ChartDataStruct(T_ERR, HourInc);
                cds.Hour = dtimeDB;
                cds.tt[0] = Utils.tempr_from_text((string)dr["tzd"]);
                cds.tt[1] = Utils.tempr_from_text((string)dr["tup"]);
                cds.tt[2] = Utils.tempr_from_text((string)dr["tnv"]);
                cds.tt[3] = Utils.tempr_from_text((string)dr["tkn"]);
                cds.tt[4] = Utils.tempr_from_text((string)dr["tav"]);

                ChartDataList.Add(cds);
                HourInc = (uint)Utils.IncrementHour((int)HourInc);
            }
            // The Y range depends on the new samples and the current flags, so it is rebuilt
            // before the repaint.
            UpdateYLimits();
            Invalidate();
        }

        /// <summary>
        /// Scans every sample of every enabled series, skipping T_ERR, for the lowest and highest
        /// reading. It then picks a grid step from the spread and pads both limits by half a step.
        /// Example: readings from 2560 to 3200 (20 to 25 °C) give a spread of 640, a step of 128 (1
        /// °C) and limits 2496 to 3264. With no enabled reading, the limits keep their start values
        /// before padding.
        /// </summary>
        private void UpdateYLimits()
        {
            SectionCount = ChartDataList.Count - 1;
            YLimMax = T_ERR;
            YLimMin = 32000;
            foreach (ChartDataStruct cds in ChartDataList)
            {
                if (checkBoxes[0] && cds.tt[0] > T_ERR)
                {
                    if (cds.tt[0] < YLimMin) YLimMin = cds.tt[0];
                    if (cds.tt[0] > YLimMax) YLimMax = cds.tt[0];
                }
                if (checkBoxes[1] && cds.tt[1] > T_ERR)
                {
                    if (cds.tt[1] < YLimMin) YLimMin = cds.tt[1];
                    if (cds.tt[1] > YLimMax) YLimMax = cds.tt[1];
                }
                if (checkBoxes[2] && cds.tt[2] > T_ERR)
                {
                    if (cds.tt[2] < YLimMin) YLimMin = cds.tt[2];
                    if (cds.tt[2] > YLimMax) YLimMax = cds.tt[2];
                }
                if (checkBoxes[3] && cds.tt[3] > T_ERR)
                {
                    if (cds.tt[3] < YLimMin) YLimMin = cds.tt[3];
                    if (cds.tt[3] > YLimMax) YLimMax = cds.tt[3];
                }
                if (checkBoxes[4] && cds.tt[4] > T_ERR)
                {
                    if (cds.tt[4] < YLimMin) YLimMin = cds.tt[4];
                    if (cds.tt[4] > YLimMax) YLimMax = cds.tt[4];
                }
            }
            int d_tick = 128;   //128 == 1 C

            // Spread to step: up to 5 °C gives 1 °C steps, up to 10 gives 2, up to 20 gives 5, up
            // to 50 gives 10, and beyond that 20.
            int d = YLimMax - YLimMin;
            if (d <= 640) d_tick = 128;
            else if (d <= 1280) d_tick = 256;
            else if (d <= 2560) d_tick = 640;
            else if (d <= 6400) d_tick = 1280;
            else d_tick = 2560;

            YLimMax += (d_tick / 2);
            YLimMin -= (d_tick / 2);
            YTick = d_tick;
        }

        /// <summary>
        /// Maps a sample index and raw reading to pixels inside ChartPA. X is linear over
        /// 0..SectionCount, and Y is flipped so that YLimMin lands on the bottom edge. Example:
        /// with ChartPA at X 40, width 400 and SectionCount 10, index 5 gives X 240. With limits
        /// 2496..3264 and height 200, reading 2880 sits 100 px above the bottom.
        /// </summary>
        private PointF Chart2D(int x, int y)
        {
            return new PointF(ChartPA.X + x * ChartPA.Width / SectionCount,
                ChartPA.Bottom - (y - YLimMin) * ChartPA.Height / (YLimMax - YLimMin));
        }

        /// <summary>
        /// Walks the samples as pairs of neighbours. For each enabled series it draws a segment
        /// only when both ends are real readings, so missing hours leave gaps. This needs at least
        /// two samples, which OnPaint ensures through SectionCount. A marked point is stored per
        /// series while the left end of a pair is at MarkerX.
        /// </summary>
        private void DrawChart(Graphics g)
        {
            IEnumerator<ChartDataStruct> IE = ChartDataList.GetEnumerator();
            IE.Reset();
            int elem = 0;
            IE.MoveNext();
            ChartDataStruct now = IE.Current;
            ChartDataStruct next = new ChartDataStruct();
            ChartDataStruct mark = new ChartDataStruct();
            PointF[] ptf_mark = new PointF[N_CHARTS];

            while (IE.MoveNext())
            {
                next = IE.Current;
                for (int i = 0; i < N_CHARTS; i++)
                {
                    if (checkBoxes[i] && now.tt[i] > T_ERR)
                    {
                        if (IsMarkerEnable && elem == MarkerX)
                        {
                            // mark keeps the whole sample under the marker, and the labels below
                            // print its readings.
                            mark = now;
                            ptf_mark[i] = Chart2D(elem, mark.tt[i]);
                        }
                        if (next.tt[i] > T_ERR)
                        {
                            using (Pen pen = new Pen(colorsCheckBoxes[i], 2.5f))
                                g.DrawLine(pen, Chart2D(elem, now.tt[i]), Chart2D(elem + 1, next.tt[i]));
                        }
                    }
                }
                now = next;
                elem++;
            }
            // The last point is no segment's left end, so a marker on it is taken here.
            for (int i = 0; i < N_CHARTS; i++)
                if (checkBoxes[i] && now.tt[i] > T_ERR && IsMarkerEnable && elem == MarkerX)
                {
                    mark = now;
                    ptf_mark[i] = Chart2D(elem, mark.tt[i]);
                }
            for (int i = 0; i < N_CHARTS; i++)
            {
                // A stored point has X of at least ChartPA.X, the left margin. An X still at zero
                // means this series had no real reading at the marker.
                if (checkBoxes[i] && ptf_mark[i].X != 0)
                {
                    using (Pen pen2 = new Pen(colorsCheckBoxes[i], 0.5f))
                    {
                        PointF p = ptf_mark[i];
                        g.DrawEllipse(pen2, p.X - 3, p.Y - 3, 6, 6);
                        // The value box sits 4 px right of and below the centre of the 6 px
                        // circle.
                        p += new SizeF(4, 4);
                        // The label is the raw reading plus 2, divided by 128, to one decimal. For
                        // example, 2560 gives 2562/128 ≈ 20.02, shown as 20.0.
                        string s = string.Format("{0:F1}", ((float)(mark.tt[i] + 2) / 128));
                        SizeF size = g.MeasureString(s, Font);
                        g.FillRectangle(Brushes.WhiteSmoke, p.X, p.Y, size.Width, size.Height);
                        g.DrawRectangle(pen2, p.X, p.Y, size.Width, size.Height);
                        g.DrawString(s, Font, Brushes.Black, p);
                    }
                }
            }
        }

        /// <summary>
        /// Draws dashed vertical grid lines with time labels under the plot, spacing them further
        /// apart as the sample count grows. If the marker is on, it then draws the marker's line
        /// and time box.
        /// </summary>
        private void DrawXTick(Graphics g)
        {
            string Marker_s = null;
            using (StringFormat sf = new StringFormat())
            using (Pen pen = new Pen(Color.LightGray, 1))
            {
                sf.Alignment = StringAlignment.Center;
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                int x_scale = 0;
                // Label spacing: every sample below 8 sections, every second below 13, every
                // fourth below 21, and otherwise every SectionCount/7-th. For example, 48 sections
                // label every sixth sample, giving 9 labels.
                if (SectionCount < 8) x_scale = 1;
                else if (SectionCount < 13) x_scale = 2;
                else if (SectionCount < 21) x_scale = 4;
                else x_scale = SectionCount / 7;
                int i = 0;
                foreach (ChartDataStruct cds in ChartDataList)
                {
                    if (i % x_scale == 0)
                    {
                        g.DrawLine(pen, Chart2D(i, YLimMax), Chart2D(i, YLimMin));
                        // The label prints bits 17–21 of Hour, the month text from
                        // Utils.MonthTextFromTime, and bits 12–16, each number with two digits.
                        g.DrawString(string.Format("{0:D2} {1} {2:D2}ч", (cds.Hour >> 17) & 31, Utils.MonthTextFromTime((int)cds.Hour), (cds.Hour >> 12) & 31), Font, Brushes.Black, Chart2D(i, YLimMin), sf);
                    }
                    if (IsMarkerEnable && i == MarkerX)
                    {
                        // The text is captured here, so a marker whose index has no sample draws
                        // nothing.
                        Marker_s = string.Format("{0:D2} {1} {2:D2}ч", (cds.Hour >> 17) & 31, Utils.MonthTextFromTime((int)cds.Hour), (cds.Hour >> 12) & 31);
                    }
                    i++;
                }

                if (Marker_s != null)
                {
                    using (Pen pen2 = new Pen(Color.DarkBlue, 1.5f))
                    {
                        pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        sf.Alignment = StringAlignment.Near;
                        g.DrawLine(pen2, Chart2D(MarkerX, YLimMax), Chart2D(MarkerX, YLimMin));
                        pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        SizeF size = g.MeasureString(Marker_s, Font);
                        // The box is centred on the marker line and sits just above the bottom
                        // edge, inside the plot.
                        PointF p = Chart2D(MarkerX, YLimMin);
                        p.X -= size.Width / 2;
                        p.Y -= size.Height;
                        g.FillRectangle(Brushes.WhiteSmoke, p.X, p.Y, size.Width, size.Height);
                        g.DrawRectangle(pen2, p.X, p.Y, size.Width, size.Height);
                        g.DrawString(Marker_s, Font, Brushes.Black, p, sf);
                    }
                }
            }
        }

        private void DrawYTick(Graphics g)
        {
            using (StringFormat sf = new StringFormat())
            using (Pen pen = new Pen(Color.LightGray, 1))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                sf.Alignment = StringAlignment.Near;
                int dY = 0;
                while (dY < YLimMax)
                {
                    if (dY > YLimMin)
                    {
                        g.DrawLine(pen, Chart2D(0, dY), Chart2D(SectionCount, dY));
                        float val = (((float)dY) / 128);
                        string Ystr = val.ToString("F1");
                        g.DrawString(Ystr, Font, Brushes.Black, Chart2D(0, dY) - g.MeasureString(Ystr, Font), sf);
                    }
                    dY += YTick;
                }

                // Negative multiples are reached only when the lower limit is below zero;
                // otherwise this loop ends at once.
                int min_Y = -YTick;
                while (min_Y > YLimMin)
                {
                    if (min_Y > YLimMin)
                    {
                        g.DrawLine(pen, Chart2D(0, min_Y), Chart2D(SectionCount, min_Y));
                        string Ystr = (((float)min_Y) / 128).ToString("F1");
                        g.DrawString(Ystr, Font, Brushes.Black, Chart2D(0, min_Y) - g.MeasureString(Ystr, Font), sf);
                    }
                    min_Y -= YTick;
                }
            }
        }

        /// <summary>
        /// Draws the legend box at RectLegend, with one 21 px row per series, so five rows fill the
        /// 105 px box. Each round marker is as wide as the text height, filled when the series is
        /// on and outlined when it is off, and the caption follows in the series color.
        /// </summary>
        private void DrawLegend(Graphics g)
        {
            // MouseRect is rebuilt on every paint, one entry per series (empty for an item without
            // text). UpdateCheckBoxes hit-tests against the rectangles from the last paint.
            MouseRect.Clear();
            float x = RectLegend.X;
            float y = RectLegend.Y;
            float dY = 21;
            Rectangle r = new Rectangle((int)x, (int)y, 38, 105);

            g.FillRectangle(Brushes.WhiteSmoke, r);
            g.DrawRectangle(Pens.Black, r);
            x += 3;
            y += 3;
            for (int i = 0; i < N_CHARTS; i++)
            {
                if (strCheckBoxes[i].Length > 0)
                {
                    SizeF size = g.MeasureString(strCheckBoxes[i], Font);
                    PointF ptf = new PointF(x, y);
                    RectangleF rfb = new RectangleF(ptf, new SizeF(size.Height, size.Height));
                    MouseRect.Add(rfb);
                    using (SolidBrush sb = new SolidBrush(colorsCheckBoxes[i]))
                    {
                        if (checkBoxes[i])
                            g.FillEllipse(sb, rfb);
                        else
                        {
                            using (Pen pen = new Pen(sb))
                                g.DrawEllipse(pen, rfb);
                        }
                        ptf.X += size.Height;
                        g.DrawString(strCheckBoxes[i], Font, sb, ptf);
                    }
                }
                else MouseRect.Add(RectangleF.Empty);
                y += dY;
            }
        }

        /// <summary>
        /// Recomputes the plot area from the current size on every paint. Grid, time labels and
        /// lines are drawn only when there are at least two samples, and the legend is drawn last
        /// so it lies over the chart.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            ChartPA = new RectangleF(MarginLeft, MarginTop, Width - MarginLeft - MarginRight, Height - MarginBottom - MarginTop);
                
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            //Fill Graph area
            g.FillRectangle(Brushes.LightGoldenrodYellow, ChartPA);
            g.DrawRectangle(Pens.Black, ChartPA.X, ChartPA.Y, ChartPA.Width, ChartPA.Height);
            using (SolidBrush sb = new SolidBrush(Color.LightGoldenrodYellow))
            {
                g.FillRectangle(sb, ChartPA);
            }

            if (SectionCount > 0)
            {
                DrawYTick(g);

                DrawXTick(g);

                DrawChart(g);
                
            }
            DrawLegend(g);
        }

        /// <summary>
        /// A resize returns a dragged legend to its default spot and repaints with the new plot
        /// area.
        /// </summary>
        private void ChartControl_SizeChanged(object sender, EventArgs e)
        {
            RectLegend = new RectangleF(42, 7, 38, 105);
            Invalidate();
        }

        /// <summary>
        /// Finds the legend circle under the point and toggles that series, then rebuilds the Y
        /// range because the range covers only enabled series. The path collects circles as the
        /// loop goes, but every earlier circle has already failed the test, so a hit at i means
        /// circle i. List index i is series i because DrawLegend adds one entry per series. Returns
        /// whether a series was toggled.
        /// </summary>
        private bool UpdateCheckBoxes(Point location)
        {
            bool result = false;
            using (System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath())
            {
                for (int i = 0; i < MouseRect.Count; i++)
                {
                    gp.AddEllipse(MouseRect[i]);
                    if (gp.IsVisible(location))
                    {
                        checkBoxes[i] = !checkBoxes[i];
                        result = true;
                        UpdateYLimits();
                        Invalidate();
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Hit-tests the legend rectangle at its current, possibly dragged, position.
        /// </summary>
        private bool IsInRectLegend(Point pt)
        {
            using (System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath())
            {
                gp.AddRectangle(RectLegend);

                return gp.IsVisible(pt);
            }
        }

        /// <summary>
        /// Toggles the marker. Turning it on puts it at the sample at or left of the pointer: with
        /// width 400 and SectionCount 24, a pointer 250 px into the plot gives index 15. A
        /// double-click beside the plot turns the marker on at its old index, and with fewer than
        /// two samples a double-click only turns it off.
        /// </summary>
        private void ChartControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!IsMarkerEnable && SectionCount > 0)
            {
                IsMarkerEnable = true;
                float m = e.Location.X - ChartPA.X;
                if (m > 0 && m < ChartPA.Width)
                {
                    MarkerX = (int)(m * SectionCount / ChartPA.Width);
                }
            }
            else
            {
                IsMarkerEnable = false;
                MarkerX = 0;
            }
            Invalidate();
        }

        /// <summary>
        /// A left press takes focus for the arrow keys and starts a legend drag if the pointer is
        /// over the legend. Otherwise it grabs the marker when the pointer is within 1/64 of the
        /// plot width of it. Example: marker 12 of 24 sits at 0.5, so at width 640 a press within
        /// 10 px grabs it.
        /// </summary>
        private void ChartControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (CanSelect) Select();
                if (IsInRectLegend(e.Location))
                {
                    IsLegendCaptured = true;
                    PointLegendCaptured = e.Location;
                    return;
                }
                if (IsMarkerEnable)
                {
                    float x = e.Location.X - ChartPA.X;
                    float f = x / ChartPA.Width;
                    float m = (float)MarkerX / SectionCount;
                    IsMarkerCaptured = Math.Abs(f - m) < (1 / 64F);
                }
            }
        }

        /// <summary>
        /// Dragging the marker maps the pointer the same way as the double-click and ignores
        /// positions beside the plot. Dragging the legend moves it by the pointer's change since
        /// the last move.
        /// </summary>
        private void ChartControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (IsMarkerEnable && IsMarkerCaptured)
                {
                    float m = e.Location.X - ChartPA.X;
                    if (m > 0 && m < ChartPA.Width)
                    {
                        MarkerX = (int)(m * SectionCount / ChartPA.Width);
                        Invalidate();
                    }
                }
                if (IsLegendCaptured)
                {
                    PointF p = e.Location;
                    p.X -= PointLegendCaptured.X;
                    p.Y -= PointLegendCaptured.Y;
                    PointLegendCaptured = e.Location;
                    RectLegend.X += p.X;
                    RectLegend.Y += p.Y;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Ends any drag, then toggles the series whose legend circle is under the release point,
        /// whatever the press started.
        /// </summary>
        private void ChartControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IsMarkerCaptured = false;
                IsLegendCaptured = false;
                UpdateCheckBoxes(e.Location);
            }
        }

        /// <summary>
        /// While the marker is shown and not being dragged, Left and Right move it by one sample
        /// within 0..SectionCount. Any other key just repaints.
        /// </summary>
        private void ChartUHControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (IsMarkerEnable && !IsMarkerCaptured)
            {
                if (e.KeyCode == Keys.Left && MarkerX > 0)
                {
                    MarkerX--;
                }
                if (e.KeyCode == Keys.Right && MarkerX < SectionCount)
                {
                    MarkerX++;
                }
                Invalidate();
            }
        }
    }
}
