/*
 * Tests the desktop widget that mirrors favourites marked with WidgetView. Each test starts the
 * application with the widget enabled and seeds the profiles through a callback that gets the
 * current directory. Rows are read from the widget's RowsPanel, and their texts are joined with
 * commas, so the expected output is a short string such as "Marked,Renamed". The tests cover
 * marking and renaming a favourite, applying row font and height, opening folders and links from
 * rows, expanding and collapsing a group, and passing the profile choice from the widget to the
 * main window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CustomExplorer.Tests
{
    public class WidgetTests
    {
        /// <summary>
        /// The setup action turns the widget on and sets TimeDeltaWidget to 200 before the given
        /// profile seeding runs.
        /// </summary>
        static App Start(Action<string> profiles) => new App(() =>
        {
            SettingsExplorer.UseWidget = true;
            SettingsExplorer.TimeDeltaWidget = 200;
            profiles(Directory.GetCurrentDirectory());
        });

        static Control[] Rows(App app) => app.Get<Widget>("Widget").Controls["RowsPanel"].Controls.Cast<Control>().ToArray();

        /// <summary>
        /// A group with folder F and link L gives "G,F,L": the group row comes first, then its
        /// children.
        /// </summary>
        static string Texts(App app) => string.Join(",", Rows(app).Select(r => r.Text));

        static void TwoProfiles(string dir)
        {
            // Profile A has one marked folder and one unmarked one, so only "Marked" shows at
            // first; profile B has a single marked folder, "Other".
            SettingsExplorer.Profiles = new List<Profile>
            {
                new Profile { Name = "A", FavoriteFolders = { new FavoriteFolder { Name = "Marked", Path = dir, WidgetView = true }, new FavoriteFolder { Name = "Plain", Path = Path.GetTempPath() } } },
                new Profile { Name = "B", FavoriteFolders = { new FavoriteFolder { Name = "Other", Path = dir, WidgetView = true } } }
            };
        }

        [Fact]
        public void WidgetShowsMarkedItemsAndFollowsRenameAndSettings()
        {
            using (App app = Start(TwoProfiles))
            {
                Assert.True(App.WaitFor(() => Texts(app) == "Marked") && app.Get<Widget>("Widget").Visible);
                // The tree view edit below selects the unmarked "Plain" node, renames it and ticks
                // the widget flag, so after saving it must show up in the widget under its new
                // name.
                app.Call("linkLabel10_LinkClicked", null, null);
                TreeView tree = app.Get<TreeView>("treeView1");
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Plain");
                app.Get<TextBox>("textBox4").Text = "Renamed";
                app.Get<CheckBox>("checkBox25").Checked = true;
                app.Click("button15");
                Assert.True(App.WaitFor(() => Texts(app) == "Marked,Renamed"));
                app.Call("OpenMenu", app.Get<LinkLabel>("linkLabel15"), null);
                // Opening the linkLabel15 page must leave the widget with UpdateFavorite cleared
                // before the size settings are changed.
                Assert.True(App.WaitFor(() => !app.Get<Widget>("Widget").UpdateFavorite));
                app.Get<NumericUpDown>("numericUpDown10").Value = 14;
                app.Get<NumericUpDown>("numericUpDown11").Value = 40;
                app.Click("button39");
                // Every row, including the renamed one, must take height 40 and font size 14 after
                // button39 applies the two values.
                Assert.True(App.WaitFor(() => Rows(app).All(r => r.Height == 40 && r.Font.Size == 14)));
            }
        }

        [Fact]
        public void WidgetRowsOpenFolderAndLinkAndGroupRowTogglesItsChildren()
        {
            string marker = null;
            using (App app = Start(dir =>
            {
                // marker is set inside the callback, so the closure only has a path once the
                // application has run the setup.
                marker = Path.Combine(dir, "marker");
                string script = Path.Combine(dir, "run.sh");
                File.WriteAllText(script, "#!/bin/sh\ntouch '" + marker + "'\n");
                // The script must be executable, because clicking the link row runs it and the
                // marker file is the only proof that it ran.
                Process.Start("chmod", "+x " + script).WaitForExit();
                SettingsExplorer.Profiles[0].FavoriteGroups.Add(new GroupFavoriteFolder
                {
                    Name = "G", WidgetView = true,
                    Paths = { new FavoriteFolder { Name = "F", Path = dir, GroupName = "G", WidgetView = true } },
                    FavoriteLink = { new FavoriteLink { Name = "L", Path = script, GroupName = "G", WidgetView = true } }
                });
            }))
            {
                Assert.True(App.WaitFor(() => Texts(app) == "G,F,L"));
                Button group = (Button)Rows(app)[0], folder = (Button)Rows(app)[1], link = (Button)Rows(app)[2];
                // Group children start hidden, and each click on the group row toggles them.
                Assert.False(folder.Visible || link.Visible);
                group.PerformClick();
                Assert.True(folder.Visible && link.Visible);
                folder.PerformClick();
                // A folder row opens its path; the harness records each open as an "explorer: "
                // entry.
                Assert.True(App.WaitFor(() => app.Opened().Contains("explorer: " + app.Dir)));
                link.PerformClick();
                Assert.True(App.WaitFor(() => File.Exists(marker)));
                group.PerformClick();
                Assert.False(folder.Visible || link.Visible);
            }
        }

        [Fact]
        public void ProfileChosenInWidgetBecomesTheMainWindowsProfile()
        {
            using (App app = Start(TwoProfiles))
            {
                ComboBox combo = (ComboBox)app.Get<Widget>("Widget").Controls["ProfilesComboBox"];
                Assert.True(App.WaitFor(() => Texts(app) == "Marked" && combo.Items.Count == 2));
                // Choosing B in the widget's combo box must switch the main window's profile combo
                // and its favourite folder panel, and the widget must then list B's folders.
                combo.SelectedItem = "B";
                ComboBox main = app.Get<ComboBox>("ProfilesComboBox");
                FlowLayoutPanel panel = app.Get<FlowLayoutPanel>("FavoriteFolderPanel");
                Assert.True(App.WaitFor(() => "B".Equals(main.SelectedItem) && Texts(app) == "Other"
                    && string.Join(",", panel.Controls.Cast<Control>().Select(c => c.Text)) == "Other"));
            }
        }
    }
}
