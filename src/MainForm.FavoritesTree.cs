/*
 * Builds and drives a favorites tree on the main form. SetAllFavoriteFolders fills treeView1 from
 * the profile's favorite groups, folders and links. Selecting a node shows its name and details in
 * textBox4, checkBox25 and listBox3. Four button handlers move the selected entry of listBox2 or
 * listBox4 one place up or down and swap the same two positions in FavoriteGroups or
 * FavoriteFolders. The swaps rely on each list box holding one item per collection entry, index
 * for index, so the list and the profile keep the same order.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace CustomExplorer
{
    public partial class MainForm : Form
    {
        #region Controller

        /// <summary>
        /// The Tag's ID picks the kind of entry: 1 is a group, 0 a folder and 2 a link. For any
        /// other ID the text box and check box keep their old values, but the panel is still shown
        /// with an empty listBox3.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Cleared first so details from the previous selection never pile up, including when
            // the method returns early.
            listBox3.Items.Clear();
            // Placeholder nodes for empty groups are named "Null" and carry a null Tag, so they
            // must be caught here, by the Tag, before Tag is read.
            if (treeView1.SelectedNode.Tag == null)
            {
                flowLayoutPanel4.Visible = false;
                return;
            }

            // ID is resolved at run time, so the branch is chosen before the Tag is cast to a
            // concrete type.
            dynamic selected = treeView1.SelectedNode.Tag;
            Console.WriteLine(selected.ID);
            if (selected.ID == 1)
            {
                // For a group, the node Name equals the group name as set by
                // SetAllFavoriteFolders. The count covers only the entries in Paths.
                GroupFavoriteFolder favoriteGroup = (GroupFavoriteFolder)treeView1.SelectedNode.Tag;
                textBox4.Text = favoriteGroup.Name;
                checkBox25.Checked = favoriteGroup.WidgetView;
                listBox3.Items.Add($"Имя: {treeView1.SelectedNode.Name}");
                listBox3.Items.Add($"Количество папок: {favoriteGroup.Paths.Count()}");
            }
            else if (selected.ID == 0)
            {
                FavoriteFolder favoriteFolder = (FavoriteFolder)treeView1.SelectedNode.Tag;
                checkBox25.Checked = favoriteFolder.WidgetView;
                // For folder and link nodes, Text holds the display name and Name holds the path,
                // so Name is listed as the path.
                textBox4.Text = treeView1.SelectedNode.Text;
                listBox3.Items.Add($"Имя: {treeView1.SelectedNode.Text}");
                listBox3.Items.Add($"Путь: {treeView1.SelectedNode.Name}");
            }
            else if (selected.ID == 2)
            {
                FavoriteLink favoriteLink = (FavoriteLink)treeView1.SelectedNode.Tag;
                checkBox25.Checked = favoriteLink.WidgetView;
                textBox4.Text = treeView1.SelectedNode.Text;
                listBox3.Items.Add($"Имя: {treeView1.SelectedNode.Text}");
                listBox3.Items.Add($"Путь: {treeView1.SelectedNode.Name}");
            }
            flowLayoutPanel4.Visible = true;
        }

        /// <summary>
        /// Moves the selected group up one place. Index 0 cannot go higher, and -1 means nothing is
        /// selected. For example, SelectedIndex 2 swaps entries 1 and 2 in both the profile and
        /// listBox2.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            if (listBox2.SelectedIndex == 0 || listBox2.SelectedIndex == -1) return;

            var temp = SettingsExplorer.Profile.FavoriteGroups[listBox2.SelectedIndex - 1];
            SettingsExplorer.Profile.FavoriteGroups[listBox2.SelectedIndex - 1] = SettingsExplorer.Profile.FavoriteGroups[listBox2.SelectedIndex];
            SettingsExplorer.Profile.FavoriteGroups[listBox2.SelectedIndex] = temp;

            var temp1 = listBox2.Items[listBox2.SelectedIndex - 1];
            listBox2.Items[listBox2.SelectedIndex - 1] = listBox2.Items[listBox2.SelectedIndex];
            listBox2.Items[listBox2.SelectedIndex] = temp1;
            // Moves the selection with the item so repeated clicks keep moving the same group.
            listBox2.SelectedIndex--;
        }

        /// <summary>
        /// Moves the selected group down one place. The last index cannot go lower. For example,
        /// SelectedIndex 1 of 4 swaps entries 1 and 2, and the selection becomes 2.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (listBox2.SelectedIndex == listBox2.Items.Count - 1 || listBox2.SelectedIndex == -1) return;

            var temp = SettingsExplorer.Profile.FavoriteGroups[listBox2.SelectedIndex + 1];
            SettingsExplorer.Profile.FavoriteGroups[listBox2.SelectedIndex + 1] = SettingsExplorer.Profile.FavoriteGroups[listBox2.SelectedIndex];
            SettingsExplorer.Profile.FavoriteGroups[listBox2.SelectedIndex] = temp;

            var temp1 = listBox2.Items[listBox2.SelectedIndex + 1];
            listBox2.Items[listBox2.SelectedIndex + 1] = listBox2.Items[listBox2.SelectedIndex];
            listBox2.Items[listBox2.SelectedIndex] = temp1;
            listBox2.SelectedIndex++;
        }

        /// <summary>
        /// Same upward move as button9, applied to listBox4 and FavoriteFolders.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
            if (listBox4.SelectedIndex == 0 || listBox4.SelectedIndex == -1) return;

            var temp = SettingsExplorer.Profile.FavoriteFolders[listBox4.SelectedIndex - 1];
            SettingsExplorer.Profile.FavoriteFolders[listBox4.SelectedIndex - 1] = SettingsExplorer.Profile.FavoriteFolders[listBox4.SelectedIndex];
            SettingsExplorer.Profile.FavoriteFolders[listBox4.SelectedIndex] = temp;

            var temp1 = listBox4.Items[listBox4.SelectedIndex - 1];
            listBox4.Items[listBox4.SelectedIndex - 1] = listBox4.Items[listBox4.SelectedIndex];
            listBox4.Items[listBox4.SelectedIndex] = temp1;
            listBox4.SelectedIndex--;
        }

        /// <summary>
        /// Same downward move as button8, applied to listBox4 and FavoriteFolders.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            if (listBox4.SelectedIndex == listBox4.Items.Count - 1 || listBox4.SelectedIndex == -1) return;

            var temp = SettingsExplorer.Profile.FavoriteFolders[listBox4.SelectedIndex + 1];
            SettingsExplorer.Profile.FavoriteFolders[listBox4.SelectedIndex + 1] = SettingsExplorer.Profile.FavoriteFolders[listBox4.SelectedIndex];
            SettingsExplorer.Profile.FavoriteFolders[listBox4.SelectedIndex] = temp;

            var temp1 = listBox4.Items[listBox4.SelectedIndex + 1];
            listBox4.Items[listBox4.SelectedIndex + 1] = listBox4.Items[listBox4.SelectedIndex];
            listBox4.Items[listBox4.SelectedIndex] = temp1;
            listBox4.SelectedIndex++;
        }
        #endregion Controller

        #region Function
        /// <summary>
        /// Rebuilds the tree from scratch. Groups come first as root nodes with their children,
        /// then the folders and links that sit outside groups, also at root level, each in
        /// collection order.
        /// </summary>
        void SetAllFavoriteFolders()
        {
            treeView1.Nodes.Clear();

            foreach (var item in SettingsExplorer.Profile.FavoriteGroups)
            {
                TreeNode t = new TreeNode();
                t.Name = item.Name;
                t.Text = item.Name;
                // The group object itself is stored as the Tag, so treeView1_AfterSelect can cast
                // it back and read its fields.
                t.Tag = item;
                treeView1.Nodes.Add(t);

                GetGroup(item, t);

            }

            foreach (var item in SettingsExplorer.Profile.FavoriteFolders)
            {
                TreeNode t = new TreeNode();
                t.Name = item.Path;
                t.Text = item.Name;
                t.Tag = item;
                treeView1.Nodes.Add(t);

            }

            foreach (var item in SettingsExplorer.Profile.FavoriteLink)
            {
                TreeNode t = new TreeNode();
                t.Name = item.Path;
                t.Text = item.Name;
                t.Tag = item;
                treeView1.Nodes.Add(t);

            }

            // Adds one level of children under a group node: its folders first, then its links.
            void GetGroup(GroupFavoriteFolder group, TreeNode parent)
            {
                // The sum is zero only when the group has neither folders nor links. In that case
                // a single placeholder node stands in so the group still shows as expandable.
                if (group.Paths.Count + group.FavoriteLink.Count == 0)
                {
                    TreeNode t1 = new TreeNode();
                    t1.Name = "Null";
                    t1.Text = "Пусто";
                    t1.Tag = null;
                    parent.Nodes.Add(t1);
                    return;
                }

                foreach (var item1 in group.Paths)
                {
                    TreeNode t1 = new TreeNode();
                    t1.Name = item1.Path;
                    t1.Text = item1.Name;
                    t1.Tag = item1;
                    parent.Nodes.Add(t1);

                }

                foreach (var item1 in group.FavoriteLink)
                {
                    TreeNode t1 = new TreeNode();
                    t1.Name = item1.Path;
                    t1.Text = item1.Name;
                    t1.Tag = item1;
                    parent.Nodes.Add(t1);

                }

            }

        }

        #endregion Function

    }
}
