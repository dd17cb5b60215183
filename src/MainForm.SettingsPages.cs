/*
 * Runs the settings pages and the search and built-in explorer tabs of the main window. Most
 * handlers copy one control's state into the shared SettingsExplorer object and show the result on
 * a preview control or on the window itself. OpenMenuOnName is the common way a settings page
 * opens: it reloads the lists, shows the page whose text matches and marks the matching menu link.
 * The favorite-folder and profile lists stay in step with their data because both are filled in
 * the same order and moved by swapping the same indices. Paths from listBox1, listBox3 and
 * textBox3 lead into webBrowser1, and each navigation writes the browser's path back into
 * textBox3.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CustomExplorer
{
    public partial class MainForm : Form
    {
        #region MenuProgram

        /// <summary>
        /// Opens the settings page whose text equals name. It first reloads every group, folder,
        /// link and profile list from SettingsExplorer, so the page shows current data each time it
        /// opens, not data from the last visit.
        /// </summary>
        private void OpenMenuOnName(string name)
        {
            DownButtonNavigation(button4.Text);
            SetFavoriteGroup();
            SetSettingsFolder();
            SetAllFavoriteFolders();
            SetFavoriteFolder();
            SetFavoriteLink();
            SetProfiles();

            // The preview buttons take the saved alignments here, so they are correct before any
            // alignment box is clicked.
            button31.TextAlign = SettingsExplorer.FolderAlignment;
            button32.TextAlign = SettingsExplorer.GroupAlignment;

            // Uses the same text rule as checkBox16_CheckedChanged: with WriteGroup on, the
            // preview shows a group line above the name.
            if (SettingsExplorer.WriteGroup)
                button32.Text = "Группа:\nПример";
            else
                button32.Text = "Пример";

            // GetVersUpdate runs before vers_update is read, so the label gets the value it has
            // just loaded.
            Version.GetVersUpdate();
            label7.Text = "Версия установщика: " + Version.vers_update;


            // Pages are matched by their Text. Only pages whose text equals name are shown, and if
            // none match, every page ends up hidden.
            foreach (Control control in flowLayoutPanel2.Controls)
            {
                if (control.Text != name)
                    control.Visible = false;
                else
                {
                    control.Visible = true;
                    control.Parent.Focus();
                }
            }

            // flowLayoutPanel1 can hold controls that are not LinkLabels. The cast throws for
            // those and the empty catch skips them, so only links get the visited mark of the
            // current page.
            foreach (Control control in flowLayoutPanel1.Controls)
            {
                try
                {
                    LinkLabel linkLabel = (LinkLabel)control;
                    if (linkLabel.Text == name)
                        linkLabel.LinkVisited = true;
                    else
                        linkLabel.LinkVisited = false;
                }
                catch { }
            }

            // Unlike the loop above, this one casts every child to LinkLabel directly, so
            // flowLayoutPanel5 must hold only link labels.
            foreach (LinkLabel linkLabel in flowLayoutPanel5.Controls)
            {
                if (linkLabel.Text == name)
                    linkLabel.LinkVisited = true;
                else
                    linkLabel.LinkVisited = false;
            }

            // Only the page named by linkLabel15 sets the Widget to keep top-most focus and
            // refresh its favorites. Any other page clears TopMostFocus and TopMost, but leaves
            // UpdateFavorite as it was.
            if (name == linkLabel15.Text)
            {
                Widget.TopMostFocus = true;
                Widget.UpdateFavorite = true;
            }
            else
            {
                Widget.TopMostFocus = false;
                Widget.TopMost = false;
            }
        }

        /// <summary>
        /// Shows the "Groups and folders" page. flowLayoutPanel5 is forced visible here, while the
        /// size-menu handlers further down toggle it.
        /// </summary>
        private void linkLabel10_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenMenuSettings();
            flowLayoutPanel5.Visible = true;
            OpenMenuOnName("Группы и папки");

        }

        private void linkLabel9_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenMenuSettings();
            OpenMenuOnName("Поиск");
        }

        /// <summary>
        /// checkBox11 works in reverse: checked means the search cache is not saved. SaveCashFind
        /// is read before it is changed, so the warning appears only when a cache that was on gets
        /// turned off.
        /// </summary>
        private void checkBox11_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox11.Checked && SettingsExplorer.SaveCashFind)
                MessageBox.Show("При отключении сохранения кэша, поиск может заметно замедлится!", "Поиск");
            SettingsExplorer.SaveCashFind = !checkBox11.Checked;
        }

        private void checkBox12_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.ExcludeFolderPackages = checkBox12.Checked;
        }

        private void checkBox13_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.ExcludeFolderMicrosoft = checkBox13.Checked;
        }

        /// <summary>
        /// Excluding AllUsers also turns on the Microsoft exclusion. Setting checkBox13.Checked
        /// fires its own handler, which sets ExcludeFolderMicrosoft. Clearing checkBox14 leaves
        /// checkBox13 as it is.
        /// </summary>
        private void checkBox14_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.ExcludeFolderAllUsers = checkBox14.Checked;

            if (!checkBox13.Checked && checkBox14.Checked)
                checkBox13.Checked = true;
        }

        /// <summary>
        /// Checks every CheckBox in flowLayoutPanel8; other controls fail the cast and are skipped.
        /// Each change fires that box's CheckedChanged, so any handler attached to it runs as if
        /// the user had clicked.
        /// </summary>
        private void linkLabel12_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (Control control in flowLayoutPanel8.Controls)
            {
                try
                {
                    CheckBox c = (CheckBox)control;
                    c.Checked = true;
                }
                catch { }
            }
        }

        /// <summary>
        /// The reverse of linkLabel12: clears every CheckBox in flowLayoutPanel8, and each box's
        /// CheckedChanged fires.
        /// </summary>
        private void linkLabel11_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (Control control in flowLayoutPanel8.Controls)
            {
                try
                {
                    CheckBox c = (CheckBox)control;
                    c.Checked = false;
                }
                catch { }
            }
        }

        /// <summary>
        /// panel2 is shown only for the third entry (index 2) and hidden for every other index,
        /// including -1.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex == 2)
                panel2.Visible = true;
            else
                panel2.Visible = false;
        }

        /// <summary>
        /// Works in reverse: checked means binary content is not searched.
        /// </summary>
        private void checkBox15_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.SearchBinary = !checkBox15.Checked;
        }

        private void checkBox16_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.WriteGroup = checkBox16.Checked;
            if (SettingsExplorer.WriteGroup)
                button32.Text = "Группа:\nПример";
            else
                button32.Text = "Пример";

        }

        /// <summary>
        /// Makes the nine folder-alignment boxes behave like radio buttons. c.Checked is read
        /// first, then every box in flowLayoutPanel11 is cleared, then the clicked box gets the
        /// inverse of the value read, so at most one box stays checked.
        /// </summary>
        private void cbf_Click(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            bool check = !c.Checked;
            foreach (CheckBox cbox in flowLayoutPanel11.Controls)
                cbox.Checked = false;
            c.Checked = check;

            // The alignment follows the clicked box's name whether or not it stayed checked. For
            // example, cbf_MiddleRight gives MiddleRight. A name outside the nine leaves
            // FolderAlignment as it was.
            if (c.Name == "cbf_TopLeft")
                SettingsExplorer.FolderAlignment = ContentAlignment.TopLeft;
            else if (c.Name == "cbf_TopCenter")
                SettingsExplorer.FolderAlignment = ContentAlignment.TopCenter;
            else if (c.Name == "cbf_TopRight")
                SettingsExplorer.FolderAlignment = ContentAlignment.TopRight;
            else if (c.Name == "cbf_MiddleLeft")
                SettingsExplorer.FolderAlignment = ContentAlignment.MiddleLeft;
            else if (c.Name == "cbf_MiddleCenter")
                SettingsExplorer.FolderAlignment = ContentAlignment.MiddleCenter;
            else if (c.Name == "cbf_MiddleRight")
                SettingsExplorer.FolderAlignment = ContentAlignment.MiddleRight;
            else if (c.Name == "cbf_BottomLeft")
                SettingsExplorer.FolderAlignment = ContentAlignment.BottomLeft;
            else if (c.Name == "cbf_BottomCenter")
                SettingsExplorer.FolderAlignment = ContentAlignment.BottomCenter;
            else if (c.Name == "cbf_BottomRight")
                SettingsExplorer.FolderAlignment = ContentAlignment.BottomRight;

            button31.TextAlign = SettingsExplorer.FolderAlignment;
        }

        private void cbg_Click(object sender, EventArgs e)
        {
            // The same radio-style logic as cbf_Click, for the group alignment boxes in
            // flowLayoutPanel12.
            CheckBox c = (CheckBox)sender;
            bool check = !c.Checked;
            foreach (CheckBox cbox in flowLayoutPanel12.Controls)
                cbox.Checked = false;
            c.Checked = check;

            // As in cbf_Click, the name alone decides the alignment, even when the click leaves
            // the box unchecked.
            if (c.Name == "cbg_TopLeft")
                SettingsExplorer.GroupAlignment = ContentAlignment.TopLeft;
            else if (c.Name == "cbg_TopCenter")
                SettingsExplorer.GroupAlignment = ContentAlignment.TopCenter;
            else if (c.Name == "cbg_TopRight")
                SettingsExplorer.GroupAlignment = ContentAlignment.TopRight;
            else if (c.Name == "cbg_MiddleLeft")
                SettingsExplorer.GroupAlignment = ContentAlignment.MiddleLeft;
            else if (c.Name == "cbg_MiddleCenter")
                SettingsExplorer.GroupAlignment = ContentAlignment.MiddleCenter;
            else if (c.Name == "cbg_MiddleRight")
                SettingsExplorer.GroupAlignment = ContentAlignment.MiddleRight;
            else if (c.Name == "cbg_BottomLeft")
                SettingsExplorer.GroupAlignment = ContentAlignment.BottomLeft;
            else if (c.Name == "cbg_BottomCenter")
                SettingsExplorer.GroupAlignment = ContentAlignment.BottomCenter;
            else if (c.Name == "cbg_BottomRight")
                SettingsExplorer.GroupAlignment = ContentAlignment.BottomRight;

            button32.TextAlign = SettingsExplorer.GroupAlignment;
        }

        /// <summary>
        /// Fills listBox5 with the folders of the group picked in listBox6. The group is found by
        /// name, so if two groups share a name, the first one is used.
        /// </summary>
        private void listBox6_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (listBox6.SelectedItem == null)
                return;

            GroupFavoriteFolder group = SettingsExplorer.Profile.FavoriteGroups.FirstOrDefault(i => i.Name == listBox6.SelectedItem.ToString());

            if (group == null)
                return;

            listBox5.Items.Clear();
            // Names are added in the order of group.Paths, so index i in listBox5 is index i in
            // Paths. The move buttons below depend on this.
            foreach (FavoriteFolder favoriteFolder in group.Paths)
            {
                listBox5.Items.Add(favoriteFolder.Name);
            }
        }

        /// <summary>
        /// Moves the selected folder up one place. The first item (index 0) and an empty selection
        /// are ignored.
        /// </summary>
        private void button25_Click(object sender, EventArgs e)
        {
            if (listBox5.SelectedIndex == 0 || listBox5.SelectedIndex == -1)
                return;

            GroupFavoriteFolder group = SettingsExplorer.Profile.FavoriteGroups.FirstOrDefault(i => i.Name == listBox6.SelectedItem.ToString());

            if (group == null)
                return;

            // Swaps the same two indices in group.Paths and in listBox5.Items to keep them
            // aligned. For example, with index 3 selected, entries 2 and 3 change places in both.
            var g1 = group.Paths[listBox5.SelectedIndex - 1];
            group.Paths[listBox5.SelectedIndex - 1] = group.Paths[listBox5.SelectedIndex];
            group.Paths[listBox5.SelectedIndex] = g1;

            var f1 = listBox5.Items[listBox5.SelectedIndex - 1];
            listBox5.Items[listBox5.SelectedIndex - 1] = listBox5.Items[listBox5.SelectedIndex];
            listBox5.Items[listBox5.SelectedIndex] = f1;

            // The selection follows the moved item to its new index, so repeated clicks keep
            // moving the same folder.
            listBox5.SelectedIndex--;
        }

        /// <summary>
        /// Moves the selected folder down one place. The last item and an empty selection are
        /// ignored.
        /// </summary>
        private void button24_Click(object sender, EventArgs e)
        {
            if (listBox5.SelectedIndex == listBox5.Items.Count - 1 || listBox5.SelectedIndex == -1)
                return;

            GroupFavoriteFolder group = SettingsExplorer.Profile.FavoriteGroups.FirstOrDefault(i => i.Name == listBox6.SelectedItem.ToString());

            if (group == null)
                return;

            // Swaps index i and i+1 in Paths and in listBox5. For example, with index 1 selected,
            // entries 1 and 2 change places and the selection moves to 2.
            var g1 = group.Paths[listBox5.SelectedIndex + 1];
            group.Paths[listBox5.SelectedIndex + 1] = group.Paths[listBox5.SelectedIndex];
            group.Paths[listBox5.SelectedIndex] = g1;

            var f1 = listBox5.Items[listBox5.SelectedIndex + 1];
            listBox5.Items[listBox5.SelectedIndex + 1] = listBox5.Items[listBox5.SelectedIndex];
            listBox5.Items[listBox5.SelectedIndex] = f1;

            listBox5.SelectedIndex++;
        }

        private void comboBox7_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is stored as the icon group, and SetIconGroupFolder then applies it.
            SettingsExplorer.SelectedIconGroup = comboBox7.SelectedIndex;
            SetIconGroupFolder();
        }

        /// <summary>
        /// Rebuilds listBox7 in the order of Profiles, so a list index equals a Profiles index. The
        /// move buttons swap by that index.
        /// </summary>
        private void SetProfiles()
        {
            listBox7.Items.Clear();
            foreach (Profile profile in SettingsExplorer.Profiles)
            {
                listBox7.Items.Add(profile.Name);
            }
        }

        private void listBox7_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The profile at index 0 is never offered for renaming. Selecting any other profile
            // copies its name into textBox6 for editing.
            if (listBox7.SelectedIndex == 0 || listBox7.SelectedItem == null)
                return;

            textBox6.Text = listBox7.SelectedItem.ToString();
        }

        /// <summary>
        /// Adds a profile named by textBox7. An empty name, or one that exactly matches an existing
        /// profile (case-sensitive ==), is refused, since profiles are looked up by name.
        /// </summary>
        private void button30_Click(object sender, EventArgs e)
        {
            if (textBox7.Text == "")
                return;

            Profile chek = SettingsExplorer.Profiles.FirstOrDefault(i => i.Name == textBox7.Text);

            if (chek != null)
                return;

            SettingsExplorer.Profiles.Add(new Profile { Name = textBox7.Text });
            // The list is rebuilt first so it shows the new profile, then UpdateProfile runs.
            SetProfiles();
            UpdateProfile();
        }


        private void button29_Click(object sender, EventArgs e)
        {
            // Renames the selected profile, but never index 0. As in adding, a name another
            // profile has is refused, since profiles are found by name.
            if (textBox6.Text == "" || listBox7.SelectedIndex == 0 || listBox7.SelectedIndex == -1)
                return;
            if (SettingsExplorer.Profiles.FirstOrDefault(i => i.Name == textBox6.Text) != null)
                return;

            // The profile is found by its current name, taken from the list, before textBox6
            // replaces that name.
            Profile profile = SettingsExplorer.Profiles.FirstOrDefault(i => i.Name == listBox7.SelectedItem.ToString());

            if (profile == null)
                return;

            profile.Name = textBox6.Text;
            // The edit box is cleared so the same new name cannot be applied twice by accident.
            textBox6.Text = "";
            SetProfiles();
            UpdateProfile();
        }

        /// <summary>
        /// Moves the selected profile up. Indices 0 and 1 are refused, so no profile can move into
        /// slot 0, and the first profile never moves.
        /// </summary>
        private void button27_Click(object sender, EventArgs e)
        {
            if (listBox7.SelectedIndex <= 1 || listBox7.SelectedIndex == -1)
                return;

            // Swaps the same indices in Profiles and listBox7. For example, with index 4 selected,
            // profiles 3 and 4 change places and the selection moves to 3.
            var p = SettingsExplorer.Profiles[listBox7.SelectedIndex - 1];
            SettingsExplorer.Profiles[listBox7.SelectedIndex - 1] = SettingsExplorer.Profiles[listBox7.SelectedIndex];
            SettingsExplorer.Profiles[listBox7.SelectedIndex] = p;

            var n = listBox7.Items[listBox7.SelectedIndex - 1];
            listBox7.Items[listBox7.SelectedIndex - 1] = listBox7.Items[listBox7.SelectedIndex];
            listBox7.Items[listBox7.SelectedIndex] = n;
            listBox7.SelectedIndex--;

            UpdateProfile();
        }

        /// <summary>
        /// Moves the selected profile down. The last item, an empty selection and index 0 are
        /// refused, so slot 0 stays fixed.
        /// </summary>
        private void button26_Click(object sender, EventArgs e)
        {
            if (listBox7.SelectedIndex == listBox7.Items.Count - 1 || listBox7.SelectedIndex == -1 || listBox7.SelectedIndex == 0)
                return;

            var p = SettingsExplorer.Profiles[listBox7.SelectedIndex + 1];
            SettingsExplorer.Profiles[listBox7.SelectedIndex + 1] = SettingsExplorer.Profiles[listBox7.SelectedIndex];
            SettingsExplorer.Profiles[listBox7.SelectedIndex] = p;

            var n = listBox7.Items[listBox7.SelectedIndex + 1];
            listBox7.Items[listBox7.SelectedIndex + 1] = listBox7.Items[listBox7.SelectedIndex];
            listBox7.Items[listBox7.SelectedIndex] = n;
            listBox7.SelectedIndex++;

            UpdateProfile();
        }

        /// <summary>
        /// Deletes the selected profile. The profile at index 0 can never be deleted.
        /// </summary>
        private void button28_Click(object sender, EventArgs e)
        {
            if (listBox7.SelectedIndex == 0 || listBox7.SelectedIndex == -1)
                return;

            Profile profile = SettingsExplorer.Profiles.FirstOrDefault(i => i.Name == listBox7.SelectedItem.ToString());

            if (profile == null)
                return;

            // If the active profile is the one being deleted (compared by name),
            // SettingsExplorer.Profile is set to null before removal, and UpdateProfile then runs
            // with no active profile.
            if (SettingsExplorer.Profile.Name == profile.Name)
                SettingsExplorer.Profile = null;

            SettingsExplorer.Profiles.Remove(profile);

            UpdateProfile();

            SetProfiles();
        }

        private void numericUpDown5_ValueChanged(object sender, EventArgs e)
        {
            // The control gives a percentage, and the form needs a fraction: 80 becomes 0.8.
            SettingsExplorer.Opacity = (float)numericUpDown5.Value / 100;
            Opacity = SettingsExplorer.Opacity;
        }

        private void checkBox17_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.AskForDeleteFolder = checkBox17.Checked;
        }

        private void checkBox18_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.AskForDeleteGroup = checkBox18.Checked;
        }

        private void checkBox19_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.MultiTaskFind = checkBox19.Checked;
        }

        /// <summary>
        /// The window shape is rebuilt from the current Width and Height. When on, ElapsedRadius is
        /// used as both the width and height of the corner ellipse. When off, 0,0 gives square
        /// corners.
        /// </summary>
        private void checkBox20_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.ElapsedWindow = checkBox20.Checked;
            if (SettingsExplorer.ElapsedWindow)
                Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, Width, Height, SettingsExplorer.ElapsedRadius, SettingsExplorer.ElapsedRadius));
            else
                Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, Width, Height, 0, 0));
        }

        private void numericUpDown6_ValueChanged(object sender, EventArgs e)
        {
            // The radius is stored even when rounding is off. For example, a value of 20 gives
            // 20-by-20 corners only while ElapsedWindow is true.
            SettingsExplorer.ElapsedRadius = (int)numericUpDown6.Value;
            if (SettingsExplorer.ElapsedWindow)
                Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, Width, Height, SettingsExplorer.ElapsedRadius, SettingsExplorer.ElapsedRadius));
            else
                Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, Width, Height, 0, 0));
        }

        private void checkBox21_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.UpdateCashFind = checkBox21.Checked;
        }

        private void numericUpDown7_ValueChanged(object sender, EventArgs e)
        {
            SettingsExplorer.SizeFontFolder = (float)numericUpDown7.Value;
            // A new Font is made on each change, so the preview button31 shows the folder text
            // size in points.
            button31.Font = new Font("Microsoft Sans Serif", SettingsExplorer.SizeFontFolder, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        }

        private void numericUpDown8_ValueChanged(object sender, EventArgs e)
        {
            SettingsExplorer.SizeFontGroup = (float)numericUpDown8.Value;
            // Same as above, for the group preview button32 and SizeFontGroup.
            button32.Font = new Font("Microsoft Sans Serif", SettingsExplorer.SizeFontGroup, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        }
        #endregion

        #region Menu

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Copies only the value part of the selected listBox3 line, as returned by
            // GetParametr.
            if (listBox3.SelectedItem != null)
                Clipboard.SetText(GetParametr());
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The path opens in Windows Explorer only if it is an existing directory. File paths
            // are ignored here.
            if (listBox3.SelectedItem != null)
            {
                string path = GetParametr();
                if (Directory.Exists(path))
                    System.Diagnostics.Process.Start("explorer", path);
            }
        }

        /// <summary>
        /// Gets the value from a listBox3 line of the form "label: value". It drops the text before
        /// the first colon and joins the rest with colons again, so colons inside the value
        /// survive. Then it cuts the leading colon and the character after it. For example, "Path:
        /// C:\Temp" splits into "Path", " C", "\Temp", becomes ": C:\Temp", and Substring(2) gives
        /// "C:\Temp".
        /// </summary>
        private string GetParametr()
        {
            string[] param = listBox3.SelectedItem.ToString().Split(':');
            param[0] = "";
            string path = String.Join(":", param);

            return path.Substring(2, path.Length - 2);
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            if (listBox3.SelectedItem != null)
            {
                string path = GetParametr();
                // A file opens at its containing folder and a directory opens as it is. Any other
                // value leaves the tab unchanged.
                if (File.Exists(path))
                    textBox3.Text = Path.GetDirectoryName(path);
                else if (Directory.Exists(path))
                    textBox3.Text = path;
                else
                    return;

                tabControl1.SelectedTab = tabControl1.TabPages["Explorer"];
                DownButtonNavigation(button10.Text);
            }
        }
        #endregion

        #region MenuEvents
        /// <summary>
        /// One hover handler for many links: sender is cast, so the color change applies to
        /// whichever link the mouse is over.
        /// </summary>
        private void linkLabel5_MouseEnter(object sender, EventArgs e)
        {
            LinkLabel link = (LinkLabel)sender;
            link.LinkColor = Color.FromArgb(73, 100, 129);
        }

        private void linkLabel5_MouseLeave(object sender, EventArgs e)
        {
            LinkLabel link = (LinkLabel)sender;
            link.LinkColor = Color.Black;
        }
        #endregion

        #region ControlsEvent

        /// <summary>
        /// Shared click handler: the clicked link's text is taken as the name of the page to open.
        /// </summary>
        private void OpenMenu(object sender, LinkLabelLinkClickedEventArgs e)
        {

            LinkLabel link = (LinkLabel)sender;

            OpenMenuOnName(link.Text);
        }

        private void CloseMenu()
        {
            foreach (Control control in flowLayoutPanel2.Controls)
            {
                control.Visible = false;
            }
        }

        /// <summary>
        /// Toggles the settings submenu and clears the visited marks in both link panels. CloseMenu
        /// then hides every page, so no page stays open after the toggle.
        /// </summary>
        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            flowLayoutPanel5.Visible = !flowLayoutPanel5.Visible;
            foreach (LinkLabel control in flowLayoutPanel5.Controls)
            {
                control.LinkVisited = false;
            }

            foreach (Control control in flowLayoutPanel1.Controls)
            {
                try
                {
                    LinkLabel linkLabel = (LinkLabel)control;

                    linkLabel.LinkVisited = false;
                }
                catch { }
            }

            CloseMenu();
        }

        private void listBox1_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex == -1)
                return;

            // Only Ctrl alone counts, because ModifierKeys must equal Keys.Control exactly;
            // Ctrl+Shift falls to the else branch. A file item opens its folder in the built-in
            // explorer.
            if (ModifierKeys == Keys.Control)
            {

                if (File.Exists(listBox1.SelectedItem.ToString()))
                    textBox3.Text = Path.GetDirectoryName(listBox1.SelectedItem.ToString());
                else
                    textBox3.Text = listBox1.SelectedItem.ToString();

                tabControl1.SelectedTab = tabControl1.TabPages["Explorer"];
                DownButtonNavigation(button10.Text);
            }
            else
            {
                try
                {
                    // Adds ItemHeight once per item to get the height of all rows. A click below
                    // the last row clears the selection. For example, 5 rows of 16 px give 80, so
                    // a click at y=100 deselects.
                    Point poin = listBox1.PointToClient(Cursor.Position);
                    int SizeItem = 0;

                    foreach (var item in listBox1.Items)
                    {
                        SizeItem += listBox1.ItemHeight;
                    }

                    if (SizeItem < poin.Y)
                        listBox1.SelectedIndex = -1;
                }
                catch { }
            }
        }

        private void button10_Click(object sender, EventArgs e)
        {
            // Switches to the explorer tab. If textBox3 is empty or not an existing directory, it
            // falls back to the comboBox4 entry, but only when one is selected.
            tabControl1.SelectedTab = tabControl1.TabPages["Explorer"];
            DownButtonNavigation(button10.Text);

            if (comboBox4.SelectedIndex == -1)
                return;

            if (textBox3.Text == "")
            {
                textBox3.Text = comboBox4.SelectedItem.ToString();
                return;
            }

            if (!Directory.Exists(textBox3.Text))
            {
                textBox3.Text = comboBox4.SelectedItem.ToString();
            }
        }

        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The Navigated event that follows writes the browser's path back into textBox3.
            webBrowser1.Navigate(comboBox4.SelectedItem.ToString());
        }

        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Keeps the path box in step with navigation done inside the browser itself.
            textBox3.Text = webBrowser1.Url.LocalPath;
        }

        private void textBox3_TextChanged(object sender, EventArgs e)
        {
            // Counts the Disks entries that do not appear in the text. If that count equals
            // Disks.Count, the text contains no disk, and nothing happens.
            int checkError = 0;
            foreach (string discs in Disks)
            {
                if (!textBox3.Text.Contains(discs))
                    checkError++;
            }

            if (checkError == Disks.Count)
                return;

            // Navigates only to an existing directory that does not end in a backslash, unless the
            // text is exactly one of the Disks entries. A path typed with a trailing backslash
            // waits until more is typed.
            if (Directory.Exists(textBox3.Text))
                if (textBox3.Text.Last() != '\\' || Disks.Contains(textBox3.Text))
                    webBrowser1.Navigate(textBox3.Text);
        }

        /// <summary>
        /// Goes up one level: the parent of the textBox3 path. DirectoryInfo.FullName gives its
        /// full form. At a root, GetDirectoryName returns null, Exists is false and the text stays.
        /// Errors from a bad path are dropped by the empty catch.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            try
            {
                if (Directory.Exists(Path.GetDirectoryName(textBox3.Text)))
                {
                    DirectoryInfo info = new DirectoryInfo(Path.GetDirectoryName(textBox3.Text));
                    textBox3.Text = info.FullName;
                }
            }
            catch
            {

            }
        }

        private void listBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
                if (listBox1.SelectedItem != null)
                {
                    Clipboard.SetText(listBox1.SelectedItem.ToString());
                    // Remembers the index at the moment of copying. listBox1_SelectedIndexChanged
                    // restores it once if the selection changes, then clears the memory by setting
                    // it to -1. A new search clears it too, as the index belongs to the old results.
                    IndexListBox = listBox1.SelectedIndex;
                }
        }

        /// <summary>
        /// For a file, copies its containing folder. For anything else, copies the item text as it
        /// is.
        /// </summary>
        private void скопироватьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem != null)
            {
                if(File.Exists(listBox1.SelectedItem.ToString()))
                {
                    Clipboard.SetText(Path.GetDirectoryName(listBox1.SelectedItem.ToString()));
                    return;
                }

                Clipboard.SetText(listBox1.SelectedItem.ToString());
            }
        }

        private void открытьToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Setting SelectedIndex re-enters this handler while IndexListBox is still set. By then
        /// the indices match, so the nested call does nothing, and only after it is the memory
        /// cleared.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IndexListBox != -1)
                if (listBox1.SelectedIndex != IndexListBox)
                {
                    listBox1.SelectedIndex = IndexListBox;
                    IndexListBox = -1;
                }
        }

        private void button14_Click(object sender, EventArgs e)
        {
            // The cache file and BlackList are cleared only after Yes, and only if the file
            // exists. The relative path is resolved against the current working directory.
            DialogResult ok = MessageBox.Show("Вы уверены что хотите очистить кэш поиска?\nСледующий запрос поиска может длится в разы дольше!", "Поиск", MessageBoxButtons.YesNo);

            if (ok == DialogResult.Yes)
                if (File.Exists(@"Settings\CashFind.cfg"))
                {
                    File.Delete(@"Settings\CashFind.cfg");
                    BlackList.Clear();
                    // The size label is reset to RoundByte(0) instead of measuring the deleted
                    // file again.
                    label10.Text = "размер кэша: " + RoundByte(0);
                }
        }

        private void linkLabel8_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Help text listing the Ctrl-click and Ctrl+C shortcuts handled in listBox1_Click and
            // listBox1_KeyDown.
            MessageBox.Show("Горячие клавиши:\n" +
                "Если нажать на папку в меню \"Избранные папки\" с зажатым CTRL, то она откроется в внутреннем проводнике, так же можно и в меню поик.\n\n" +
                "CTRL + C - если выбрать найденный путь в меню поиск и нажать эту комбинацию то путь скопируется в буфер обмена.", "Справка");
        }

        private void открытьЗдесьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Does the same as a Ctrl-click on listBox1: a file opens at its folder in the
            // built-in explorer tab.
            if (listBox1.SelectedItem == null)
                return;

            if (File.Exists(listBox1.SelectedItem.ToString()))
                textBox3.Text = Path.GetDirectoryName(listBox1.SelectedItem.ToString());
            else
                textBox3.Text = listBox1.SelectedItem.ToString();

            tabControl1.SelectedTab = tabControl1.TabPages["Explorer"];
            DownButtonNavigation(button10.Text);
        }

        private void button22_Click(object sender, EventArgs e)
        {
            // Opens the textBox3 path in Windows Explorer: a file at its folder, a directory as it
            // is. A path that does not exist does nothing.
            if (File.Exists(textBox3.Text))
            {
                System.Diagnostics.Process.Start("explorer", Path.GetDirectoryName(textBox3.Text));
                return;
            }

            if (Directory.Exists(textBox3.Text))
                System.Diagnostics.Process.Start("explorer", textBox3.Text);
        }

        private void linkLabel13_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // ViewChanges records whether label11 is shown, so each grow by label11.Height is
            // later matched by one shrink of the same size.
            if (ViewChanges == false)
            {
                ViewChanges = true;
                groupBox6.Height += label11.Height;
            }
            else
            {
                ViewChanges = false;
                groupBox6.Height -= label11.Height;
            }

            label11.Visible = ViewChanges;
        }

        private void блокнотToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the item in Notepad only when it is an existing file. Directories are skipped.
            if (listBox1.SelectedItem != null)
                if (File.Exists(listBox1.SelectedItem.ToString()))
                    System.Diagnostics.Process.Start("notepad.exe", listBox1.SelectedItem.ToString());
        }

        private void проводникToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem != null)
            {
                // A file opens at its folder. Any other item is passed to explorer with no check
                // that it exists.
                if (File.Exists(listBox1.SelectedItem.ToString()))
                    System.Diagnostics.Process.Start("explorer", Path.GetDirectoryName(listBox1.SelectedItem.ToString()));
                else
                    System.Diagnostics.Process.Start("explorer", listBox1.SelectedItem.ToString());
            }
        }
        #endregion

        #region Settings

        private void ProfilesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Switches the active profile by name; a name with no match leaves the current profile
            // in place.
            Profile chek = SettingsExplorer.Profiles.FirstOrDefault(i => i.Name == ProfilesComboBox.SelectedItem.ToString());

            if (chek == null)
                return;

            SettingsExplorer.Profile = chek;

            // GetFavoriteFolder runs on a thread-pool task, so this handler returns without
            // waiting for the favorites to load.
            Task.Run(() =>
            {
                GetFavoriteFolder();
            });
        }
        #endregion

        private void настройкаРазмераToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles the submenu and opens the "Sizes of groups and folders" page. The handler
            // below does the same for the second menu item.
            flowLayoutPanel5.Visible = !flowLayoutPanel5.Visible;
            OpenMenuSettings();
            OpenMenuOnName("Размеры групп и папок");
        }

        private void настройкаРазмераToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            flowLayoutPanel5.Visible = !flowLayoutPanel5.Visible;
            OpenMenuSettings();
            OpenMenuOnName("Размеры групп и папок");
        }

        private void закрепитьПоверхВсехОконToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The window's TopMost follows the menu item's Checked state at the time of the click.
            TopMost = закрепитьПоверхВсехОконToolStripMenuItem.Checked;
        }
    }
}
