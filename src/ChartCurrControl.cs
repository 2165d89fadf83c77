/*
 * Draws up to eight integer series as line graphs in a user control, with a clickable legend that
 * turns each series on and off. Samples arrive through Add or AddFromCurr and are removed with
 * ClearData. Each of these, like a resize or a legend click, calls UpdateListPoints, which
 * recomputes the axis limits and converts the visible series into pixel points. OnPaint only draws
 * what that step left behind: background, grid from DrawTicks, the series polylines and finally
 * the legend, whose marker rectangles are stored for the mouse handler. The eight parallel arrays
 * are indexed by series number, so index n means the same series in every one.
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
    public partial class ChartCurrControl : UserControl
    {
        /// <summary>
        /// Whether series n is shown. All start false, so nothing is plotted until a legend marker
        /// is clicked.
        /// </summary>
        private bool[] checkBoxes    = new bool[8];
        private Color[] colorsCheckBoxes = new Color[8];
        private String[] strCheckBoxes   = new string[8];
        /// <summary>
        /// Raw samples per series. A sample's X value is its position in the list.
        /// </summary>
        private List<int>[] listsData   = new List<int>[8];
        /// <summary>
        /// Pixel points per series, rebuilt from listsData on every UpdateListPoints. The list
        /// stays empty for hidden series.
        /// </summary>
        private List<PointF>[] listsPoints = new List<PointF>[8];

        /// <summary>
        /// Axis limits in data units, set by UpdateLimits and read by Point2D and DrawTicks.
        /// </summary>
        private int XLimMin;
        private int XLimMax;
        private int YLimMin;
        private int YLimMax;
        /// <summary>
        /// X step per sample: 1 when series 0 has data, 0 when it is empty.
        /// </summary>
        private int XTick;

        /// <summary>
        /// Plot rectangle in pixels, recomputed from the control's current size in
        /// UpdateListPoints.
        /// </summary>
        private RectangleF PlotAreaF = new RectangleF();
        //? мыши - нажатые чекбоксы
        private List<RectangleF> _mouseRectangles = new List<RectangleF>();

        /// <summary>
        /// Fills the arrays before InitializeComponent, so any handler it wires finds the lists
        /// ready. The styles enable owner-drawn, double-buffered painting.
        /// </summary>
        public ChartCurrControl()
        {
            Init_CheckBoxes();
            Init_listsData();
            Init_listsPoints();

            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Starts every series hidden and black with empty text. Empty text means the series gets
        /// no legend marker.
        /// </summary>
        private void Init_CheckBoxes()
        {
            for(Int32 i=0; i<8; ++i)
            {
                checkBoxes[i] = false;
                colorsCheckBoxes[i] = Color.Black;
                strCheckBoxes[i] = "";
            }
        }
        //свойство - цвет чтения
        [Category("?? ChartColors")]
        public Color Color0
        {
            get{ return colorsCheckBoxes[0]; }
            // Colors are read only at paint time, so a repaint is enough and the points need no
            // recomputation.
            set{ colorsCheckBoxes[0] = value; Invalidate(); }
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
        [Category("?? ChartColors")]
        public Color Color5
        {
            get { return colorsCheckBoxes[5]; }
            set { colorsCheckBoxes[5] = value; Invalidate(); }
        }
        [Category("?? ChartColors")]
        public Color Color6
        {
            get { return colorsCheckBoxes[6]; }
            set { colorsCheckBoxes[6] = value; Invalidate(); }
        }
        [Category("?? ChartColors")]
        public Color Color7
        {
            get { return colorsCheckBoxes[7]; }
            set { colorsCheckBoxes[7] = value; Invalidate(); }
        }
        //свойство - текст чтения
        [Category("?? ChartTexts")]
        public string Text0
        {
            get { return strCheckBoxes[0]; }
            // Setting empty text removes the series' legend marker, and with it the only way to
            // toggle that series by mouse.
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
        [Category("?? ChartTexts")]
        public string Text5
        {
            get { return strCheckBoxes[5]; }
            set { strCheckBoxes[5] = value; Invalidate(); }
        }
        [Category("?? ChartTexts")]
        public string Text6
        {
            get { return strCheckBoxes[6]; }
            set { strCheckBoxes[6] = value; Invalidate(); }
        }
        [Category("?? ChartTexts")]
        public string Text7
        {
            get { return strCheckBoxes[7]; }
            set { strCheckBoxes[7] = value; Invalidate(); }
        }
        //данные
        private void Init_listsData()
        {
            for(Int32 n=0; n<8; ++n)
            {
                listsData[n] = new List<int>();
            }
        }

        /// <summary>
        /// With every list empty, the X limits collapse to 0..0 and the Y limits become -128..128,
        /// because CalcTickY(0) returns 128.
        /// </summary>
        public void ClearData()
        {
            for (Int32 n = 0; n < 8; ++n)
            {
                listsData[n].Clear();
            }
            UpdateListPoints();
        }
        /// <summary>
        /// Takes one sample per series from newData[0] to newData[7], so the array needs at least
        /// eight entries. All lists grow together, which keeps their X indices aligned.
        /// </summary>
        public void Add(short[] newData)
        {
            for(Int32 n = 0; n<8; ++n)
            {
                listsData[n].Add(newData[n]);
            }
            UpdateListPoints();
        }

        /// <summary>
        /// Appends one sample to series 0 to 4, each read by Utils.i16_from_bytes_le at byte
        /// offsets 32, 16, 18, 20 and 22 of bbb.
        /// </summary>
        public void AddFromCurr(byte[] bbb)
        {
            listsData[0].Add(Utils.i16_from_bytes_le(bbb, 32));  //П1Т
            listsData[1].Add(Utils.i16_from_bytes_le(bbb, 16));  //?1
            listsData[2].Add(Utils.i16_from_bytes_le(bbb, 18));  //?2
            listsData[3].Add(Utils.i16_from_bytes_le(bbb, 20));  //?3
            listsData[4].Add(Utils.i16_from_bytes_le(bbb, 22));  //?4

            // Series 5 to 7 get zeros so every list keeps the same length.
            listsData[5].Add(0);
            listsData[6].Add(0);
            listsData[7].Add(0);

            UpdateListPoints();
        }
        //точки для графика
        private void Init_listsPoints()
        {
            for (Int32 n = 0; n < 8; ++n)
            {
                listsPoints[n] = new List<PointF>();
            }
        }
        //=== служебные функции ===

        private Int32 CalcTickX(Int32 deltaX)
        {
            // Picks the grid step for an X span. For example, a span of 150 gives 50 and a span of
            // 300 gives 100. Spans of 10 or less, including 0, give 2.
            Int32 theTick = 0;

            if(deltaX <= 10)                  { theTick = 2; }
            else if(deltaX <= 20)  { theTick = 5; }
            else if(deltaX <= 50)  { theTick = 10; }
            else if(deltaX <= 100)  { theTick = 20; }
            else if(deltaX <= 200)  { theTick = 50; }
            else if(deltaX <= 500)  { theTick = 100; }
            else if(deltaX <= 1000)  { theTick = 200; }
            else if(deltaX <= 2000)  { theTick = 500; }
            else if(deltaX <= 5000)  { theTick = 1000; }
            else { theTick = 2000; }

            return theTick;
        }
        private Int32 CalcTickY(Int32 deltaY)
        {
            Int32 theTick = 0;

            // Picks the grid step for a Y span. Labels divide values by 128, so the steps 128,
            // 256, 640, 1280 and 2560 read as 1.0, 2.0, 5.0, 10.0 and 20.0.
            if(deltaY <= 640)  { theTick = 128; }
            else if(deltaY <= 1280) { theTick = 256; }
            else if(deltaY <= 2560) { theTick = 640; }
            else if(deltaY <= 6400) { theTick = 1280; }
            else { theTick = 2560; }

            return theTick;
        }

        private void UpdateLimits()
        {
            //--- для Х
            XLimMin = 0;
            // The X range comes from series 0's count whatever is visible. For example, 301
            // samples give 0..300, and an empty list gives 0..0 because XTick is 0 there.
            int xCnt = listsData[0].Count;
            if (xCnt == 0)          { XTick = 0; }
            else                    { XTick = 1; }
            XLimMax = (xCnt - 1) * XTick;

            //--- для Y
            List<int> tempList = new List<int>();
            // The Y range uses only visible series, so toggling a series can rescale the chart.
            for (Int32 n = 0; n < 8; ++n)
            {
                if (checkBoxes[n] == true)
                {
                    tempList.AddRange(listsData[n]);
                }
            }
            tempList.Sort();

            YLimMax = 0;
            YLimMin = 0;
            if (tempList.Count > 0)
            {
                YLimMin += tempList[0];
                YLimMax += tempList[tempList.Count - 1];
            }
            // Pads both ends by one tick, which also keeps the span above zero. For example,
            // values -100..500 give a span of 600 and a tick of 128, so the limits become
            // -228..628.
            Int32 tick = CalcTickY(YLimMax - YLimMin);
            YLimMax += tick;
            YLimMin -= tick;
        }

        private void UpdateListPoints()
        {
            // Leaves 40 px on the left for Y labels, 24 px at the bottom for X labels and 4 px on
            // the top and right.
            PlotAreaF = new RectangleF(40, 4, Width - 4 - 40, Height - 24 - 4);

            // The limits must be current before Point2D converts any sample.
            UpdateLimits();

            for (Int32 n = 0; n < 8; ++n)
            {
                listsPoints[n].Clear();
                // A hidden series is left with an empty point list, so OnPaint draws nothing for
                // it.
                if (checkBoxes[n] == true)
                {
                    int xx = 0;
                    foreach(int yy in listsData[n])
                    {
                        listsPoints[n].Add(Point2D(xx, yy));
                        xx += XTick;
                    }
                }
            }
            Invalidate();
        }

        //преобразует точку данных в экранную для графика
        private PointF Point2D(Int32 x, Int32 y)
        {
            PointF pf = new PointF();

            // Maps linearly, so XLimMin lands on the left edge and XLimMax on the right. Y is
            // inverted because screen Y grows downward: YLimMin maps to Bottom and YLimMax to the
            // top.
            pf.X = PlotAreaF.X + (x - XLimMin) * PlotAreaF.Width / (XLimMax - XLimMin);
            pf.Y = PlotAreaF.Bottom - (y - YLimMin)  * PlotAreaF.Height / (YLimMax - YLimMin);

            return pf;
        }

        private void DrawOneCheckBox(Graphics g, Color c, PointF pf, String theText, bool check)
        {
            using (SolidBrush theBrush = new SolidBrush(c))
            {
                SizeF szsz = g.MeasureString(theText, this.Font);
                // The marker is a square whose side equals the text height, so it lines up with
                // its label.
                RectangleF theRect = new RectangleF(pf, new SizeF(szsz.Height, szsz.Height));
                // Marker hit areas are rebuilt on every paint in series order, and the mouse
                // handler indexes them by series.
                _mouseRectangles.Add(theRect);

                if (check == true) 
                {
                    g.FillEllipse(theBrush, theRect);   
                }
                else
                {
                    using (Pen p = new Pen(theBrush))
                    {
                        g.DrawEllipse(p, theRect);
                    }
                }
                
                // The label starts right after the marker square.
                pf.X += szsz.Height;
                g.DrawString(theText, this.Font, theBrush, pf);
            }
        }

        private void Draw_CheckBoxes(Graphics g)
        {
            // Cleared on every paint and refilled with exactly eight entries, one per series.
            _mouseRectangles.Clear();

            Single xx = 3;
            Single yy = 10;
            Single checkBoxWidth = 48;
            Single checkBoxHeight = 21;


            //---- прямоуг разметка
            Rectangle rect = new Rectangle(42, 6, 48, 23 * 5);
            // A fixed-size panel drawn before the markers so they appear on top of it.
            using (SolidBrush brushCP = new SolidBrush(Color.LightGoldenrodYellow))
            {
                g.FillRectangle(brushCP, rect);
            }
            using (Pen penCP = new Pen(Brushes.LightGray, 1f))
            {
                g.DrawRectangle(penCP, rect);
            }
            //---- кнопочки
            xx += checkBoxWidth;

            // Markers start at x = 3 + 48 = 51 and y = 10, with one row every 21 pixels.
            for (int n = 0; n < 8; ++n )
            {
                // A series with empty text gets no legend marker and an empty hit area, but its
                // row is still skipped so the others keep their positions.
                if (strCheckBoxes[n].Length > 0) 
                {
                    DrawOneCheckBox(g, colorsCheckBoxes[n],
                        new PointF(xx, yy),
                        strCheckBoxes[n], checkBoxes[n]);
                }
                else _mouseRectangles.Add(RectangleF.Empty);
                yy += checkBoxHeight;
            }
        }

        private void DrawTicks(Graphics g)
        {
            // Ticks come from the padded limits. With -228..628 the span is 856, so tickY is 256.
            Int32 tickX = CalcTickX(XLimMax - XLimMin);
            Int32 tickY = CalcTickY(YLimMax - YLimMin);

            using (Pen pen = new Pen(Brushes.LightGray, 1f))
            {
                pen.DashStyle = DashStyle.DashDot;

                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                // Lines start at the first step and stop before the far edge. With limits 0..300
                // and a step of 100, lines appear at 100 and 200.
                for (int i = tickX; i < XLimMax - XLimMin; i += tickX)
                {
                    PointF pfX = Point2D(i, 0);
                    Single sX = pfX.X;
                    g.DrawLine(pen, new PointF(sX, PlotAreaF.Y), new PointF(sX, PlotAreaF.Bottom));

                    SizeF fsz = g.MeasureString(i.ToString(), this.Font);
                    g.DrawString(i.ToString(), this.Font, Brushes.Gray, new PointF(sX - fsz.Width / 2, PlotAreaF.Bottom + 1));
                }

                //======
                for (int i = 0; i < YLimMax; i += tickY)
                {
                    // Values below the lower limit lie outside the plot area.
                    if (i <= YLimMin) continue;
                    PointF pfY = Point2D(0, i);
                    Single sY = pfY.Y;

                    // The zero line is drawn violet so it stands out from the dashed grid.
                    if (i == 0)
                    {
                        g.DrawLine(Pens.Violet, new PointF(PlotAreaF.X, sY), new PointF(PlotAreaF.Right, sY));
                    }
                    else
                    {
                        g.DrawLine(pen, new PointF(PlotAreaF.X, sY), new PointF(PlotAreaF.Right, sY));
                    }
                    // With limits -228..628 this loop draws 0, 256 and 512, labelled 0.0, 2.0 and
                    // 4.0.
                    Single y128 = i / 128.0f;
                    String label = y128.ToString("F1");
                    SizeF fsz = g.MeasureString(label, this.Font);
                    g.DrawString(label, this.Font, Brushes.Gray, new PointF(PlotAreaF.X - fsz.Width - 1, sY - fsz.Height / 2));
                }
                // Covers negative multiples down to the lower limit. With YLimMin -228, -256 is
                // already outside, so no line is drawn.
                for (int i = -tickY; i > YLimMin; i -= tickY)
                {
                    PointF pfY = Point2D(0, i);
                    Single sY = pfY.Y;
                    g.DrawLine(pen, new PointF(PlotAreaF.X, sY), new PointF(PlotAreaF.Right, sY));
                    String label = (i/128.0f).ToString("F1");
                    SizeF fsz = g.MeasureString(label, this.Font);
                    g.DrawString(label, this.Font, Brushes.Gray, new PointF(PlotAreaF.X - fsz.Width - 1, sY - fsz.Height / 2));
                }

            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Draws from the points cached by UpdateListPoints and converts no data itself.
            g.SmoothingMode = SmoothingMode.HighQuality;

            //рамки, тики
            using(SolidBrush brush = new SolidBrush(Color.LightGoldenrodYellow))
            {
                g.FillRectangle(brush, PlotAreaF.X, PlotAreaF.Y, PlotAreaF.Width, PlotAreaF.Height);
            }
            using (Pen pen = new Pen(Brushes.Black, 1))
            {
                g.DrawRectangle(pen, PlotAreaF.X, PlotAreaF.Y, PlotAreaF.Width, PlotAreaF.Height); //PlotAreaF
            }
            // The grid sits under the series lines. The legend is drawn last, on top, and
            // refreshes the hit areas the mouse handler uses.
            DrawTicks(g);

            //точки
            for (Int32 n=0; n<8; ++n)
            {
                // DrawLines needs at least two points, so a series with one sample is not drawn.
                if (listsPoints[n].Count > 1)
                {
                    using (Pen pen = new Pen(colorsCheckBoxes[n], 2))
                    {
                        g.DrawLines(pen, listsPoints[n].ToArray());
                    }
                }
            }

            //чекбоксы
            Draw_CheckBoxes(g);

        }

        private void chartCurrControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the left button toggles. Points and limits are rebuilt afterwards even when no
            // marker was hit.
            if(e.Button == MouseButtons.Left)
            {
                using(GraphicsPath p = new GraphicsPath())
                {
                    for(int n=0;n<_mouseRectangles.Count; ++n)
                    {
                        // The path accumulates earlier ellipses. Each of those has already been
                        // found not to contain the point, so the first marker hit still selects
                        // its own series. Empty rectangles never match.
                        p.AddEllipse(_mouseRectangles[n]);
                        if(p.IsVisible(e.Location))
                        {
                            checkBoxes[n] = !checkBoxes[n];
                            break;
                        }
                    }
                }
                //перерисовка
                UpdateListPoints();
            }
        }

        /// <summary>
        /// Plot area and points are in pixels, so every size change recomputes them.
        /// </summary>
        private void chartCurrControl_SizeChanged(object sender, EventArgs e)
        {
            UpdateListPoints();
        }

    }
}
