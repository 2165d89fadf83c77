using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TTR01D_U01.Tests
{
    /// <summary>
    /// Reaches the program's private members, pumps its messages, answers its dialogs.
    /// </summary>
    internal static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        internal static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        internal static void Set(object o, string name, object value)
        {
            FieldInfo f = o.GetType().GetField(name, Any);
            f.SetValue(o, f.FieldType.IsEnum ? Enum.ToObject(f.FieldType, value) : value);
        }

        internal static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        internal static void Click(object o, string handler)
        {
            Call(o, handler, o, EventArgs.Empty);
        }

        internal static string Status(FormDU01 f)
        {
            return Get<Label>(f, "statusLabel").Text;
        }

        /// <summary>
        /// A left click as the mouse makes it: button down and up, as messages to the control.
        /// </summary>
        internal static void MouseClick(Control c)
        {
            IntPtr at = (IntPtr)((c.Height / 2 << 16) | (c.Width / 2));
            foreach (int msg in new[] { 0x201, 0x202 })
                typeof(Control).GetMethod("WndProc", Any).Invoke(c, new object[] { Message.Create(c.Handle, msg, (IntPtr)(msg == 0x201 ? 1 : 0), at) });
        }

        /// <summary>
        /// The control painted by its OnPaint onto a clear bitmap.
        /// </summary>
        internal static Bitmap Paint(Control c)
        {
            Bitmap bmp = new Bitmap(c.Width, c.Height);
            using (Graphics g = Graphics.FromImage(bmp))
                Call(c, "OnPaint", new PaintEventArgs(g, c.ClientRectangle));
            return bmp;
        }

        /// <summary>
        /// How many pixels inside r something was drawn on.
        /// </summary>
        internal static int Inked(Bitmap bmp, Rectangle r)
        {
            int n = 0;
            for (int x = r.Left; x < r.Right; x++)
                for (int y = r.Top; y < r.Bottom; y++)
                    if (bmp.GetPixel(x, y).A != 0) n++;
            return n;
        }

        /// <summary>
        /// A click on a painted chart's first legend circle, which shows its series.
        /// </summary>
        internal static void ShowFirstSeries(Control chart)
        {
            Paint(chart).Dispose();
            Call(chart, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 50, 15, 0));
        }

        /// <summary>
        /// As a user does on a chart: the first series shown, a double click sets the marker and
        /// the Right key moves it to the last point. Gives the pixels then painted right of the
        /// plot area, where the last point's value box stands.
        /// </summary>
        internal static int MarkLastPoint(Control chart, int points)
        {
            ShowFirstSeries(chart);
            Call(chart, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, chart.Width / 2, chart.Height / 2, 0));
            for (int i = 0; i < points; i++) Call(chart, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Right));
            using (Bitmap bmp = Paint(chart))
                return Inked(bmp, Rectangle.FromLTRB(chart.Width - 36, 5, chart.Width, chart.Height - 40));
        }

        internal static void WaitFor(Func<bool> done, int ms = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException("condition not reached");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        internal static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(5); }
        }

        /// <summary>
        /// When the next modal form of type T opens, hands it to fill and closes it with OK.
        /// </summary>
        internal static void OnDialog<T>(Action<T> fill) where T : Form
        {
            OnForm(f => f is T, f => { fill((T)f); f.DialogResult = DialogResult.OK; });
        }

        /// <summary>
        /// Answers the next file dialog with a full path, as a user types it and presses Save/Open.
        /// </summary>
        internal static void OnFileDialog(string path)
        {
            OnForm(f => f.GetType().FullName.Contains("CommonDialog"), f =>
            {
                Control[] all = f.Controls.Cast<Control>().ToArray();
                all.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                all.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        /// <summary>
        /// Presses a button of the next modal form whose type name holds typeName.
        /// </summary>
        internal static void OnButton(string typeName, string button)
        {
            OnForm(f => f.GetType().FullName.Contains(typeName), f =>
                f.Controls.Cast<Control>().OfType<Button>().First(b => b.Text == button).PerformClick());
        }

        internal static void OnForm(Func<Form, bool> match, Action<Form> act)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(match);
                if (f == null || !f.Visible) return;
                t.Stop();
                act(f);
            };
            t.Start();
        }
    }

    /// <summary>
    /// The device stand-in on a socat pty pair of its own; Open() gives a FormDU01 shown and linked
    /// to it, as a user picks the port.
    /// </summary>
    public sealed class Device : IDisposable
    {
        internal readonly string Port, FlashFile;
        readonly Process socat, stub;

        public Device()
        {
            string id = Guid.NewGuid().ToString("N").Substring(0, 8);
            string tty = "/tmp/ttr-device-" + id;
            Port = "/tmp/ttr-port-" + id;
            FlashFile = Path.Combine(Path.GetTempPath(), "ttr-flash-" + id + ".bin");
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + tty + " pty,raw,echo=0,link=" + Port);
            Ui.WaitFor(() => File.Exists(tty) && File.Exists(Port), 5000);
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStub.exe");
            stub = Process.Start(new ProcessStartInfo("mono", exe + " " + tty + " --flash " + FlashFile) { UseShellExecute = false });
            Thread.Sleep(1000);
        }

        internal FormDU01 Open()
        {
            FormDU01 f = new FormDU01();
            f.Show();
            ModbusControl link = Ui.Get<ModbusControl>(f, "modbusCtrl");
            link.ComPortName = Port;
            link.ModbusAddr = 247;
            link.WaitPeriod = 1000;
            return f;
        }

        public void Dispose()
        {
            foreach (Process p in new[] { stub, socat })
            {
                if (!p.HasExited) p.Kill();
                p.WaitForExit();
            }
            File.Delete(FlashFile);
        }
    }
}
