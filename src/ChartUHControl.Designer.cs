namespace TTR01D_U01
{
    partial class ChartUHControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ChartUHControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.Name = "ChartUHControl";
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ChartUHControl_PreviewKeyDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ChartControl_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ChartControl_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChartControl_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChartControl_MouseUp);
            this.SizeChanged += new System.EventHandler(this.ChartControl_SizeChanged);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
