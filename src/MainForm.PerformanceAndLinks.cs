/*
 * Drives the performance page and the editing of favorite links on the main form. A timer tick
 * calls UpdatePerformance, which reads adapter speeds, free physical memory, uptime and CPU load
 * on a thread-pool task and passes each batch of control updates to the UI thread with Invoke,
 * keeping two charts to a rolling window. Small handlers switch the visible performance panel and
 * copy control values into SettingsExplorer. The favorite handlers add, locate, reorder and delete
 * FavoriteLink entries, either in Profile.FavoriteLink or inside a named GroupFavoriteFolder.
 * Reordering swaps the list and its list box in step, and adding or deleting ends by calling
 * GetFavoriteFolder to rebuild the view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;


namespace CustomExplorer
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Reads the counters on a background task so the UI thread is not held up. Every control
        /// write is wrapped in Invoke, because WinForms controls may only be touched on the thread
        /// that created them. Any exception outside the adapter block is written to the console,
        /// and the rest of that tick is skipped.
        /// </summary>
        private void UpdatePerformance()
        {
            // Clearing the flag here leaves it false after the first update, whether a timer tick
            // or button33_Click started it.
            FirstOpenPerformance = false;
            Task.Run(() =>
            {
                try
                {
                    // Each chart adds one point per tick and drops the oldest once it holds more
                    // than 15 points. The X axis maximum is set to the same number so the window
                    // fills the chart.
                    int MaxLenghtChart = 15;
                    try
                    {
                        // Each adapter key must match the Name of a panel in flowLayoutPanel18.
                        // Value[1] is shown after "О" and Value[0] after "П". If a key has no
                        // panel, Find returns an empty array and the [0] index throws. The empty
                        // catch then drops the remaining adapters for this tick, while memory and
                        // CPU still update.
                        foreach (var dev in Performance.AdapterNetworkInterface.GetAdapters())
                        {
                            var panel = flowLayoutPanel18.Controls.Find(dev.Key, false)[0];
                            var speed = panel.Controls.Find("Speed", false)[0];
                            Invoke(new Action(() => {speed.Text = "О:" + RoundByte(dev.Value[1]) + "/c. П:" + RoundByte(dev.Value[0]) + "/c.";}));
                        }
                    }
                    catch { }
                    // Used memory is Total minus free. For example, Total 16 GB and free 4 GB give
                    // 12 GB used at 75.0 %, and label20 shows 100 − 75 = 25.0 %. The float cast
                    // comes before the division; integer division would give 0.
                    long free = Performance.Memory.GetPhysicalAvailableMemory();
                    Invoke(new Action(() =>
                    {
                        button35.Text = String.Format("Оперативная память\n{0}/{1} ({2}%)", RoundByte(Performance.Memory.Total - free), RoundByte(Performance.Memory.Total), Math.Round((float)(Performance.Memory.Total - free) / Performance.Memory.Total * 100f, 1));
                        chart1.ChartAreas[0].AxisX.Maximum = MaxLenghtChart;
                        chart2.ChartAreas[0].AxisX.Maximum = MaxLenghtChart;
                        label31.Text = String.Format("{0} ({1} %)", RoundByte(Performance.Memory.Total - free), Math.Round((float)(Performance.Memory.Total - free) / Performance.Memory.Total * 100f, 1));
                        label20.Text = String.Format("{0} ({1} %)", RoundByte(free), Math.Round(100 - (float)(Performance.Memory.Total - free) / Performance.Memory.Total * 100f, 1));
                        chart1.Series[0].Points.AddY(Math.Round((float)(Performance.Memory.Total - free) / Performance.Memory.Total * 100f, 1));
                        if (chart1.Series[0].Points.Count > MaxLenghtChart)
                        {
                            chart1.Series[0].Points.RemoveAt(0);
                        }
                    }));
                    // Uptime is built as days:hours:minutes:seconds from the milliseconds since
                    // boot, with no zero padding. For example, 90,061,000 ms gives 1 day, 25 % 24
                    // = 1 hour, 1501 % 60 = 1 minute and 90061 % 60 = 1 second, so the result is
                    // "1:1:1:1".
                    string strResult = String.Empty;
                    strResult += Convert.ToString(Environment.TickCount / 86400000) + ":";
                    strResult += Convert.ToString(Environment.TickCount / 3600000 % 24) + ":";
                    strResult += Convert.ToString((Environment.TickCount / 60000) % 60) + ":";
                    strResult += Convert.ToString((Environment.TickCount / 1000) % 60);
                    float use_cpu = performanceCounterCPU.NextValue();
                    Invoke(new Action(() =>
                    {
                        button34.Text = String.Format("Процессор\n{0}%", Math.Round(use_cpu, 1));
                        label45.Text = String.Format("{0}%", Math.Round(use_cpu, 1));
                        label23.Text = strResult == null ? "" : strResult;
                        chart2.Series[0].Points.AddY(Math.Round(use_cpu, 1));
                        if (chart2.Series[0].Points.Count > MaxLenghtChart)
                        {
                            chart2.Series[0].Points.RemoveAt(0);
                        }
                    }));
                }
                catch (Exception err) { Console.WriteLine(err.Message); }
            });
        }
        /// <summary>
        /// Switches to the performance tab and resets the memory series colour. On the first open
        /// it samples at once, so the page is filled before the timer's next tick.
        /// </summary>
        private void button33_Click(object sender, EventArgs e)
        {
            chart1.Series[0].Color = Color.Purple;
            tabControl1.SelectedTab = tabControl1.TabPages["Perfomance"];
            if (FirstOpenPerformance)
            {
                UpdatePerformance();
                FirstOpenPerformance = false;
            }
            DownButtonNavigation(button33.Text);
        }
        private void PerformanceTimer_Tick(object sender, EventArgs e)
        {
            UpdatePerformance();
        }
        /// <summary>
        /// Shows only the detail panel in flowLayoutPanel17 whose Name equals name. It gives the
        /// lighter blue to the selector in flowLayoutPanel18 whose Tag text equals name, and the
        /// darker blue to the others. Every control in flowLayoutPanel18 needs a Tag, because
        /// Tag.ToString() is called on each one.
        /// </summary>
        private void OpenPerformance(string name)
        {
            foreach(Control con in flowLayoutPanel17.Controls)
            {
                if (con.Name == name) { con.Visible = true; }
                else { con.Visible = false; }
            }
            foreach(Control con in flowLayoutPanel18.Controls)
            {
                if (con.Tag.ToString() == name) { con.BackColor = Color.FromArgb(113, 140, 169); }
                else { con.BackColor = Color.FromArgb(93, 120, 149); }
            }
        }
        private void button34_Click(object sender, EventArgs e)
        {
            // The panel name comes from the sender's Tag, so one handler can serve several
            // selector buttons.
            var button = (Button)sender;
            OpenPerformance(button.Tag.ToString());
        }
        private void checkBox22_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is the inverse of the box: a checked box keeps system adapters.
            SettingsExplorer.RemoveSystemAdapter = !checkBox22.Checked;
        }
        private void checkBox23_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.SaveOnTray = checkBox23.Checked;
        }
        private void UpdateCashFindTimer_Tick(object sender, EventArgs e)
        {
            StartUpdateCash();
        }
        private void checkBox24_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.EconomyMode = checkBox24.Checked;
        }
        private void numericUpDown9_ValueChanged(object sender, EventArgs e)
        {
            SettingsExplorer.TimeDeltaWidget = (int)numericUpDown9.Value;
        }
        private void numericUpDown10_ValueChanged(object sender, EventArgs e)
        {
            SettingsExplorer.SizeFontWidget = (float)numericUpDown10.Value;
        }
        private void button39_Click(object sender, EventArgs e)
        {
            Widget.UpdateFavorite = true;
        }
        private void numericUpDown11_ValueChanged(object sender, EventArgs e)
        {
            SettingsExplorer.HeightFocusWidget = (int)numericUpDown11.Value;
        }
        private void numericUpDown12_ValueChanged(object sender, EventArgs e)
        {
            // The control holds a percentage, stored as a fraction; for example, 80 becomes 0.8.
            SettingsExplorer.OpacityWidget = (float)numericUpDown12.Value / 100;
        }
        private void checkBox26_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.UseWidget = checkBox26.Checked;
        }

        private void comboBox8_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes 0, 1 and 2 map to left, centre and right. Any other index keeps the previous
            // alignment but still requests a redraw.
            if (comboBox8.SelectedIndex == 0) { SettingsExplorer.AlignmentWidget = ContentAlignment.MiddleLeft; }
            if (comboBox8.SelectedIndex == 1) { SettingsExplorer.AlignmentWidget = ContentAlignment.MiddleCenter; }
            if (comboBox8.SelectedIndex == 2) { SettingsExplorer.AlignmentWidget = ContentAlignment.MiddleRight; }
            Widget.UpdateFavorite = true;
        }


        /*
         *  Settings Add FileGroup
         */
        private void добавитьЯрлыкToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With FileName cleared, a cancelled dialog leaves FileNames holding one empty entry,
            // and the check below treats that as nothing chosen. The ShowDialog result itself is
            // not used.
            openFileDialog1.FileName = ""; 
            openFileDialog1.ShowDialog();
            if (openFileDialog1.FileNames.Length >= 1 && openFileDialog1.FileNames[0] != "")
            {
                foreach (string opf_file in openFileDialog1.FileNames)
                {
                    string fullfile = opf_file;
                    // A .lnk file is resolved through the Shell32 COM objects to its target path.
                    // The extension test is case-sensitive, so "X.LNK" is stored as the shortcut
                    // itself. If resolving fails, the handler shows a message and returns: files
                    // already added stay in the lists, later files are skipped, and the view is
                    // not rebuilt.
                    if (opf_file.Split('.').Last() == "lnk")
                    {
                        string dir = Path.GetDirectoryName(opf_file); 
                        string file = Path.GetFileName(opf_file); 
                        try
                        {
                            Shell32.Shell shell = new Shell32.Shell();
                            Shell32.Folder folder = shell.NameSpace(dir);
                            Shell32.FolderItem folderItem = folder.ParseName(file);
                            // If ParseName finds nothing, fullfile stays as the .lnk path.
                            if (folderItem != null)
                            {
                                Shell32.ShellLinkObject link = (Shell32.ShellLinkObject)folderItem.GetLink;
                                fullfile = link.Path;
                            }
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show("Не удалось добавить ярлык!\n" + err.Message, "Ошибка");
                            return;
                        }
                    }
                    // In group mode the link goes into every group whose Name equals NameGroup and
                    // records that GroupName. Otherwise it is appended to the top-level list with
                    // GroupName unset. The locate and delete handlers use GroupName to tell these
                    // two cases apart.
                    if (Group)
                    {
                        foreach (GroupFavoriteFolder data in SettingsExplorer.Profile.FavoriteGroups)
                        {
                            if (data.Name == NameGroup)
                            {
                                // Duplicates are found by exact Path match, and the user may still
                                // choose to add the file again. Only group mode checks for
                                // duplicates; top-level adds never ask.
                                if (data.FavoriteLink.FirstOrDefault(h => h.Path == fullfile) == null ||
                                    MessageBox.Show("Такое приложение \"" + fullfile.Split('\\').Last() + "\" уже добавлено! Хотите еще раз его добавить?", "Группы и папки", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    FileInfo file = new FileInfo(fullfile);
                                    FavoriteLink favorite = new FavoriteLink();
                                    // Every ".exe" in the file name is removed, so "app.exe"
                                    // becomes "app"; other extensions are kept.
                                    favorite.Name = file.Name.Replace(".exe", "");
                                    favorite.Path = file.FullName;
                                    favorite.GroupName = data.Name;
                                    data.FavoriteLink.Add(favorite);
                                }
                            }
                        }
                    }
                    else
                    {
                        FileInfo file = new FileInfo(fullfile);
                        FavoriteLink favorite = new FavoriteLink();
                        favorite.Name = file.Name.Replace(".exe", "");
                        favorite.Path = file.FullName;
                        SettingsExplorer.Profile.FavoriteLink.Add(favorite);
                    }
                }
                // Rebuilds the favorites view once after all selected files are processed.
                GetFavoriteFolder();
            }
        }
        /// <summary>
        /// Opens the "Группы и папки" settings page and selects the tree node for the link in
        /// MenuShowButton.Tag, matched by UID. A group node is chosen when one of its links has
        /// that UID, and then its child with the same UID is selected. Other nodes match only if
        /// their Tag has ID 2 and the same UID. The dynamic access is resolved at run time.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            flowLayoutPanel5.Visible = !flowLayoutPanel5.Visible;
            OpenMenuSettings();
            OpenMenuOnName("Группы и папки");
            FavoriteLink link = (FavoriteLink)MenuShowButton.Tag;
            foreach (TreeNode node in treeView1.Nodes)
            {
                if (node.Tag.GetType() == typeof(GroupFavoriteFolder))
                {
                    if (((GroupFavoriteFolder)node.Tag).FavoriteLink.FirstOrDefault(dir => dir.UID == link.UID) != null)
                    {
                        treeView1.SelectedNode = node; 
                        foreach (TreeNode nodechild in treeView1.SelectedNode.Nodes)
                        {
                            if (((dynamic)nodechild.Tag).UID == link.UID)
                            {
                                treeView1.SelectedNode = nodechild;
                                break;
                            }
                        }
                        treeView1.Focus();
                        return;
                    }
                }
                else if (((dynamic)node.Tag).ID == 2 && ((FavoriteLink)node.Tag).UID == link.UID)
                {
                    treeView1.SelectedNode = node;
                    treeView1.Focus();
                    return;
                }
            }
        }


        /*
         *  Settings Up Favorite/down Favorite
         */
        private void listBox8_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills listBox9 with the group's link names in list order. The move buttons rely on
            // index i in listBox9 being index i in group.FavoriteLink.
            if (listBox8.SelectedItem == null) { return; }
            GroupFavoriteFolder group = SettingsExplorer.Profile.FavoriteGroups.FirstOrDefault(i => i.Name == listBox8.SelectedItem.ToString());
            if (group == null) { return; }
            listBox9.Items.Clear();
            foreach (var item in group.FavoriteLink)
            {
                listBox9.Items.Add(item.Name);
            }
        }
        /// <summary>
        /// Moves the selected top-level link up one place in both Profile.FavoriteLink and
        /// listBox10, then moves the selection with it. For example, index 3 swaps with index 2 and
        /// the selection becomes 2. No selection, or the first item, is ignored. The two lists must
        /// stay parallel.
        /// </summary>
        private void button42_Click(object sender, EventArgs e)
        {
            if (listBox10.SelectedIndex == 0 || listBox10.SelectedIndex == -1) { return; }
            FavoriteLink favor = SettingsExplorer.Profile.FavoriteLink[listBox10.SelectedIndex - 1];
            SettingsExplorer.Profile.FavoriteLink[listBox10.SelectedIndex - 1] = SettingsExplorer.Profile.FavoriteLink[listBox10.SelectedIndex];
            SettingsExplorer.Profile.FavoriteLink[listBox10.SelectedIndex] = favor;
            object name = listBox10.Items[listBox10.SelectedIndex - 1];
            listBox10.Items[listBox10.SelectedIndex - 1] = listBox10.Items[listBox10.SelectedIndex];
            listBox10.Items[listBox10.SelectedIndex] = name;
            listBox10.SelectedIndex--;
        }
        private void button41_Click(object sender, EventArgs e)
        {
            // No selection, or the last item, is ignored; otherwise index i swaps with i + 1 and
            // the selection follows.
            if (listBox10.SelectedIndex == listBox10.Items.Count - 1 || listBox10.SelectedIndex == -1) { return; }
            FavoriteLink favor = SettingsExplorer.Profile.FavoriteLink[listBox10.SelectedIndex + 1];
            SettingsExplorer.Profile.FavoriteLink[listBox10.SelectedIndex + 1] = SettingsExplorer.Profile.FavoriteLink[listBox10.SelectedIndex];
            SettingsExplorer.Profile.FavoriteLink[listBox10.SelectedIndex] = favor;
            object name = listBox10.Items[listBox10.SelectedIndex + 1];
            listBox10.Items[listBox10.SelectedIndex + 1] = listBox10.Items[listBox10.SelectedIndex];
            listBox10.Items[listBox10.SelectedIndex] = name;
            listBox10.SelectedIndex++;
        }
        private void button40_Click(object sender, EventArgs e)
        {
            if (listBox9.SelectedIndex == 0 || listBox9.SelectedIndex == -1) { return; }
            // The group is looked up by the name selected in listBox8; listBox9 holds links only
            // while a group is selected there (SetFavoriteGroup clears both).
            GroupFavoriteFolder group = SettingsExplorer.Profile.FavoriteGroups.FirstOrDefault(i => i.Name == listBox8.SelectedItem.ToString());
            if (group == null) { return; }
            // Swaps the selected link with the one above it inside the group, then swaps the list
            // box items the same way. For example, index 2 swaps with index 1 and the selection
            // moves to 1.
            FavoriteLink favor = group.FavoriteLink[listBox9.SelectedIndex - 1];
            group.FavoriteLink[listBox9.SelectedIndex - 1] = group.FavoriteLink[listBox9.SelectedIndex];
            group.FavoriteLink[listBox9.SelectedIndex] = favor;
            object name = listBox9.Items[listBox9.SelectedIndex - 1];
            listBox9.Items[listBox9.SelectedIndex - 1] = listBox9.Items[listBox9.SelectedIndex];
            listBox9.Items[listBox9.SelectedIndex] = name;
            listBox9.SelectedIndex--;
        }
        private void button38_Click(object sender, EventArgs e)
        {
            if (listBox9.SelectedIndex == listBox9.Items.Count - 1 || listBox9.SelectedIndex == -1) { return; }
            // The group is found by listBox8's selected name, as in the move-up handler. A missing
            // group stops the move before anything is swapped.
            GroupFavoriteFolder group = SettingsExplorer.Profile.FavoriteGroups.FirstOrDefault(i => i.Name == listBox8.SelectedItem.ToString());
            if (group == null) { return; }
            FavoriteLink favor = group.FavoriteLink[listBox9.SelectedIndex + 1];
            group.FavoriteLink[listBox9.SelectedIndex + 1] = group.FavoriteLink[listBox9.SelectedIndex];
            group.FavoriteLink[listBox9.SelectedIndex] = favor;
            object name = listBox9.Items[listBox9.SelectedIndex + 1];
            listBox9.Items[listBox9.SelectedIndex + 1] = listBox9.Items[listBox9.SelectedIndex];
            listBox9.Items[listBox9.SelectedIndex] = name;
            listBox9.SelectedIndex++;
        }
        /// <summary>
        /// Opens the "Расположение" page and selects the link by Name. Top-level links are selected
        /// in listBox10. For a grouped link, selecting the group in listBox8 changes its selection,
        /// which refills listBox9 before the link name is selected there. If names repeat, the
        /// first match is chosen.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            flowLayoutPanel5.Visible = !flowLayoutPanel5.Visible;
            OpenMenuSettings();
            OpenMenuOnName("Расположение");
            FavoriteLink link = (FavoriteLink)MenuShowButton.Tag;
            if (link.GroupName == null)
            {
                listBox10.SelectedItem = link.Name;
                return;
            }
            GroupFavoriteFolder group = SettingsExplorer.Profile.FavoriteGroups.FirstOrDefault(i => i.Name == link.GroupName);
            if (group == null) { return; }
            listBox8.SelectedItem = group.Name;
            listBox9.SelectedItem = link.Name;
        }
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            // Deletion asks for confirmation only when AskForDeleteFolder is set.
            if (SettingsExplorer.AskForDeleteFolder)
            {
                if (MessageBox.Show("Вы уверены что хотите удалить " + MenuShowButton.Text + "?", "Удаление", MessageBoxButtons.YesNo) != DialogResult.Yes) { return; }
            }
            FavoriteLink link = (FavoriteLink)MenuShowButton.Tag;
            // A link with no GroupName is removed from the top-level list; otherwise it is removed
            // from the group with that name. If no group has that name, nothing is removed and the
            // view is not rebuilt.
            if (link.GroupName == null)
            {
                SettingsExplorer.Profile.FavoriteLink.Remove(link);
            }
            else
            {
                GroupFavoriteFolder group = SettingsExplorer.Profile.FavoriteGroups.FirstOrDefault(i => i.Name == link.GroupName);
                if (group == null) { return; }
                group.FavoriteLink.Remove(link);
            }
            GetFavoriteFolder();
        }
        /// <summary>
        /// When disposing managed resources, releases the designer's components container, then
        /// lets the base Form finish disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
