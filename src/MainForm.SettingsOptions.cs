/*
 * Backs the settings and favourites editor on the main form. Delete, rename and widget-flag edits
 * act on the object in the selected tree node's Tag, whose ID marks it as a group (1), a folder
 * (0) or a link (2), and they update both SettingsExplorer.Profile and the tree. Size options
 * write into SettingsExplorer and rebuild the favourites view through GetFavoriteFolder. The other
 * checkbox and combo handlers store their values straight into SettingsExplorer, and the checkBox1
 * and comboBox3 handlers set each other to keep the search limit consistent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows.Forms.DataVisualization.Charting;

using System.Drawing.Drawing2D;

namespace CustomExplorer
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Removes the selected favourite from the profile and from the tree. A folder or link
        /// whose GroupName is null lives in the profile's own list and at the tree root. Otherwise
        /// it is found in its group by name and removed from the parent node. AskForDeleteGroup
        /// controls the confirmation prompt for groups and top-level items, and AskForDeleteFolder
        /// controls it for items inside a group.
        /// </summary>
        private void DeleteBranch()
        {
            if (treeView1.SelectedNode == null || treeView1.SelectedNode.Tag == null) return;
            // The Tag is read as dynamic because three unrelated types share an ID member. ID is
            // bound at run time, so a Tag without it throws instead of being skipped.
            dynamic selected = treeView1.SelectedNode.Tag;
            if (selected.ID==1)
            {
                // The two ifs are nested without braces, so the prompt appears only when the
                // option is set. Answering anything but Yes returns before anything is removed.
                if(SettingsExplorer.AskForDeleteGroup)
                if (MessageBox.Show("Вы уверены что хотите удалить " + (treeView1.SelectedNode.Tag as GroupFavoriteFolder).Name + "?", "Удаление", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
                GroupFavoriteFolder group = (GroupFavoriteFolder)treeView1.SelectedNode.Tag;
                SettingsExplorer.Profile.FavoriteGroups.Remove(group);
                this.Group = false;
                treeView1.Nodes.Remove(treeView1.SelectedNode);
            }
            else if (selected.ID == 0)
            {
                FavoriteFolder folder = (FavoriteFolder)treeView1.SelectedNode.Tag;
                if (folder.GroupName == null)
                {
                    if (SettingsExplorer.AskForDeleteGroup)
                        if (MessageBox.Show("Вы уверены что хотите удалить " + folder.Name + "?", "Удаление", MessageBoxButtons.YesNo) != DialogResult.Yes)
                            return;
                    SettingsExplorer.Profile.FavoriteFolders.Remove(folder);
                    treeView1.Nodes.Remove(treeView1.SelectedNode);
                }
                else
                {
                    if (SettingsExplorer.AskForDeleteFolder)
                        if (MessageBox.Show("Вы уверены что хотите удалить " + folder.Name + "?", "Удаление", MessageBoxButtons.YesNo) != DialogResult.Yes)
                            return;
                    GroupFavoriteFolder group = SettingsExplorer.Profile.FavoriteGroups.FirstOrDefault(i => i.Name == folder.GroupName);
                    // If no group carries that name, the method returns here. Nothing is removed,
                    // and the panel and status are left untouched.
                    if (group == null) return;
                    group.Paths.Remove(folder);
                    // A grouped item's node sits under its group node rather than at the root, so
                    // it has to be removed through Parent.Nodes.
                    treeView1.SelectedNode.Parent.Nodes.Remove(treeView1.SelectedNode);
                }
            }
            else if (selected.ID == 2)
            {
                FavoriteLink link = (FavoriteLink)treeView1.SelectedNode.Tag;
                if (link.GroupName == null)
                {
                    if (SettingsExplorer.AskForDeleteGroup)
                        if (MessageBox.Show("Вы уверены что хотите удалить " + link.Name + "?", "Удаление", MessageBoxButtons.YesNo) != DialogResult.Yes)
                            return;
                    SettingsExplorer.Profile.FavoriteLink.Remove(link);
                    treeView1.Nodes.Remove(treeView1.SelectedNode);
                }
                else
                {
                    if (SettingsExplorer.AskForDeleteFolder)
                        if (MessageBox.Show("Вы уверены что хотите удалить " + link.Name + "?", "Удаление", MessageBoxButtons.YesNo) != DialogResult.Yes)
                            return;
                    GroupFavoriteFolder group = SettingsExplorer.Profile.FavoriteGroups.FirstOrDefault(i => i.Name == link.GroupName);
                    if (group == null) return;
                    group.FavoriteLink.Remove(link);
                    treeView1.SelectedNode.Parent.Nodes.Remove(treeView1.SelectedNode);
                }
            }
            // Reached after any branch, including an ID that matches none of them. The edit panel
            // is hidden, the status is cleared and the favourites view is rebuilt from the
            // profile.
            flowLayoutPanel4.Visible = false;
            Status.Text = "";
            GetFavoriteFolder();
        }
        private void button11_Click(object sender, EventArgs e)
        {
            DeleteBranch();
        }

        /// <summary>
        /// The Delete key is handled on release, so holding it down deletes only once.
        /// </summary>
        private void treeView1_KeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Delete)
            {
                DeleteBranch();
            }
        }

        /// <summary>
        /// Each of the four size handlers stores one dimension and rebuilds the view at once. They
        /// also run when the value is set from code.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            SettingsExplorer.WidthFolder = (int)numericUpDown1.Value;
            Group = false;
            Status.Text = "";
            GetFavoriteFolder();
        }

        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            SettingsExplorer.HeightFolder = (int)numericUpDown2.Value;
            Group = false;
            Status.Text = "";
            GetFavoriteFolder();
        }


        private void numericUpDown3_ValueChanged(object sender, EventArgs e)
        {
            SettingsExplorer.WidthGroup = (int)numericUpDown3.Value;
            Group = false;
            Status.Text = "";
            GetFavoriteFolder();
        }

        private void numericUpDown4_ValueChanged(object sender, EventArgs e)
        {
            SettingsExplorer.HeightGroup = (int)numericUpDown4.Value;
            Group = false;
            Status.Text = "";
            GetFavoriteFolder();
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            // Typing a path by hand clears the combo selection so it no longer looks chosen; the
            // box emptied by a drive pick leaves that pick.
            if (textBox2.Text != "")
                comboBox2.SelectedIndex = -1;
        }

        /// <summary>
        /// A MaxFind of -1 means the search has no limit. The warning appears only when switching
        /// from a limit. Clearing comboBox3 to index -1 fires its handler, which returns early.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                if (SettingsExplorer.MaxFind != -1)
                    MessageBox.Show("При отключении данной функции программа может зависать на долгое время!", "Поиск");
                SettingsExplorer.MaxFind = -1;
                comboBox3.SelectedIndex = -1;
            }
            else
            {
                // Unchecking restores 1000 only if the search was unlimited. Selecting "1000" then
                // runs comboBox3's handler, which sets MaxFind again and unchecks checkBox1; that
                // box is already unchecked, so no further change follows.
                if (SettingsExplorer.MaxFind == -1)
                {
                    SettingsExplorer.MaxFind = 1000;
                    comboBox3.SelectedItem = "1000";
                }
            }

        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox3.SelectedIndex == -1) return;
            // Every combo item must be integer text, or int.Parse throws. Picking a limit unchecks
            // checkBox1, whose else branch then does nothing because MaxFind is no longer -1.
            SettingsExplorer.MaxFind = int.Parse(comboBox3.SelectedItem.ToString());
            checkBox1.Checked = false;
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.ViewImageFolder = checkBox2.Checked;
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.ViewImageGroup = checkBox3.Checked;
        }

        /// <summary>
        /// Saves the name and widget flag typed into the edit panel for the selected node. An empty
        /// name is ignored. Only group names are checked for duplicates; folders and links are
        /// renamed freely. The tree text is updated in place, without a rebuild.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null || treeView1.SelectedNode.Tag == null || textBox4.Text=="") return;
            dynamic selected = treeView1.SelectedNode.Tag;
            if (selected.ID==1)
            {
                GroupFavoriteFolder group = (GroupFavoriteFolder)treeView1.SelectedNode.Tag;
                // The check leaves out the selected group, so it can be saved under its own name
                // with only the widget flag changed.
                if (SettingsExplorer.Profile.FavoriteGroups.FirstOrDefault(i => i != group && i.Name == textBox4.Text) != null)
                {
                    MessageBox.Show("Такое имя уже присвоено!", "Группы и папки");
                    return;
                }
                group.Name = textBox4.Text;
                group.WidgetView = checkBox25.Checked;
                treeView1.SelectedNode.Text = textBox4.Text;
                // The folders and links record their group only by name, so each one is updated
                // here. Without this, deleting them later would fail to find their group.
                foreach (FavoriteFolder i in group.Paths)
                {
                    i.GroupName = group.Name;
                }
                foreach (FavoriteLink i in group.FavoriteLink)
                {
                    i.GroupName = group.Name;
                }
            }
            else if(selected.ID == 0)
            {
                FavoriteFolder folder = (FavoriteFolder)treeView1.SelectedNode.Tag;
                folder.Name = textBox4.Text;
                folder.WidgetView = checkBox25.Checked;
                treeView1.SelectedNode.Text = textBox4.Text;
            }
            else if (selected.ID == 2)
            {
                FavoriteLink link = (FavoriteLink)treeView1.SelectedNode.Tag;
                link.Name = textBox4.Text;
                link.WidgetView = checkBox25.Checked;
                treeView1.SelectedNode.Text = textBox4.Text;
            }
            // Raised after every kind of edit here, so that Widget reloads favourites.
            Widget.UpdateFavorite = true;
            flowLayoutPanel4.Visible = false;
        }

        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.DrawGroupFirst = checkBox5.Checked;
        }

        /// <summary>
        /// These exclusion checkboxes, like the image and group-order ones, only store their state
        /// in SettingsExplorer. Nothing is refreshed here, so the values apply the next time the
        /// code reads them.
        /// </summary>
        private void checkBox6_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.ExcludeFolderWindows = checkBox6.Checked;
        }

        /// <summary>
        /// These four buttons fill textBox3 with standard user folders.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            textBox3.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        }

        private void button19_Click(object sender, EventArgs e)
        {
            textBox3.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        private void button20_Click(object sender, EventArgs e)
        {
            textBox3.Text = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
        }
        private void button21_Click(object sender, EventArgs e)
        {
            // Environment.SpecialFolder has no Downloads entry, so the path is built as the user
            // profile plus "Downloads".
            textBox3.Text = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
        }
        private void checkBox7_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.ExcludeFolderProgramFiles = checkBox7.Checked;
        }

        private void checkBox8_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.ExcludeFolderProgramFilesx86 = checkBox8.Checked;
        }

        private void checkBox9_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.ExcludeFolderTemp = checkBox9.Checked;
        }
    }
}
