/*
 * Draws an hourly line chart of five value channels read from a DataTable, with a legend whose
 * circles switch each channel on or off. CreateChartData turns the rows into one entry per hour
 * step, fills missing hours and unreadable values from the previous entry, and marks them in
 * Flags. It then sets the vertical range and repaints. OnPaint recomputes the plot rectangle from
 * the current size and draws the grid, labels and lines only when there are at least two entries.
 * It then draws the legend, which also rebuilds the hit areas that MouseUp tests; a click toggles
 * a channel, recomputes the range and repaints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace TTR01D_U01
{
	/// <summary>
	/// Summary description for ChartHControl.
	/// </summary>
    public class ChartHControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Number of line segments, which is the entry count minus one; it is the divisor for x
        /// positions, so painting of data is skipped unless it is above zero.
        /// </summary>
        private int ChartSectionCount;
        /// <summary>
        /// Vertical range in the same units as the stored values (labels divide by 128), already
        /// widened by a padding step in UpdateYLimits.
        /// </summary>
        private int ChartLimitMax;
        private int ChartLimitMin;
        private IContainer components;

        //---------------------------------------------------------------------
        // CheckBoxes stuff (legend)
        //---------------------------------------------------------------------
        private bool[] checkBoxes = new bool[5];
        /// <summary>
        /// Index i in these arrays and in checkBoxes is channel i, which is also column i of
        /// ChartDataStruct.tt.
        /// </summary>
        private Color[] colorsCheckBoxes = new Color[5];
        private String[] strCheckBoxes = new String[5];

        //---------------------------------------------------------------------
        // Chart stuff
        //---------------------------------------------------------------------
        private List<ChartDataStruct> ChartDataList = new List<ChartDataStruct>();
        /// <summary>
        /// Rebuilt on every paint from the control size, so ChartPoint2D is only meaningful after
        /// OnPaint has run at the current size.
        /// </summary>
        private RectangleF ChartPlotAreaF = new RectangleF();
        /// <summary>
        /// One entry per channel, in channel order, so a hit at index i toggles channel i; channels
        /// without legend text hold RectangleF.Empty to keep the indexes aligned.
        /// </summary>
        private List<RectangleF> MouseRectangles = new List<RectangleF>();

        public ChartHControl()
        { 
            // Fills the legend arrays before the designer code runs, so all channels start
            // disabled, black and without text.
            Init_CheckBoxes();

            InitializeComponent();

            // The control paints itself completely in OnPaint with double buffering, which avoids
            // flicker when it repaints on every click or resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void Init_CheckBoxes()
        {
            for (int i = 0; i < 5; i++)
            {
                checkBoxes[i] = false;
                colorsCheckBoxes[i] = Color.Black;
                strCheckBoxes[i] = "";
            }

        }

        /// <summary>
        /// Color0 to Color4 set the line, circle and legend text color of channels 0 to 4, and each
        /// setter repaints.
        /// </summary>
        [Category("?? ChartColors")]
        public Color Color0
        {
            get { return colorsCheckBoxes[0]; }
            set
            {
                colorsCheckBoxes[0] = value;
                Invalidate();
            }
        }

        [Category("?? ChartColors")]
        public Color Color1
        {
            get { return colorsCheckBoxes[1]; }
            set
            {
                colorsCheckBoxes[1] = value;
                Invalidate();
            }
        }

        [Category("?? ChartColors")]
        public Color Color2
        {
            get { return colorsCheckBoxes[2]; }
            set
            {
                colorsCheckBoxes[2] = value;
                Invalidate();
            }
        }

        [Category("?? ChartColors")]
        public Color Color3
        {
            get { return colorsCheckBoxes[3]; }
            set
            {
                colorsCheckBoxes[3] = value;
                Invalidate();
            }
        }

        [Category("?? ChartColors")]
        public Color Color4
        {
            get { return colorsCheckBoxes[4]; }
            set
            {
                colorsCheckBoxes[4] = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Text0 to Text4 set the legend labels; a channel with empty text gets no circle, so a
        /// click can never enable it.
        /// </summary>
        [Category("?? ChartTexts")]
        public string Text0
        {
            get { return strCheckBoxes[0]; }
            set
            {
                strCheckBoxes[0] = value;
                Invalidate();
            }
        }

        [Category("?? ChartTexts")]
        public string Text1
        {
            get { return strCheckBoxes[1]; }
            set
            {
                strCheckBoxes[1] = value;
                Invalidate();
            }
        }

        [Category("?? ChartTexts")]
        public string Text2
        {
            get { return strCheckBoxes[2]; }
            set
            {
                strCheckBoxes[2] = value;
                Invalidate();
            }
        }

        [Category("?? ChartTexts")]
        public string Text3
        {
            get { return strCheckBoxes[3]; }
            set
            {
                strCheckBoxes[3] = value;
                Invalidate();
            }
        }

        [Category("?? ChartTexts")]
        public string Text4
        {
            get { return strCheckBoxes[4]; }
            set
            {
                strCheckBoxes[4] = value;
                Invalidate();
            }
        }

        [Category("?? ChartTexts")]
        public bool[] Get_PlotEnable()
        {
            // Returns a copy, so callers can read which channels are enabled but cannot change
            // them.
            bool[] plotEnable = new bool[5];
            Array.Copy(checkBoxes, plotEnable, 5);
            return plotEnable;
        }


        /// <summary>
        /// Rows are read from last to first, so the list is built in reverse table order, and the
        /// gap logic expects times to grow in that order. The constructor leaves Hour at 0, which
        /// marks the first row. Every later row first emits gap entries, then its own entry. After
        /// each add, Hour is advanced one step, so the next row matches with no gap when its time
        /// equals that step.
        /// </summary>
        internal void CreateChartData(DataTable dTable)
        {
            ChartDataList.Clear();
            ChartDataStruct chartData = new ChartDataStruct(5120);

            // Fallback used for a channel whose reading is bad before any good reading has been
            // seen.
            int lastTzd = 5120;
            int lastTup = 5120;
            int lastTnv = 5120;
            int lastTkn = 5120;
            int lastTav = 5120;

            for (int i = dTable.Rows.Count; i > 0; i--)
            {
                DataRow row = dTable.Rows[i - 1];
                int time = (int)Utils.TimeFromString((string)row["DateTime"]);
                
                if (chartData.Hour == 0)
                {
                    chartData.Hour = time;
                    chartData.tt = new int[5];
                    chartData.Flags = 0;

                    chartData.tt[0] = Utils.tempr_from_text(((String)row["tzd"]));
                    // A reading at or below Utils.T_ERR is replaced by the channel's last value,
                    // and bit 3+channel is set so the segment starting here is drawn thin.
                    if (chartData.tt[0] <= Utils.T_ERR) {
                        chartData.tt[0] = lastTzd;
                        chartData.Flags |= (1 << 3);
                    }

                    chartData.tt[1] = Utils.tempr_from_text(((String)row["tup"]));
                    if (chartData.tt[1] <= Utils.T_ERR) {
                        chartData.tt[1] = lastTup;
                        chartData.Flags |= (1 << 4);
                    }

                    chartData.tt[2] = Utils.tempr_from_text(((String)row["tnv"]));
                    if (chartData.tt[2] <= Utils.T_ERR) {
                        chartData.tt[2] = lastTnv;
                        chartData.Flags |= (1 << 5);
                    }

                    chartData.tt[3] = Utils.tempr_from_text(((String)row["tkn"]));
                    if (chartData.tt[3] <= Utils.T_ERR) {
                        chartData.tt[3] = lastTkn;
                        chartData.Flags |= (1 << 6);
                    }

                    chartData.tt[4] = Utils.tempr_from_text(((String)row["tav"]));
                    if (chartData.tt[4] <= Utils.T_ERR) {
                        chartData.tt[4] = lastTav;
                        chartData.Flags |= (1 << 7);
                    }

                    lastTzd = chartData.tt[0];
                    lastTup = chartData.tt[1];
                    lastTnv = chartData.tt[2];
                    lastTkn = chartData.tt[3];
                    lastTav = chartData.tt[4];

                    ChartDataList.Add(chartData);
                    // ChartDataStruct is a struct, so the list holds a copy of it; changing Hour
                    // afterwards does not affect the stored entry.
                    chartData.Hour = Utils.IncrementHour(chartData.Hour);
                }
                else
                {
                    // Adds one entry for each IncrementHour step still below this row's time. Each
                    // one repeats the previous values and keeps the previous bad-reading bits,
                    // with bit 1 added. For example, if Hour was advanced to step h+1 but the row
                    // is at h+3, entries for h+1 and h+2 are added.
                    while (chartData.Hour < time)
                    {
                        chartData.Flags |= (1 << 1);
                        int[] ints = new int[5];
                        // A struct copy shares the tt array reference, so each gap entry gets its
                        // own copy of the values instead of sharing the previous entry's array.
                        for (int j = 0; j < 5; j++) ints[j] = chartData.tt[j];
                        chartData.tt = ints;
                        ChartDataList.Add(chartData);
                        chartData.Hour = Utils.IncrementHour(chartData.Hour);
                    }
                    // Resets to the row's real time, which replaces the step value the loop
                    // stopped at.
                    chartData.Hour = time;
                    chartData.tt = new int[5];
                    chartData.Flags = 0;

                    chartData.tt[0] = Utils.tempr_from_text(((String)row["tzd"]));
                    if (chartData.tt[0] <= Utils.T_ERR) {
                        chartData.tt[0] = lastTzd;
                        chartData.Flags |= (1 << 3);
                    }

                    chartData.tt[1] = Utils.tempr_from_text(((String)row["tup"]));
                    if (chartData.tt[1] <= Utils.T_ERR) {
                        chartData.tt[1] = lastTup;
                        chartData.Flags |= (1 << 4);
                    }

                    chartData.tt[2] = Utils.tempr_from_text(((String)row["tnv"]));
                    if (chartData.tt[2] <= Utils.T_ERR) {
                        chartData.tt[2] = lastTnv;
                        chartData.Flags |= (1 << 5);
                    }

                    chartData.tt[3] = Utils.tempr_from_text(((String)row["tkn"]));
                    if (chartData.tt[3] <= Utils.T_ERR) {
                        chartData.tt[3] = lastTkn;
                        chartData.Flags |= (1 << 6);
                    }

                    chartData.tt[4] = Utils.tempr_from_text(((String)row["tav"]));
                    if (chartData.tt[4] <= Utils.T_ERR) {
                        chartData.tt[4] = lastTav;
                        chartData.Flags |= (1 << 7);
                    }

                    // Remembered for later gaps, as in the first row's branch. Each value is
                    // either a real reading or an earlier carried value.
                    lastTzd = chartData.tt[0];
                    lastTup = chartData.tt[1];
                    lastTnv = chartData.tt[2];
                    lastTkn = chartData.tt[3];
                    lastTav = chartData.tt[4];

                    ChartDataList.Add(chartData);
                    chartData.Hour = Utils.IncrementHour(chartData.Hour);
                }
            }
            // The range depends on the new data, so it is recomputed before the repaint that uses
            // it.
            UpdateYLimits();
            Invalidate();
        }

        private void UpdateYLimits()
        {
            // Minimum and maximum are taken over enabled channels only. If none is enabled, the
            // start values remain (max at T_ERR, min at 32000) and then only get padded.
            ChartSectionCount = ChartDataList.Count - 1;

            ChartLimitMax = Utils.T_ERR;
            ChartLimitMin = +32000;

            foreach (ChartDataStruct cds in ChartDataList)
            {
                for (int i = 0; i < 5; i++)
                    if (checkBoxes[i])
                    {
                        int t = cds.tt[i];
                        if (t < ChartLimitMin) ChartLimitMin = t;
                        if (t > ChartLimitMax) ChartLimitMax = t;
                    }
            }

            // Padding grows with the spread. For example, min 2560 and max 3200 give delta 640, so
            // dp is 128 and the range becomes 2432 to 3328.
            int dp = 128;
            int delta = ChartLimitMax - ChartLimitMin;
            if (delta <= 5 * 128) dp = 128;
            else if (delta <= 10 * 128) dp = 2 * 128;
            else if (delta <= 20 * 128) dp = 5 * 128;
            else if (delta <= 50 * 128) dp = 10 * 128;
            else dp = 20 * 128;
            ChartLimitMax += dp;
            ChartLimitMin -= dp;
        }

        /// <summary>
        /// Maps an entry index and a value to pixels, with ChartLimitMin at the bottom edge and
        /// ChartLimitMax at the top. For example, with X 40, Width 400 and 10 sections, index 5
        /// lands at x 240.
        /// </summary>
        private PointF ChartPoint2D(int x, int y)
        {
            return new PointF(
                ChartPlotAreaF.X + x * ChartPlotAreaF.Width / ChartSectionCount,
                ChartPlotAreaF.Bottom - (y - ChartLimitMin) * ChartPlotAreaF.Height / (ChartLimitMax - ChartLimitMin)
                );
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Leaves 40 pixels on the left for value labels and 36 at the bottom for date labels.
            ChartPlotAreaF = new RectangleF(40, 4, Width - 4 - 40, Height - 36 - 4);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            using (SolidBrush brush = new SolidBrush(Color.LightGoldenrodYellow))
            {
                g.FillRectangle(brush, ChartPlotAreaF);
            }

            // With fewer than two entries ChartSectionCount is 0, which ChartPoint2D divides by,
            // so nothing is drawn in the plot except the legend.
            if (ChartSectionCount > 0)
			{
				DrawXTick_FromChartDataList(g);
                DrawYTick_FromChartDataList(g);
                DrawChart_FromChartDataList(g);
			}
			// Drawn after the lines, so the legend box covers the chart in its corner; it is drawn
			// even without data so channels can still be toggled.
			DrawLegend_FromCheckBoxes(g);

            using (Pen pen = new Pen(Brushes.Black, 1))
            {
                // The border comes last so grid lines and the legend box do not cover it.
                g.DrawRectangle(pen, ChartPlotAreaF.X, ChartPlotAreaF.Y, ChartPlotAreaF.Width, ChartPlotAreaF.Height);
            }
        }

        private void DrawXTick_FromChartDataList(Graphics g)
        {
            using (StringFormat sf = new StringFormat())
            using (Pen pen = new Pen(Color.LightGray, 1)) {
                pen.DashStyle = DashStyle.Dash;
                sf.Alignment = StringAlignment.Center;

                // Picks a label spacing in entries that grows with the chart length so the date
                // labels do not overlap; for example, 15 sections give a tick every 4 entries.
                int ticksStep = 0;
                if (ChartSectionCount < 8)
                    ticksStep = 1;
                else if (ChartSectionCount < 13)
                    ticksStep = 2;
                else if (ChartSectionCount < 21)
                    ticksStep = 4;
                else if (ChartSectionCount < 34)
                    ticksStep = 8;
                else if (ChartSectionCount < 120)
                    ticksStep = 16;
                else if (ChartSectionCount < 192)
                    ticksStep = 24;
                else if (ChartSectionCount < 312)
                    ticksStep = 48;
                else if (ChartSectionCount < 504)
                    ticksStep = 96;
                else if (ChartSectionCount < 816)
                    ticksStep = 192;
                else if (ChartSectionCount < 1320)
                    ticksStep = 240;
                else
                    ticksStep = 720;

                int i = 0;      //  x
                int n = 1;
                // The first entry whose bits 12 to 16 are all zero resets the counter to 0, so
                // ticks align to that entry and then repeat every ticksStep. Before it, n starts
                // at 1, so earlier entries get ticks only when ticksStep is 1.
                bool thereIs0TimeTick = true;

                foreach (ChartDataStruct cds in ChartDataList) {
                    if (thereIs0TimeTick == true)
                        if ((cds.Hour & 0x0001F000) == 0) {
                            thereIs0TimeTick = false;
                            n = 0;
                        }

                    if ((n % ticksStep) == 0) {
                        g.DrawLine(pen, ChartPoint2D(i, ChartLimitMax), ChartPoint2D(i, ChartLimitMin));
                        // Prints bits 17 to 21, the month text from Utils, and bits 12 to 16 of
                        // the packed time, with a suffix after the last number.
                        String dateString = String.Format("{0:D2} {1} {2:D2}ч", (cds.Hour >> 17) & 0x1F, Utils.MonthTextFromTime(cds.Hour), (cds.Hour >> 12) & 0x1F);
                        g.DrawString(dateString, Font, Brushes.Black, ChartPoint2D(i, ChartLimitMin), sf);
                    }
                    i++;
                    n++;
                }
            }
        }

        private void DrawYTick_FromChartDataList(Graphics g)
        {
            using (StringFormat sf = new StringFormat())
            using (Pen pen = new Pen(Color.LightGray, 1)) {
                pen.DashStyle = DashStyle.Dash;
                sf.Alignment = StringAlignment.Near;

                // Uses the already padded range, so the step can be coarser than the padding: raw
                // delta 640 pads to 896 here and gives a step of 256.
                int dp = 128;
                int delta = ChartLimitMax - ChartLimitMin;
                if (delta <= 5 * 128) dp = 128;
                else if (delta <= 10 * 128) dp = 2 * 128;
                else if (delta <= 20 * 128) dp = 5 * 128;
                else if (delta <= 50 * 128) dp = 10 * 128;
                else dp = 20 * 128;

                // Grid lines sit on multiples of dp counted from 0: first zero and up to the top,
                // then below zero down to the bottom. Only values strictly inside the range get a
                // line.
                for (int v = 0; v < ChartLimitMax; v += dp)
                    if (v > ChartLimitMin) {
                        g.DrawLine(pen, ChartPoint2D(0, v), ChartPoint2D(ChartSectionCount, v));
                        string text = ((float)v / 128).ToString("F1");
                        SizeF sizeF = g.MeasureString(text, Font);
                        // Subtracting the text size moves the label up and left, so it ends at the
                        // plot's left edge just above its line.
                        g.DrawString(text, Font, Brushes.Black, ChartPoint2D(0, v) - sizeF, sf);
                    }

                for (int v = -dp; v > ChartLimitMin; v -= dp)
                    if (v > ChartLimitMin) {
                        g.DrawLine(pen, ChartPoint2D(0, v), ChartPoint2D(ChartSectionCount, v));
                        string text = ((float)v / 128).ToString("F1");
                        SizeF sizeF = g.MeasureString(text, Font);
                        g.DrawString(text, Font, Brushes.Black, ChartPoint2D(0, v) - sizeF, sf);
                    }
            }
        }

        /// <summary>
        /// Draws one segment per channel between each pair of neighbouring entries. It relies on
        /// OnPaint having checked for at least two entries before the first MoveNext.
        /// </summary>
        private void DrawChart_FromChartDataList(Graphics g)
        {
            IEnumerator<ChartDataStruct> etor = ChartDataList.GetEnumerator();
            etor.Reset();
            int i = 0;
            etor.MoveNext();
            ChartDataStruct cds0 = etor.Current;
            ChartDataStruct cds1 = new ChartDataStruct();

            while (etor.MoveNext())
            {
                cds1 = etor.Current;
                for (int j = 0; j < 5; j++)
                    if (checkBoxes[j])
                    {
                        using (Pen pen = new Pen(colorsCheckBoxes[j], 0.5f))
                        {
                            // A segment is thick only when its starting entry is neither a gap
                            // entry (bit 1) nor a substituted reading for this channel (bit 3+j).
                            // Otherwise it stays at width 0.5.
                            if ((cds0.Flags & ((1 << 1) | (1 << (3 + j)))) == 0)
                                pen.Width = 3;
                            g.DrawLine(pen, ChartPoint2D(i, cds0.tt[j]), ChartPoint2D(i + 1, cds1.tt[j]));
                        }
                    }
                cds0 = cds1;
                i++;
            }
        }

        private void DrawLegend_FromCheckBoxes(Graphics g)
        {
            MouseRectangles.Clear();

            // Rows are 21 pixels apart starting at y 10, and circles start at x 51 after the
            // 48-pixel offset added below.
            float ptX = 3;
            float ptY = 10;
            float sizeW = 48;
            float sizeH = 21;

            Rectangle r0 = new Rectangle(42, 6, 48, 105);
            using (SolidBrush brush = new SolidBrush(Color.LightGoldenrodYellow)) {
                g.FillRectangle(brush, r0);
            }
            using (Pen pen = new Pen(Brushes.LightGray, 1)) {
                g.DrawRectangle(pen, r0);
            }

            ptX += sizeW;
            
            for (int i = 0; i < 5; i++) {
                // Channels with empty text get no circle and an empty hit area, but they still
                // take up their row.
                if (strCheckBoxes[i].Length > 0) {
                    SizeF sf = g.MeasureString(strCheckBoxes[i], Font);
                    PointF pointF = new PointF(ptX, ptY);
                    // The circle's diameter equals the text height, and this same rectangle is the
                    // area MouseUp tests.
                    RectangleF rectF = new RectangleF(pointF, new SizeF(sf.Height, sf.Height));
                    MouseRectangles.Add(rectF);
                    using (SolidBrush brush = new SolidBrush(colorsCheckBoxes[i])) {
                        // A filled circle marks an enabled channel and an outline marks a disabled
                        // one; the label uses the channel color too.
                        if (checkBoxes[i])
                            g.FillEllipse(brush, rectF);
                        else
                            using (Pen pen = new Pen(brush)) {
                                g.DrawEllipse(pen, rectF);
                            }
                        pointF.X += sf.Height;

                        g.DrawString(strCheckBoxes[i], Font, brush, pointF);
                    }
                }
                else MouseRectangles.Add(RectangleF.Empty);
                ptY += sizeH;
            }
        }

        private void ChartHControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) {
                // The path collects the circles one by one and is tested after each add. Because
                // the loop stops at the first hit, the hit belongs to the most recently added
                // circle, since all earlier ones already missed.
                using (GraphicsPath gp = new GraphicsPath()) {
                    for (int i = 0; i < MouseRectangles.Count; i++) {
                        gp.AddEllipse(MouseRectangles[i]);
                        if (gp.IsVisible(e.Location)) {
                            checkBoxes[i] = !checkBoxes[i];
                            break;
                        }
                    }
                }
                // Runs on every left click, even one that hits no circle, and rebuilds the range
                // for the new set of enabled channels.
                UpdateYLimits();
                Invalidate();
            }
        }

        /// <summary>
        /// This method runs after user resizes control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChartHControl_SizeChanged(object sender, EventArgs e)
        {
            // The plot rectangle is derived from the size during painting, so a repaint is enough
            // to relayout.
            Invalidate();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ChartHControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChartHControl";
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChartHControl_MouseUp);
            this.SizeChanged += new System.EventHandler(this.ChartHControl_SizeChanged);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// tt holds the five channel values and Hour the packed time from Utils. In Flags, bit 1
        /// marks a gap-filled hour and bits 3 to 7 a substituted reading for channels 0 to 4.
        /// </summary>
        private struct ChartDataStruct
        {
            internal int[] tt;
            internal int Hour;
            internal int Flags;

            internal ChartDataStruct(int t)
            {
                tt = new int[5];
                Hour = 0;
                Flags = 0;
            }
        }
    }

}
