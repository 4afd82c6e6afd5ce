/*
 * Main window that loads a dive database into Dive objects and shows one dive's details and depth
 * profile. Load asks the first-run questions and stores the answers under the current user's
 * registry key, shows the stored options in the Options menu, fills the path box and calls
 * Program.checkUpdates. openDatabase fills dives and diveList together, so a list index is also a
 * dives index. Selecting a dive or toggling units runs showDive, which invalidates the panel so
 * profilePanel_Paint redraws from the same selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SDMReader
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Entry i is the dive shown on list line i. Both are cleared and filled only in
        /// openDatabase, which must keep them paired.
        /// </summary>
        private List<Dive> dives = new List<Dive>();

        // Asks a Yes/No question of the first run.
        internal Func<string, bool> ask = question => MessageBox.Show(question, "SDMReader", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Both answers are written before the key is read below, so on a first run the menu
            // shows them at once.
            if (Program.firstRunSetup()) {
                Program.updatesValue = ask("Check for updates at start?");
                Program.reportsValue = ask("Send error reports?");
                storeSetting(Program.updatesValueName, Program.updatesValue);
                storeSetting(Program.reportsValueName, Program.reportsValue);
            }
            RegistryKey key = Registry.CurrentUser.OpenSubKey(Program.registryKey);
            // A missing key or value leaves the item checked. SetValue stores a bool as its text,
            // which Convert.ToBoolean parses back.
            updatesMenuItem.Checked = key == null || Convert.ToBoolean(key.GetValue(Program.updatesValueName, true));
            reportsMenuItem.Checked = key == null || Convert.ToBoolean(key.GetValue(Program.reportsValueName, true));
            if (key != null) {
                key.Close();
            }
            pathBox.Text = Program.getLastDatabasePath();
            Program.checkUpdates();
        }

        private static void storeSetting(string name, bool value)
        {
            // CreateSubKey opens the key or creates it, so this also works before the key exists.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.registryKey);
            key.SetValue(name, value);
            key.Close();
        }

        private void updatesMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick flips Checked before Click is raised, so Checked already holds the new
            // choice, and an unchecked item that is clicked stores true.
            Program.updatesValue = updatesMenuItem.Checked;
            storeSetting(Program.updatesValueName, Program.updatesValue);
        }

        private void reportsMenuItem_Click(object sender, EventArgs e)
        {
            Program.reportsValue = reportsMenuItem.Checked;
            storeSetting(Program.reportsValueName, Program.reportsValue);
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                pathBox.Text = openFileDialog.FileName;
            }
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            try {
                openDatabase(pathBox.Text, passwordBox.Text);
            } catch (MyException ex) {
                Program.errorMessage(ex.getCode(), ex.getSource());
            }
        }

        internal void openDatabase(string path, string password)
        {
            // The connection and all three queries run before anything is cleared, so if one of
            // them fails the previous dives and list stay in place.
            Program.databaseConnect(path, password);
            // StartTime order becomes the list order. Profile and Deco rows are sorted by DiveID
            // and then Seconds, so getPoints yields each dive's points in time order.
            DataTable diveTable = Program.databaseQuery("SELECT * FROM Dive ORDER BY StartTime").Tables[0];
            DataTable profileTable = Program.databaseQuery("SELECT DiveID, Seconds, Depth FROM Profile ORDER BY DiveID, Seconds").Tables[0];
            DataTable decoTable = Program.databaseQuery("SELECT DiveID, Seconds, Depth FROM Deco ORDER BY DiveID, Seconds").Tables[0];

            dives.Clear();
            diveList.Items.Clear();
            foreach (DataRow row in diveTable.Rows) {
                long id = Convert.ToInt64(row["ID"]);
                Dive dive = new Dive(Convert.ToDateTime(row["StartTime"]), Convert.ToDateTime(row["EndTime"]), row["Location"].ToString(),
                    row["Site"].ToString(), row["Buddy"].ToString(), row["Comment"].ToString(), Convert.ToDouble(row["BottomTemp"]),
                    Convert.ToDouble(row["MaxDepth"]), Convert.ToDouble(row["AvgDepth"]), Convert.ToDouble(row["StartPressure"]),
                    Convert.ToDouble(row["EndPressure"]), Convert.ToDouble(row["WorkPressure"]), Convert.ToDouble(row["Oxygen"]),
                    Convert.ToDouble(row["Helium"]), Convert.ToDouble(row["CylinderSize"]), Convert.ToInt32(row["CylinderUnits"]),
                    getPoints(profileTable, id), getPoints(decoTable, id));
                dives.Add(dive);
                // Example line: 2026-06-14 10:00  Thistlegorm, Red Sea (start time, two spaces,
                // site, comma, location).
                diveList.Items.Add(dive.getStartTime().ToString("yyyy-MM-dd HH:mm") + "  " + dive.getSite() + ", " + dive.getLocation());
            }
            Program.setLastDatabasePath(path);
        }

        // Rows of one dive as (seconds, depth), in the order of the query.
        private static double[,] getPoints(DataTable table, long diveId)
        {
            // Scans the whole table for every dive, so the cost is dives × rows. Matching rows are
            // collected first because the array size must be known.
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in table.Rows) {
                if (Convert.ToInt64(row["DiveID"]) == diveId) {
                    rows.Add(row);
                }
            }
            // A dive with no rows gets a 0-by-2 array, and the painter then draws no line.
            double[,] points = new double[rows.Count, 2];
            for (int i = 0; i < rows.Count; i++) {
                points[i, 0] = Convert.ToDouble(rows[i]["Seconds"]);
                points[i, 1] = Convert.ToDouble(rows[i]["Depth"]);
            }
            return points;
        }

        private void showDive(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen, for example after the list is cleared or
            // when Imperial units is toggled first, because CheckedChanged also runs this handler.
            if (diveList.SelectedIndex < 0) {
                return;
            }
            Dive dive = dives[diveList.SelectedIndex];
            bool imperial = imperialCheckBox.Checked;
            string depthUnit = imperial ? " ft" : " m";
            // Only temperature, depths and SAC follow the imperial flag. The cylinder unit comes
            // from the dive's own flag, and pressures and gases are shown as stored. With "0.#",
            // 30 m shows as 98.4 ft (30 / 0.3048 = 98.43).
            detailsLabel.Text = "Start: " + dive.getStartTime() + "\nEnd: " + dive.getEndTime() + "\nLength: " + dive.getDiveLength()
                + "\nLocation: " + dive.getLocation() + "\nSite: " + dive.getSite() + "\nBuddy: " + dive.getBuddy() + "\nComment: " + dive.getComment()
                + "\nBottom temperature: " + dive.getBTemp(imperial).ToString("0.#") + (imperial ? " °F" : " °C")
                + "\nMaximum depth: " + dive.getMaxDepth(imperial).ToString("0.#") + depthUnit
                + "\nAverage depth: " + dive.getAvgDepth(imperial).ToString("0.#") + depthUnit
                + "\nCylinder: " + dive.getCylinderSize() + (dive.isLiters() ? " L" : " cu ft")
                + "\nWorking pressure: " + dive.getWorkPressure() + " bar\nStart pressure: " + dive.getStartPressure() + " bar\nEnd pressure: " + dive.getEndPressure() + " bar"
                + "\nOxygen: " + dive.getOxygen() + " %\nHelium: " + dive.getHelium() + " %"
                + "\nSAC: " + dive.getSAC(imperial).ToString("0.##") + (imperial ? " cu ft/min" : " L/min");
            profilePanel.Invalidate();
        }

        // Draws depth downwards against time, scaled to the panel, with the deco points as red marks.
        private void profilePanel_Paint(object sender, PaintEventArgs e)
        {
            if (diveList.SelectedIndex < 0) {
                return;
            }
            Dive dive = dives[diveList.SelectedIndex];
            bool imperial = imperialCheckBox.Checked;
            // Profile depths arrive in the chosen unit. Deco depths are converted below with
            // metersToFeet.
            double[,] profile = dive.getProfilePoints(imperial);
            double[,] deco = dive.getDecoPoints();
            int count = profile.GetLength(0);
            // Starting at 1 keeps both scales finite for an empty or all-zero profile.
            double maxTime = 1, maxDepth = 1;
            for (int i = 0; i < count; i++) {
                maxTime = Math.Max(maxTime, profile[i, 0]);
                maxDepth = Math.Max(maxDepth, profile[i, 1]);
            }
            // Width - 1 puts the latest time on the last pixel column. With a client width of 401
            // and a 3000 s dive, xScale is 400/3000, so 2400 s lands at x = 320.
            float xScale = (float)((profilePanel.ClientSize.Width - 1) / maxTime);
            float yScale = (float)((profilePanel.ClientSize.Height - 1) / maxDepth);

            PointF[] line = new PointF[count];
            for (int i = 0; i < count; i++) {
                line[i] = new PointF((float)profile[i, 0] * xScale, (float)profile[i, 1] * yScale);
            }
            if (count > 1) {
                e.Graphics.DrawLines(Pens.Blue, line);
            }
            for (int i = 0; i < deco.GetLength(0); i++) {
                // The depth must be in the profile's unit, because yScale was derived from the
                // profile's maximum depth.
                double depth = imperial ? Converter.metersToFeet(deco[i, 1]) : deco[i, 1];
                e.Graphics.FillEllipse(Brushes.Red, (float)deco[i, 0] * xScale - 3, (float)depth * yScale - 3, 6, 6);
            }
        }
    }
}
