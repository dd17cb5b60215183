/*
 * Tests the main window's tray menu, explorer tab, appearance settings and rounded corners by
 * setting controls and calling handlers by name through the test harness. Tray menu items are
 * found by position in the order Profiles, Refresh, Hide/Show, Exit, as the first test asserts.
 * That test runs as one sequence: it opens favourites, refreshes, hides and shows the window (also
 * through a global key press), then exits and reads the saved settings file. Window state is read
 * from Mono's private field, and temporary folders hold a sub folder with one file so that both
 * folder and file paths can be opened.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace CustomExplorer.Tests
{
    public class WindowTests
    {
        static string TempDir()
        {
            // A GUID in the name keeps folders from parallel or earlier runs apart.
            string dir = Path.Combine(Path.GetTempPath(), "ce-dir-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "sub", "a.txt"), "a");
            return dir;
        }

        // Without a window manager Mono's WindowState getter reads Normal; this is what the form set.
        static object State(Form form) => typeof(Form).GetField("window_state", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        [Fact]
        public void TrayMenuOpensFavouritesRedrawsTogglesTheWindowAndExits()
        {
            string dir = TempDir(), file = Path.Combine(dir, "sub", "a.txt");
            using (App app = new App(() =>
            {
                Profile main = new Profile { Name = "Основной" };
                main.FavoriteFolders.Add(new FavoriteFolder { Name = "dir", Path = dir });
                GroupFavoriteFolder group = new GroupFavoriteFolder { Name = "grp" };
                group.Paths.Add(new FavoriteFolder { Name = "file", Path = file });
                main.FavoriteGroups.Add(group);
                main.FavoriteGroups.Add(new GroupFavoriteFolder { Name = "empty" });
                SettingsExplorer.Profiles = new List<Profile> { main, new Profile { Name = "Второй" } };
            }))
            {
                NotifyIcon icon = app.Get<NotifyIcon>("notifyIcon");
                // Waits until the menu is built: two profiles, and the first profile's submenu has
                // two entries, because the empty group "empty" gets no menu item.
                Assert.True(App.WaitFor(() => icon.ContextMenu?.MenuItems[0].MenuItems.Count == 2 && icon.ContextMenu.MenuItems[0].MenuItems[0].MenuItems.Count == 2));
                Menu.MenuItemCollection items = icon.ContextMenu.MenuItems;
                Assert.Equal(new[] { "Профили", "Обновить", "Скрыть", "Выход" }, items.Cast<MenuItem>().Select(i => i.Text));
                Assert.Equal(new[] { "Основной", "Второй" }, items[0].MenuItems.Cast<MenuItem>().Select(i => i.Text));
                MenuItem main = items[0].MenuItems[0];
                // Groups are listed before single folders in a profile's submenu.
                Assert.Equal(new[] { "grp", "dir" }, main.MenuItems.Cast<MenuItem>().Select(i => i.Text));
                main.MenuItems[1].PerformClick();
                Assert.True(App.WaitFor(() => app.Opened().Length == 1));
                main.MenuItems[0].MenuItems[0].PerformClick();
                Assert.True(App.WaitFor(() => app.Opened().Length == 2));
                // Opening the file entry opens its containing folder, so the second entry is
                // dir/sub and not the file itself.
                Assert.Equal(new[] { "explorer: " + dir, "explorer: " + Path.Combine(dir, "sub") }, app.Opened());

                // The profile is changed directly, so only the Refresh item makes the new folder
                // appear in FavoriteFolderPanel.
                SettingsExplorer.Profile.FavoriteFolders.Add(new FavoriteFolder { Name = "new", Path = dir });
                items[1].PerformClick();
                Assert.True(App.WaitFor(() => app.Get<FlowLayoutPanel>("FavoriteFolderPanel").Controls.Cast<Control>().Any(c => c.Text == "new")));

                // The settings file of an earlier exit is not loaded again when the window is re-created.
                app.Call("SaveSettigns");
                SettingsExplorer.Profile.FavoriteGroups.Add(new GroupFavoriteFolder { Name = "B" });
                // The third item hides the window: it goes to Minimized, leaves the taskbar,
                // clears OpenWindow, and the item's text switches to the show label.
                items[2].PerformClick();
                Assert.Equal(FormWindowState.Minimized, State(app.Form));
                Assert.False(app.Form.ShowInTaskbar || app.Get<bool>("OpenWindow"));
                Assert.Equal("Показать", items[2].Text);
                // Pumping messages between hide and show lets the queued window changes finish
                // before the double-click handler and the checks run.
                App.Pump(300);
                app.Call("NotifyIcon_DoubleClick", null, EventArgs.Empty);
                App.Pump(300);
                Assert.Equal(FormWindowState.Normal, State(app.Form));
                Assert.True(app.Form.ShowInTaskbar && app.Get<bool>("OpenWindow"));
                Assert.Equal("Скрыть", items[2].Text);
                // Group B was added after the save, so it only survives if showing the window
                // again keeps the settings in memory.
                Assert.Contains(SettingsExplorer.Profile.FavoriteGroups, g => g.Name == "B");
                // Activating a shown window keeps it maximized.
                app.Form.WindowState = FormWindowState.Maximized;
                app.Call("MainForm_Activated", null, EventArgs.Empty);
                Assert.Equal(FormWindowState.Maximized, State(app.Form));

                // Holding Ctrl+Shift through xdotool must hide the window as the tray item does.
                Process.Start("xdotool", "keydown ctrl+shift").WaitForExit();
                try
                {
                    Assert.True(App.WaitFor(() => !app.Get<bool>("OpenWindow") && items[2].Text == "Показать"));
                }
                finally
                {
                    // The keys are released in finally so a failed wait does not leave modifiers
                    // held for later tests.
                    Process.Start("xdotool", "keyup ctrl+shift").WaitForExit();
                }

                app.KeepIcon();
                // Exit removes the tray icon and saves the settings, so the file must hold both
                // the second profile and group B.
                items[3].PerformClick();
                Assert.Null(app.Get<NotifyIcon>("notifyIcon"));
                Assert.Contains("<Name>Второй</Name>", File.ReadAllText(@"Settings\Settings.xml"));
                Assert.Contains("<Name>B</Name>", File.ReadAllText(@"Settings\Settings.xml"));
            }
        }

        [Fact]
        public void ExplorerTabListsDisksGoesUpAndOpensFolders()
        {
            string dir = TempDir(), sub = Path.Combine(dir, "sub");
            using (App app = new App())
            {
                // Only drives that are ready are expected in both combo boxes; the search combo
                // adds an all-disks entry in front.
                string[] ready = DriveInfo.GetDrives().Where(d => d.IsReady).Select(d => d.Name).ToArray();
                ComboBox disks = app.Get<ComboBox>("comboBox4");
                Assert.Equal(ready, disks.Items.Cast<string>());
                Assert.Equal(new[] { "Все диски" }.Concat(ready), app.Get<ComboBox>("comboBox2").Items.Cast<string>());

                TextBox path = app.Get<TextBox>("textBox3");
                disks.SelectedIndex = 0;
                path.Text = Path.Combine(dir, "missing");
                // With a path that does not exist, button10 puts the selected drive, the first
                // ready one, into the path box.
                app.Click("button10");
                Assert.Equal(ready[0], path.Text);
                path.Text = sub;
                // button12 goes up one level: dir/sub becomes dir, and "/" stays "/" because it
                // has no parent.
                app.Click("button12");
                Assert.Equal(dir, path.Text);
                path.Text = "/";
                app.Click("button12");
                Assert.Equal("/", path.Text);

                foreach (var (button, folder) in new[] { ("button18", Environment.SpecialFolder.Desktop), ("button19", Environment.SpecialFolder.Personal), ("button20", Environment.SpecialFolder.MyPictures) })
                {
                    app.Click(button);
                    Assert.Equal(Environment.GetFolderPath(folder), path.Text);
                }
                // The downloads button builds UserProfile/Downloads, since there is no
                // SpecialFolder value for it.
                app.Click("button21");
                Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads"), path.Text);

                path.Text = sub;
                app.Click("button22");
                Assert.True(App.WaitFor(() => app.Opened().Length == 1));
                path.Text = Path.Combine(sub, "a.txt");
                // button22 opens a folder path as it is and a file path through its folder, so
                // both opens record dir/sub.
                app.Click("button22");
                Assert.True(App.WaitFor(() => app.Opened().Length == 2));
                Assert.Equal(new[] { "explorer: " + sub, "explorer: " + sub }, app.Opened());
            }
        }

        [Fact]
        public void OpacityTopMostHelpAndChangesText()
        {
            using (App app = new App())
            {
                app.Get<NumericUpDown>("numericUpDown5").Value = 50;
                // The control holds a percentage: 50 gives an opacity of 0.5 on the form and in
                // the saved setting.
                Assert.Equal(0.5, app.Form.Opacity, 3);
                Assert.Equal(0.5f, SettingsExplorer.Opacity);
                ToolStripMenuItem top = app.Get<ToolStripMenuItem>("закрепитьПоверхВсехОконToolStripMenuItem");
                top.PerformClick();
                Assert.True(top.Checked && app.Form.TopMost);
                top.PerformClick();
                Assert.False(app.Form.TopMost);

                // The answer task is taken before the handler runs, so the help message box text
                // can be checked.
                Task<string> help = App.Answer();
                app.Call("linkLabel8_LinkClicked", null, null);
                Assert.StartsWith("Горячие клавиши", help.Result);

                app.Click("button4");
                app.Call("OpenMenuOnName", "Обновления");
                Label changes = app.Get<Label>("label11");
                GroupBox box = app.Get<GroupBox>("groupBox6");
                int height = box.Height;
                // The change log label starts with the entry for 1.5.1, the same version the
                // update test treats as current.
                Assert.StartsWith("Версия 1.5.1:\n- ", changes.Text);
                app.Call("linkLabel13_LinkClicked", null, null);
                Assert.True(changes.Visible);
                // Showing the change log grows groupBox6 by exactly the label's height, and hiding
                // it restores the old height.
                Assert.Equal(height + changes.Height, box.Height);
                app.Call("linkLabel13_LinkClicked", null, null);
                Assert.False(changes.Visible);
                Assert.Equal(height, box.Height);
            }
        }

        [Fact]
        public void RoundedCornersFollowSettingCheckBoxAndRadius()
        {
            using (App app = new App(() => SettingsExplorer.ElapsedWindow = true))
            {
                Form form = app.Form;
                // With rounded corners on at the default radius, the corner pixel (1,1) is cut
                // away while (8,8) and the centre stay inside the region.
                Assert.False(form.Region.IsVisible(1, 1));
                Assert.True(form.Region.IsVisible(8, 8));
                Assert.True(form.Region.IsVisible(form.Width / 2, form.Height / 2));
                app.Get<NumericUpDown>("numericUpDown6").Value = 100;
                // A radius of 100 moves the curve far enough in that (8,8) is also cut away, and
                // the value is stored in the settings at once.
                Assert.False(form.Region.IsVisible(8, 8));
                Assert.Equal(100, SettingsExplorer.ElapsedRadius);
                app.Get<CheckBox>("checkBox20").Checked = false;
                // Unticking the box gives back the corner pixel and turns the setting off.
                Assert.True(form.Region.IsVisible(1, 1));
                Assert.False(SettingsExplorer.ElapsedWindow);
                app.Get<CheckBox>("checkBox20").Checked = true;
                // Ticking it again uses the stored radius of 100, not the default, so (8,8) is cut
                // again.
                Assert.False(form.Region.IsVisible(8, 8));
            }
        }
    }
}
