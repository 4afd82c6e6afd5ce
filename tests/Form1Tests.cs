/*
 * xUnit tests that drive Form1 directly. Each test gets a fresh form and its own temporary
 * directory. The constructor fixes the culture, clears the program's registry key and sets runOnce
 * off. sample builds the database by piping d9.sql into sqlite3. Controls are found by name and
 * changed the way a user would change them, and the tests then check the resulting text, pixels,
 * exceptions and registry values.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SDMReader
{
    public class Form1Tests : IDisposable
    {
        private string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private Form1 form = new Form1();

        public Form1Tests()
        {
            // The expected strings rely on invariant formatting, such as "." as the decimal sign
            // and the default DateTime and TimeSpan text.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Directory.CreateDirectory(dir);
            // With false, a missing key raises no exception, and every test starts from a first
            // run.
            Registry.CurrentUser.DeleteSubKeyTree(Program.registryKey, false);
            // No update check from the tests.
            Program.runOnce = false;
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        private string sample()
        {
            string path = Path.Combine(dir, "d9.mdb");
            // Needs bash and sqlite3 on the path and d9.sql in the working directory. It waits
            // until the database is written.
            Process.Start("bash", "-c 'sqlite3 \"" + path + "\" < d9.sql'").WaitForExit();
            return path;
        }

        private T find<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private string selectDive(int index, bool imperial)
        {
            // Setting the index renders the details. Setting Checked renders again only if the
            // value changes, and either way the label ends up matching both settings.
            find<ListBox>("diveList").SelectedIndex = index;
            find<CheckBox>("imperialCheckBox").Checked = imperial;
            return find<Label>("detailsLabel").Text;
        }

        [Fact]
        public void OpenListsTheDivesInStartOrderAndRemembersThePath()
        {
            string path = sample();
            form.openDatabase(path, "");

            Assert.Equal(new object[] { "2026-05-20 14:00  Island, Lake Bled", "2026-06-14 10:00  Thistlegorm, Red Sea", "2026-07-02 09:30  Molasses Reef, Florida" },
                find<ListBox>("diveList").Items.Cast<object>());
            Assert.Equal(path, Program.getLastDatabasePath());
        }

        [Fact]
        public void DetailsInMetricAndImperial()
        {
            form.openDatabase(sample(), "");

            string metric = selectDive(1, false);
            Assert.Contains("Length: 00:50:00", metric);
            Assert.Contains("Bottom temperature: 24 °C\nMaximum depth: 30 m\nAverage depth: 20 m\nCylinder: 12 L", metric);
            Assert.Contains("Start pressure: 200 bar\nEnd pressure: 50 bar", metric);
            Assert.Contains("SAC: 12 L/min", metric);

            string imperial = selectDive(1, true);
            // These match the Converter formulas: 24*9/5+32 = 75.2, and 30 m and 20 m become 98.43
            // and 65.62 ft, which "0.#" rounds. The cylinder stays in liters.
            Assert.Contains("Bottom temperature: 75.2 °F\nMaximum depth: 98.4 ft\nAverage depth: 65.6 ft\nCylinder: 12 L", imperial);
            Assert.Contains("SAC: 0.42 cu ft/min", imperial);

            Assert.Contains("Cylinder: 80 cu ft", selectDive(2, false));
            Assert.Contains("SAC: 13.68 L/min", selectDive(2, false));
            Assert.Contains("SAC: 0 L/min", selectDive(0, false));
        }

        [Fact]
        public void ProfileInImperialMarksTheDecoPointsInFeet()
        {
            form.openDatabase(sample(), "");
            selectDive(1, true);
            Panel panel = find<Panel>("profilePanel");
            Bitmap bitmap = new Bitmap(panel.Width, panel.Height);
            panel.DrawToBitmap(bitmap, new Rectangle(Point.Empty, panel.Size));

            // The dive reaches 30 m at most and its first deco point is at 2400 s of 3000, 6 m deep.
            int x = 1 + (panel.ClientSize.Width - 1) * 2400 / 3000;
            // The +1 skips the panel's one-pixel border. Deco and maximum depth are both in feet,
            // so the mark keeps the ratio 6/30, while an unconverted 6 would sit near 6/98.4.
            int y = 1 + (panel.ClientSize.Height - 1) * 6 / 30;
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(x, y).ToArgb());
        }

        [Fact]
        public void WrongPathGivesCode1AndMissingTablesCode2()
        {
            // A path that does not exist gives code 1, and a zero-byte file gives code 2.
            MyException ex = Assert.Throws<MyException>(() => form.openDatabase(Path.Combine(dir, "none.mdb"), ""));
            Assert.Equal(1, ex.getCode());

            string empty = Path.Combine(dir, "empty.mdb");
            File.WriteAllBytes(empty, new byte[0]);
            ex = Assert.Throws<MyException>(() => form.openDatabase(empty, ""));
            Assert.Equal(2, ex.getCode());
        }

        [Fact]
        public void FirstRunAnswersAndOptionsLandInTheRegistry()
        {
            // Show raises Load. With the key deleted, the first-run answers of No are expected in
            // the registry and in the menu.
            form.ask = question => false;
            form.Show();
            ToolStripMenuItem updates = (ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items[0]).DropDownItems[0];
            RegistryKey key = Registry.CurrentUser.OpenSubKey(Program.registryKey);
            Assert.False(Convert.ToBoolean(key.GetValue(Program.updatesValueName)));
            Assert.False(Convert.ToBoolean(key.GetValue(Program.reportsValueName)));
            Assert.False(updates.Checked);

            // CheckOnClick turns the item on, and its handler stores true.
            updates.PerformClick();
            Assert.True(Convert.ToBoolean(Registry.CurrentUser.OpenSubKey(Program.registryKey).GetValue(Program.updatesValueName)));
        }
    }
}
