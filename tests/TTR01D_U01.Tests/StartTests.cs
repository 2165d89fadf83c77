/*
 * Opens the main window and checks it is built whole: the title ends in the assembly's
 * informational version, it has four tabs, every image key its buttons use is in the image list,
 * and the about picture and text are filled. It then changes the link settings, closes the window
 * and opens a new one to check they were kept.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TTR01D_U01.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Flattens the control tree depth first, each control followed by everything it contains,
        /// since buttons can sit inside nested containers.
        /// </summary>
        static Control[] All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))).ToArray();
        }

        [Fact]
        public void Job1_WindowOpensWithItsResourcesAndKeepsTheLinkAcrossRuns()
        {
            FormDU01 f = new FormDU01();
            f.Show();
            Ui.Pump(200);
            string version = typeof(FormDU01).Assembly.GetCustomAttributes(false)
                .OfType<System.Reflection.AssemblyInformationalVersionAttribute>().Single().InformationalVersion;
            Assert.EndsWith(" верс. " + version, f.Text);
            Assert.Equal(4, Ui.Get<TabControl>(f, "tabCtrl").TabPages.Count);
            ImageList images = Ui.Get<ImageList>(f, "imageListSettings");
            foreach (ButtonBase b in All(f).OfType<ButtonBase>().Where(b => b.ImageList == images && b.ImageKey != ""))
                Assert.True(images.Images.ContainsKey(b.ImageKey), b.Name + " " + b.ImageKey);
            Assert.NotNull(Ui.Get<PictureBox>(f, "pictureBoxAbout").BackgroundImage);
            Assert.NotEqual("", Ui.Get<TextBox>(f, "tbAbout").Text);

            ModbusControl link = Ui.Get<ModbusControl>(f, "modbusCtrl");
            // Picks a wait period different from the current one, so finding it after reopening
            // shows it was saved and not just left at its earlier value.
            uint wait = link.WaitPeriod == 1500 ? 1600u : 1500u;
            link.WaitPeriod = wait;
            link.ComPortName = "/tmp/ttr-test-port";
            f.Close();

            FormDU01 g = new FormDU01();
            g.Show();
            link = Ui.Get<ModbusControl>(g, "modbusCtrl");
            Assert.Equal(wait, link.WaitPeriod);
            Assert.Equal("/tmp/ttr-test-port", link.ComPortName);
            g.Close();
        }
    }
}
