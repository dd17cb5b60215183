/*
 * Builds and refreshes the favorites area of the main window: a panel of group, folder and link
 * buttons, and the tray icon's context menu listing profiles and their favorites. Data flows from
 * SettingsExplorer.Profile and SettingsExplorer.Profiles into controls through GetFavoriteFolder.
 * It clears the panel, draws either one opened group (when Group is true and NameGroup matches) or
 * the top-level view, and then calls SetFavorite to rebuild the tray submenu. Context-menu
 * handlers find their item through MenuShowButton, which FavoriteButton_MouseUp records. They then
 * either jump to a settings page or edit the profile lists and redraw. Load and Shown run startup,
 * and closing goes through CloseProgramm, which the ExitProgramm flag lets run once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms.DataVisualization.Charting;
using CustomExplorer.Properties;
using System.Management;
using System.Windows.Forms.DataVisualization;

namespace CustomExplorer
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Adds one submenu item per profile under the item named "profiles". Each item is named
        /// and tagged with its profile so SetNotifFavoriteFolder can later find it with Find. Items
        /// are built on the calling thread and only the Add is passed through Invoke, since
        /// SetFavorite also runs from the Task.Run thread in SetNotif. If no "profiles" item
        /// exists, Find(...)[0] throws, and SetFavorite's empty catch absorbs it.
        /// </summary>
        void SetNotifProfiles()
        {
            MenuItem profiles = this.notifyIcon.ContextMenu.MenuItems.Find("profiles", false)[0];

            foreach (Profile i in SettingsExplorer.Profiles)
            {
                MenuItem profile = new MenuItem();
                profile.Name = i.Name;
                profile.Text = i.Name;
                profile.Tag = i;

                this.Invoke(new Action(() =>
                {
                    profiles.MenuItems.Add(profile);
                }));
            }
        }

        private void open_explorer_Click(object sender, EventArgs e)
        {
            // The Tag is the FavoriteFolder attached in SetNotifFavoriteFolder.
            var folder = (FavoriteFolder)((MenuItem)sender).Tag;
            // When the stored path names a file, Explorer opens its containing directory; for
            // example "C:\a\b.txt" opens "C:\a". Any other path, existing directory or not, is
            // passed to Explorer unchanged.
            if (File.Exists(folder.Path))
            {
                Process.Start("explorer", Path.GetDirectoryName(folder.Path));
            }
            else
            {
                Process.Start("explorer", folder.Path);
            }
        }

        /// <summary>
        /// Must run after SetNotifProfiles, because it looks up each profile's submenu by the name
        /// given there, and indexing an empty Find result throws. If two profiles share a name,
        /// Find returns both and [0] takes the first, so the folders of both land under that first
        /// item. Each folder item is wired to open_explorer_Click and carries its FavoriteFolder in
        /// Tag.
        /// </summary>
        void SetNotifFavoriteFolder()
        {
            MenuItem profiles = this.notifyIcon.ContextMenu.MenuItems.Find("profiles", false)[0];

            foreach (Profile i in SettingsExplorer.Profiles)
            {
                MenuItem nameProfile = profiles.MenuItems.Find(i.Name, false)[0];
                foreach (var x in i.FavoriteFolders)
                {
                    MenuItem folder = new MenuItem();
                    folder.Name = "folder";
                    folder.Text = x.Name;
                    folder.Tag = x;
                    folder.Click += open_explorer_Click;

                    this.Invoke(new Action(() =>
                    {
                        nameProfile.MenuItems.Add(folder);
                    }));
                }
            }
        }

        /// <summary>
        /// Rebuilds the tray profiles submenu from scratch in a fixed order: profiles first, then
        /// groups, then folders, since the later steps find the profile items by name. Returns
        /// quietly while the tray menu does not yet exist, which is the case when GetFavoriteFolder
        /// runs before SetNotif has attached its menu. Any exception is swallowed, so the submenu
        /// keeps whatever items were added before the failure.
        /// </summary>
        void SetFavorite()
        {
            try
            {
                if (this.notifyIcon.ContextMenu == null)
                {
                    return;
                }

                MenuItem profiles = this.notifyIcon.ContextMenu.MenuItems.Find("profiles", false)[0];
                // The later steps only append items, so without this Clear every refresh would
                // repeat the whole profile list under the submenu.
                profiles.MenuItems.Clear();

                SetNotifProfiles();
                SetNotifFavoriteGroup();
                SetNotifFavoriteFolder();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the four top-level tray items on a pool thread and attaches them through Invoke
        /// in the order profiles, update, hide, exit. The profiles item must keep the name
        /// "profiles", because every other tray method finds it by that name. Invoke blocks until
        /// the UI thread has attached the menu, so SetFavorite below already sees a non-null
        /// ContextMenu.
        /// </summary>
        void SetNotif()
        {
            Task.Run(() =>
            {
                MenuItem profiles = new MenuItem();
                profiles.Name = "profiles";
                profiles.Text = "Профили";

                MenuItem hide = new MenuItem();
                hide.Name = "hide";
                hide.Text = "Скрыть";
                hide.Click += hide_Click;

                MenuItem exit = new MenuItem();
                exit.Name = "exit";
                exit.Text = "Выход";
                exit.Click += exit_Click;

                MenuItem update = new MenuItem();
                update.Name = "update";
                update.Text = "Обновить";

                update.Click += update_Click;

                this.Invoke(new Action(() =>
                {
                    notifyIcon.Visible = true;
                    // Icon here is the form's own icon, reused for the tray.
                    notifyIcon.Icon = Icon;
                    this.notifyIcon.DoubleClick += NotifyIcon_DoubleClick;

                    this.notifyIcon.ContextMenu = new ContextMenu();

                    this.notifyIcon.ContextMenu.MenuItems.Add(profiles);

                    this.notifyIcon.ContextMenu.MenuItems.Add(update);

                    this.notifyIcon.ContextMenu.MenuItems.Add(hide);
                    this.notifyIcon.ContextMenu.MenuItems.Add(exit);
                }));


                this.SetFavorite();
            });


        }

        /// <summary>
        /// Redraws with the current Group state, so an opened group stays open. GetFavoriteFolder
        /// also ends by rebuilding the tray submenu through SetFavorite.
        /// </summary>
        private void update_Click(object sender, EventArgs e)
        {
            this.GetFavoriteFolder();
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // The stopwatch only feeds the console timing line at the end of this handler.
            Stopwatch timer = new Stopwatch();
            timer.Start();
            GetPerformance();
            UpdateProfile();
            this.ProfilesComboBox.SelectedItem = SettingsExplorer.Profile.Name;
            // Either version call runs on a separate task so the window stays responsive. The
            // setting chooses between Version.Check and Version.GetVersUpdate.
            if (SettingsExplorer.CheckUpdateForStart)
            {
                var task = new Task(() =>
                {
                    Version.Check();
                });
                task.Start();
            }
            else
            {
                var task = new Task(() =>
                {
                    Version.GetVersUpdate();
                });
                task.Start();
            }
            SetNotif();

            // Shows the startup time for one second, then clears it only if the status still holds
            // that same text, so a message written meanwhile is kept. TimeToStart is set at the
            // end of MainForm_Load and rounded to two decimals; for example 412.3456 becomes
            // 412.35.
            Task.Run(() =>
            {

                this.Invoke(new Action(() =>
                {

                    Status.Text = $"Время запуска {Math.Round(TimeToStart, 2)} мск.";




                }));


                System.Threading.Thread.Sleep(1000);

                this.Invoke(new Action(() =>
                {
                    if (Status.Text == $"Время запуска {Math.Round(TimeToStart, 2)} мск.")
                    {
                        Status.Text = "";
                    }

                }));


            });
            // The widget gets the same images and icon before it is optionally shown.
            Widget.ImageGroup = Properties.Resources.group_4;
            Widget.ImageFolder = Properties.Resources.icon_folder_1;
            Widget.Icon = Icon;
            if (SettingsExplorer.UseWidget) Widget.Show();
            Console.WriteLine($"MainForm_Shown>{timer.Elapsed.TotalMilliseconds}");
        }

        /// <summary>
        /// Refills the profile combo box and sizes its drop-down to the widest padded name. When no
        /// profile is selected it falls back to the first one, which throws on an empty Profiles
        /// list.
        /// </summary>
        void UpdateProfile()
        {

            ProfilesComboBox.Items.Clear();
            int width = 0;
            foreach (Profile i in SettingsExplorer.Profiles)
            {
                float s = ProfilesComboBox.CreateGraphics().MeasureString(i.Name, ProfilesComboBox.Font).Width;
                // The running width includes the 50-pixel padding, so it grows when a padded name
                // is wider. For example, names measuring 80.4 and 100.7 give 80 + 50 = 130, then
                // 100 + 50 = 150.
                if (width < (int)s + 50)
                {
                    width = (int)s + 50;
                }


                ProfilesComboBox.Items.Add(i.Name);
            }

            if (SettingsExplorer.Profile == null)
            {
                SettingsExplorer.Profile = SettingsExplorer.Profiles[0];
            }
            ProfilesComboBox.SelectedItem = SettingsExplorer.Profile.Name;
            ProfilesComboBox.DropDownWidth = width;
        }

        /// <summary>
        /// Each step's console figure is its own duration: elapsed time minus the value saved in
        /// time after the previous step. The order matters. LoadSettings must come first because
        /// every later step reads SettingsExplorer. The Profile fallback must precede
        /// CheckPathFolder, which reads the profile's lists. CheckPathFolder must set PathDeleted
        /// before the blink check.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Mono raises Load again when the window is re-created (ShowInTaskbar): the work runs
            // once per start.
            Load -= MainForm_Load;
            Stopwatch timer = new Stopwatch();
            timer.Start();

            long time = 0;
            LoadSettings();
            Opacity = SettingsExplorer.Opacity;

            Console.WriteLine($"LoadSettings>{timer.ElapsedMilliseconds - time}");
            time = timer.ElapsedMilliseconds;

            if (SettingsExplorer.Profile == null)
            {
                SettingsExplorer.Profile = SettingsExplorer.Profiles[0];
            }
            Console.WriteLine($"SettingsExplorer.Profile>{timer.ElapsedMilliseconds - time}");
            time = timer.ElapsedMilliseconds;


            GetDisks();
            Console.WriteLine($"GetDisks>{timer.ElapsedMilliseconds - time}");
            time = timer.ElapsedMilliseconds;

            SetSettings();
            Console.WriteLine($"SetSettings>{timer.ElapsedMilliseconds - time}");
            time = timer.ElapsedMilliseconds;


            CheckPathFolder();
            Console.WriteLine($"CheckPathFolder>{timer.ElapsedMilliseconds - time}");
            time = timer.ElapsedMilliseconds;


            PrintChangesVersion();
            Console.WriteLine($"PrintChangesVersion>{timer.ElapsedMilliseconds - time}");
            time = timer.ElapsedMilliseconds;


            // PathDeleted was set by CheckPathFolder just above. The blinking button23 leads to
            // button23_Click, which lists the missing folders.
            if (PathDeleted)
            {
                SoftBlink(button23, Color.FromArgb(30, 30, 30), Color.Red, CycleTime_ms: 2000, BkClr: true);
                button23.Visible = true;
            }
            Console.WriteLine($"SoftBlink>{timer.ElapsedMilliseconds - time}");
            time = timer.ElapsedMilliseconds;


            ChangeOnOldVersionn.On1_5_1versino();
            Console.WriteLine($"ChangeOnOldVersionn>{timer.ElapsedMilliseconds - time}");
            time = timer.ElapsedMilliseconds;


            // The rounded region is cut from the window size at load time, with ElapsedRadius used
            // for both corner ellipse dimensions.
            if (SettingsExplorer.ElapsedWindow)
                this.Region =
                    Region.FromHrgn(
                        CreateRoundRectRgn(0, 0, this.Width, this.Height, SettingsExplorer.ElapsedRadius,
                            SettingsExplorer.ElapsedRadius));
            Console.WriteLine($"ElapsedWindow>{timer.ElapsedMilliseconds - time}");
            time = timer.ElapsedMilliseconds;

            this.DownButtonNavigation(this.button1.Text);

            Console.WriteLine(
                        $"last_update_cash_find: {SettingsExplorer.LastUpdateCashFind}"
                    );

            Console.WriteLine($"MainForm_Load>{timer.Elapsed.TotalMilliseconds}");

            // Total load time in milliseconds, shown in the status bar by MainForm_Shown.
            TimeToStart = timer.Elapsed.TotalMilliseconds;

        }

        /// <summary>
        /// Application.Exit raises FormClosing again, which calls this method a second time. The
        /// ExitProgramm flag makes that second call return at once, so the tray cleanup and the
        /// saves run once.
        /// </summary>
        private void CloseProgramm()
        {
            if (ExitProgramm) return;
            ExitProgramm = true;
            CloseNotif();
            SaveSettigns();
            SaveBlackList();
            Console.WriteLine("Close");
            Application.Exit();
        }

        /// <summary>
        /// Only a user-initiated close can be turned into hiding. Closes for other reasons, such as
        /// Application.Exit or a system shutdown, fall through to CloseProgramm.
        /// </summary>
        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With SaveOnTray the window goes to the tray instead; the tray's "Выход" still exits.
            if (SettingsExplorer.SaveOnTray && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                // ShowCloseWindow runs only while OpenWindow is true; either way the form stays
                // open.
                if (OpenWindow) ShowCloseWindow();
                return;
            }
            CloseProgramm();
        }

        private void обновитьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing Group returns the panel to the top-level view before redrawing.
            Group = false;
            GetFavoriteFolder();
        }

        private void добавитьГруппуToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddGroup();
        }

        private void добавитьПапкуToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddFolder();
        }

        /// <summary>
        /// Opens the settings on the "Группы и папки" page and selects the tree node of the folder
        /// whose context menu was used. Folders are matched by UID rather than name, so two folders
        /// with the same name are told apart. Inside a group, the group node is selected first and
        /// then replaced by the matching child. If no child matches, the group node stays selected.
        /// Top-level nodes that are not groups are cast to FavoriteFolder.
        /// </summary>
        private void переименоватьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            flowLayoutPanel5.Visible = !flowLayoutPanel5.Visible;
            OpenMenuSettings();
            this.OpenMenuOnName("Группы и папки");
            FavoriteFolder item = (FavoriteFolder)this.MenuShowButton.Tag;

            foreach (TreeNode i in treeView1.Nodes)
            {
                if (i.Tag.GetType() == typeof(GroupFavoriteFolder))
                {
                    var res = ((GroupFavoriteFolder)i.Tag).Paths.FirstOrDefault(dir => dir.UID == item.UID);
                    if (res != null)
                    {
                        treeView1.SelectedNode = i;
                        foreach (TreeNode x in treeView1.SelectedNode.Nodes)
                        {
                            if (((FavoriteFolder)x.Tag).UID == item.UID)
                            {
                                treeView1.SelectedNode = x;
                                break;
                            }
                        }
                        treeView1.Focus();
                        return;
                    }
                }
                else
                {

                    if (((FavoriteFolder)i.Tag).UID == item.UID)
                    {
                        treeView1.SelectedNode = i;
                        treeView1.Focus();
                        return;
                    }
                }
            }
        }

        private void удалитьToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The confirmation is asked only when AskForDeleteFolder is set; otherwise the folder
            // is removed at once.
            if (SettingsExplorer.AskForDeleteFolder && MessageBox.Show("Вы уверены что хотите удалить " + this.MenuShowButton.Text + "?", "Удаление", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            FavoriteFolder item = (FavoriteFolder)this.MenuShowButton.Tag;

            // GroupName decides where the folder lives: null means the profile's top-level list,
            // otherwise the group with that name. List.Remove drops the first equal element and
            // does nothing when none is found.
            if (item.GroupName == null)
            {
                SettingsExplorer.Profile.FavoriteFolders.Remove(item);
            }
            else
            {
                var group = SettingsExplorer.Profile.FavoriteGroups.FirstOrDefault(i => i.Name == item.GroupName);
                // When the named group no longer exists, the method returns without removing
                // anything or redrawing.
                if (group == null) return;
                group.Paths.Remove(item);
            }

            this.GetFavoriteFolder();
        }

        /// <summary>
        /// Opens the "Расположение" page and preselects the folder there. Top-level folders are
        /// selected by name in listBox4. A folder in a group selects its group in listBox6 and then
        /// the folder in listBox5. Selecting by name picks the first entry with that text.
        /// </summary>
        private void переместитьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            flowLayoutPanel5.Visible = !flowLayoutPanel5.Visible;
            this.OpenMenuSettings();
            this.OpenMenuOnName("Расположение");
            FavoriteFolder item = (FavoriteFolder)this.MenuShowButton.Tag;

            if (item.GroupName == null)
            {
                this.listBox4.SelectedItem = item.Name;
            }
            else
            {
                var group = SettingsExplorer.Profile.FavoriteGroups.FirstOrDefault(i => i.Name == item.GroupName);
                if (group == null) return;
                listBox6.SelectedItem = group.Name;
                listBox5.SelectedItem = item.Name;
            }

        }

        /// <summary>
        /// Group nodes are matched by tree node text, so the first group node whose text equals the
        /// name is selected.
        /// </summary>
        private void переименоватьToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            flowLayoutPanel5.Visible = !flowLayoutPanel5.Visible;
            this.OpenMenuSettings();
            this.OpenMenuOnName("Группы и папки");
            var item = (GroupFavoriteFolder)this.MenuShowButton.Tag;
            foreach (TreeNode i in treeView1.Nodes)
            {
                if ((i.Tag.GetType() == typeof(GroupFavoriteFolder)) && i.Text == item.Name)
                {
                    treeView1.SelectedNode = i;
                    treeView1.Focus();
                    return;
                }
            }
        }

        private void переместитьToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            flowLayoutPanel5.Visible = !flowLayoutPanel5.Visible;
            this.OpenMenuSettings();
            this.OpenMenuOnName("Расположение");
            var item = (GroupFavoriteFolder)this.MenuShowButton.Tag;
            listBox2.SelectedItem = item.Name;

        }

        /// <summary>
        /// Removing the group also removes every folder and link held in its lists from the
        /// profile.
        /// </summary>
        private void удалитьToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (SettingsExplorer.AskForDeleteGroup && MessageBox.Show("Вы уверены что хотите удалить " + this.MenuShowButton.Text + "?", "Удаление", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            var item = (GroupFavoriteFolder)this.MenuShowButton.Tag;
            SettingsExplorer.Profile.FavoriteGroups.Remove(item);

            this.GetFavoriteFolder();
        }

        /// <summary>
        /// Collects every favorite folder whose directory no longer exists, both top-level and
        /// inside groups, and lists them in one question. Directory.Exists is false for a file
        /// path, so favorites that point at files are listed as missing too. Links are not checked.
        /// </summary>
        private void button23_Click(object sender, EventArgs e)
        {
            string message = "Найдены папки которые удалены. Хотите их удалить из избранных папок?";
            List<FavoriteFolder> delete_folders = new List<FavoriteFolder>();
            foreach (var j in SettingsExplorer.Profile.FavoriteFolders)
            {


                if (!Directory.Exists(j.Path))
                {
                    message += "\n" + $"\nИмя папки: {j.Name}" + $"\nПуть до папки: { j.Path}";

                    delete_folders.Add(j);
                }


            }
            foreach (var j in SettingsExplorer.Profile.FavoriteGroups)
            {
                foreach (var i in j.Paths)
                {
                    if (!Directory.Exists(i.Path))
                    {
                        message += "\n" + $"\nИмя группы: {j.Name}" + $"\nИмя папки: {i.Name}" + $"\nПуть до папки: {i.Path}";
                        delete_folders.Add(i);
                    }
                }

            }

            // On No nothing is removed and button23 stays visible.
            if (MessageBox.Show(message, "Группы и папки", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                foreach (var i in delete_folders)
                {
                    // Each collected item is removed from the top-level list and from every group
                    // list that contains it, so the removal does not depend on where it was found.
                    if (SettingsExplorer.Profile.FavoriteFolders.Contains(i))
                    {
                        SettingsExplorer.Profile.FavoriteFolders.Remove(i);
                    }
                }
                foreach (var i in delete_folders)
                {
                    foreach (var j in SettingsExplorer.Profile.FavoriteGroups)
                    {
                        if (j.Paths.Contains(i))
                        {
                            j.Paths.Remove(i);
                        }
                    }
                }

                // Switches to the Groups tab and resets to the top-level view, since the group
                // that was open may have lost folders.
                tabControl1.SelectedTab = tabControl1.TabPages["Groups"];

                Group = false;

                this.Status.Text = "";

                this.GetFavoriteFolder();
                button23.Visible = false;
            }

        }

        /// <summary>
        /// Stops at the first missing directory, top-level folders first and then group folders. It
        /// only ever sets PathDeleted to true, so a stale true is cleared only by other code.
        /// </summary>
        private void CheckPathFolder()
        {
            foreach (var j in SettingsExplorer.Profile.FavoriteFolders)
            {
                if (!Directory.Exists(j.Path))
                {
                    PathDeleted = true;
                    return;
                }
            }
            foreach (var j in SettingsExplorer.Profile.FavoriteGroups)
            {
                foreach (var i in j.Paths)
                {
                    if (!Directory.Exists(i.Path))
                    {
                        PathDeleted = true;
                        return;
                    }
                }

            }
        }

        /// <summary>
        /// Records the button under the mouse on every mouse-up, including right-click. By the time
        /// a context-menu item is chosen, MenuShowButton holds the button the menu was opened on,
        /// and the handlers read its Tag or Text.
        /// </summary>
        private void FavoriteButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.MenuShowButton = (Button)sender;
        }


        /// <summary>
        /// Every change to FavoriteFolderPanel goes through Invoke, so the redraw can be started
        /// from any thread. The local functions build one button per item and read layout and fonts
        /// from SettingsExplorer at each call.
        /// </summary>
        private void GetFavoriteFolder()
        {
            Console.WriteLine("<GetFavoriteFolder>");
            this.Invoke(new Action(() =>
            {
                // Controls.Clear removes the buttons without disposing them, so their background
                // images and the buttons themselves are disposed here, and none paints a disposed
                // image. An open group name panel goes with them, so AddGroup can open it again.
                Control[] removed = FavoriteFolderPanel.Controls.Cast<Control>().ToArray();
                this.FavoriteFolderPanel.Controls.Clear();
                foreach (Control ctrl in removed)
                {
                    if (ctrl.BackgroundImage != null)
                    {
                        ctrl.BackgroundImage.Dispose();
                    }
                    ctrl.Dispose();
                }
                this.GroupNamePanel = null;
            }));

            SetIconGroupFolder();

            // Each group button is named with its group name, which OpenGroup matches against to
            // open it.
            void DrawGroup()
            {
                foreach (GroupFavoriteFolder i in SettingsExplorer.Profile.FavoriteGroups)
                {
                    Button button = new Button();

                    if (SettingsExplorer.WriteGroup)
                    {
                        button.Text = "Группа:\n" + i.Name;

                    }
                    else
                    {
                        button.Text = i.Name;

                    }

                    button.FlatAppearance.BorderSize = 0;
                    button.Width = SettingsExplorer.WidthGroup;
                    button.Name = i.Name;
                    button.Tag = i;

                    button.FlatStyle = FlatStyle.Flat;
                    button.TextAlign = SettingsExplorer.GroupAlignment;
                    button.TabStop = false;
                    button.Height = SettingsExplorer.HeightGroup;
                    button.AutoEllipsis = true;
                    button.Font = new Font("Microsoft Sans Serif", SettingsExplorer.SizeFontGroup, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    button.UseVisualStyleBackColor = true;
                    // The pressed color is 45 darker per channel; for example a Navigation back
                    // color of (60,60,60) gives (15,15,15). Color.FromArgb rejects negative
                    // values, so every channel needs to be at least 45.
                    button.FlatAppearance.MouseDownBackColor = Color.FromArgb(Navigation.BackColor.R - 45, Navigation.BackColor.G - 45, Navigation.BackColor.B - 45);
                    if (SettingsExplorer.ViewImageGroup)
                    {
                        button.BackgroundImage = ImageGroup;
                        button.BackgroundImageLayout = ImageLayout.Zoom;
                        button.BackColor = FavoriteFolderPanel.BackColor;
                    }
                    else
                    {
                        // Without the image, the group button is drawn 25 darker per channel than
                        // the navigation bar so it stands out from folders.
                        button.BackColor = Color.FromArgb(Navigation.BackColor.R - 25, Navigation.BackColor.G - 25, Navigation.BackColor.B - 25);
                    }

                    button.ContextMenuStrip = this.contextMenuStripGroup;
                    button.MouseUp += this.FavoriteButton_MouseUp;
                    button.Click += this.OpenGroup;
                    this.Invoke(new Action(() =>
                    {
                        FavoriteFolderPanel.Controls.Add(button);
                    }));
                }
            }

            // Each folder button keeps the folder's path in Name, which OpenFolder_Click passes to
            // Explorer or to the built-in view.
            void DrawFolder(List<FavoriteFolder> Folders)
            {
                foreach (FavoriteFolder i in Folders)
                {
                    Button button = new Button();
                    if (SettingsExplorer.FullPathCheckBox)
                        button.Text = i.Path;
                    else
                        button.Text = i.Name;
                    button.FlatAppearance.BorderSize = 0;
                    button.Width = SettingsExplorer.WidthFolder;
                    button.Name = i.Path;
                    button.FlatStyle = FlatStyle.Flat;
                    if (SettingsExplorer.ViewImageFolder)
                    {
                        button.BackgroundImage = ImageFolder;
                        button.BackgroundImageLayout = ImageLayout.Zoom;
                        button.BackColor = FavoriteFolderPanel.BackColor;
                    }
                    else
                    {
                        button.BackColor = Navigation.BackColor;
                    }

                    button.ContextMenuStrip = contextMenuStripFolder;
                    button.MouseUp += this.FavoriteButton_MouseUp;
                    button.Tag = i;
                    button.TabStop = false;
                    button.TextAlign = SettingsExplorer.FolderAlignment;
                    button.Height = SettingsExplorer.HeightFolder;

                    button.AutoEllipsis = true;
                    button.Font = new Font("Microsoft Sans Serif", SettingsExplorer.SizeFontFolder, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    button.UseVisualStyleBackColor = true;
                    button.Click += new EventHandler(this.OpenFolder_Click);
                    button.FlatAppearance.MouseDownBackColor = Color.FromArgb(Navigation.BackColor.R - 25, Navigation.BackColor.G - 25, Navigation.BackColor.B - 25);
                    this.Invoke(new Action(() =>
                    {
                        this.FavoriteFolderPanel.Controls.Add(button);
                    }));
                }
            }

            // Links take their width, height and font size from the link settings. With ViewIcon
            // set, the button shows the icon associated with the target file, text under the
            // image.
            void DrawLink(List<FavoriteLink> Links)
            {
                foreach (FavoriteLink i in Links)
                {
                    Button button = new Button();
                    if (SettingsExplorer.FullPathCheckBox)
                        button.Text = i.Path;
                    else
                        button.Text = i.Name;
                    button.FlatAppearance.BorderSize = 0;
                    button.Width = SettingsExplorer.WidthLink;
                    button.Height = SettingsExplorer.HeightLink;
                    button.Name = i.Path;
                    button.FlatStyle = FlatStyle.Flat;
                    if (i.ViewIcon)
                    {
                        // ExtractAssociatedIcon needs an existing file and throws for a missing
                        // one. The using block disposes the Icon once ToBitmap has made its
                        // bitmap.
                        using (Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(i.Path))
                            button.Image = icon.ToBitmap();
                        button.ImageAlign = ContentAlignment.TopCenter;
                        button.BackColor = FavoriteFolderPanel.BackColor;
                        button.TextAlign = ContentAlignment.BottomCenter;
                    }

                    button.ContextMenuStrip = contextMenuLink;
                    button.MouseUp += this.FavoriteButton_MouseUp;
                    button.Tag = i;
                    button.TabStop = false;
                    button.AutoEllipsis = true;
                    button.Font = new Font("Microsoft Sans Serif", SettingsExplorer.SizeFontLink, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    button.UseVisualStyleBackColor = true;
                    button.Click += new EventHandler(this.OpenLink_Click);
                    button.FlatAppearance.MouseDownBackColor = Color.FromArgb(Navigation.BackColor.R - 25, Navigation.BackColor.G - 25, Navigation.BackColor.B - 25);
                    this.Invoke(new Action(() =>
                    {
                        this.FavoriteFolderPanel.Controls.Add(button);
                    }));
                }
            }

            // In group view, only the named group's folders and links are drawn, and the early
            // return skips the tray rebuild and widget update below. If no group carries NameGroup
            // any more, drawing falls through to the top-level view while Group stays true.
            if (Group)
            {

                foreach (var i in SettingsExplorer.Profile.FavoriteGroups)
                {

                    if (i.Name == this.NameGroup)
                    {
                        this.Status.Text = "Группа " + i.Name;
                        DrawFolder(i.Paths);

                        DrawLink(i.FavoriteLink);
                        return;
                    }
                }
            }
            // DrawGroupFirst decides whether groups come before or after top-level folders; links
            // are always drawn last.
            if (SettingsExplorer.DrawGroupFirst)
            {
                DrawGroup();
                DrawFolder(SettingsExplorer.Profile.FavoriteFolders);
                DrawLink(SettingsExplorer.Profile.FavoriteLink);

            }
            else
            {
                DrawFolder(SettingsExplorer.Profile.FavoriteFolders);
                DrawGroup();
                DrawLink(SettingsExplorer.Profile.FavoriteLink);
            }
            GC.Collect();
            SetFavorite();

            if (!UpdateFavorite)
            {
                Widget.UpdateFavorite = true;
            }
        }

        /// <summary>
        /// Process.Start with only a path opens it with the shell's default handler for that file
        /// or address.
        /// </summary>
        private void OpenLink_Click(object sender, EventArgs e)
        {
            FavoriteLink i = (FavoriteLink)((Button)sender).Tag;
            Process.Start(i.Path);
        }

        /// <summary>
        /// The first group whose name equals the button's Name is opened. With duplicate names, the
        /// later groups cannot be opened this way. Setting Group and NameGroup before the redraw is
        /// what makes GetFavoriteFolder draw that group's contents.
        /// </summary>
        private void OpenGroup(object sender, EventArgs e)
        {
            Button button = (Button)sender;

            foreach (GroupFavoriteFolder i in SettingsExplorer.Profile.FavoriteGroups)
            {
                if (i.Name == button.Name)
                {
                    Group = true;
                    NameGroup = i.Name;
                    GetFavoriteFolder();

                    return;
                }
            }

        }

        private void OpenFolder_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;

            // Only Ctrl alone opens the folder in the built-in view by putting the path in
            // textBox3 and switching to the Explorer tab. Because the test is exact equality,
            // Ctrl+Shift falls through to Windows Explorer.
            if (ModifierKeys == Keys.Control)
            {
                textBox3.Text = button.Name;
                tabControl1.SelectedTab = tabControl1.TabPages["Explorer"];
                this.DownButtonNavigation(button10.Text);
            }
            else
            {
                Process.Start("explorer", button.Name);
            }
        }

        /// <summary>
        /// The picker returns paths joined by '|', which no Windows path holds (a folder name may
        /// hold a comma). An empty first element is treated as a cancelled dialog.
        /// </summary>
        private void AddFolder()
        {

            var paths = MultiFolderPicker.OpenFileBrowserDialog(true).Split('|');


            if (paths[0] != "")
            {
                foreach (var path in paths)
                {
                    // In group view, each path is added to the group named NameGroup, and
                    // GroupName is set so the delete and move handlers can find that group later.
                    if (Group)
                    {
                        foreach (GroupFavoriteFolder i in SettingsExplorer.Profile.FavoriteGroups)
                        {

                            if (i.Name == NameGroup)
                            {

                                // Duplicates are detected by exact path string, so "C:\a" and
                                // "C:\a\" count as different folders.
                                FavoriteFolder existing = i.Paths.FirstOrDefault(j => j.Path == path);
                                if (existing == null || MessageBox.Show("Такая папка \"" + Path.GetFileName(path) + "\" уже добавлена! Хотите еще раз ее добавить?", "Группы и папки", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {

                                    FavoriteFolder Folder = new FavoriteFolder();

                                    Folder.Path = path;
                                    Folder.Name = Path.GetFileName(path);
                                    Folder.GroupName = i.Name;
                                    i.Paths.Add(Folder);
                                    // The panel is redrawn after each added folder, so choosing
                                    // three folders redraws three times.
                                    this.GetFavoriteFolder();
                                }

                            }
                        }
                    }
                    else
                    {
                        // Top-level folders leave GroupName null, which the delete and move
                        // handlers read as "not in a group".
                        FavoriteFolder Folder = new FavoriteFolder();
                        FavoriteFolder existing = SettingsExplorer.Profile.FavoriteFolders.FirstOrDefault(j => j.Path == path);
                        if (existing == null || MessageBox.Show("Такая папка \"" + Path.GetFileName(path) + "\" уже добавлена! Хотите еще раз ее добавить?", "Группы и папки", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            Folder.Path = path;
                            Folder.Name = Path.GetFileName(path);
                            SettingsExplorer.Profile.FavoriteFolders.Add(Folder);
                            this.GetFavoriteFolder();
                        }
                    }
                }


            }

        }

        private void button3_Click(object sender, EventArgs e)
        {
            AddFolder();
        }

        /// <summary>
        /// Shows an inline panel for naming a new group. Only one can be open at a time: while
        /// GroupNamePanel is non-null, further calls do nothing.
        /// </summary>
        private void AddGroup()
        {
            if (this.GroupNamePanel != null) return;
            // The panel is 90 by 90 with controls stacked downward. The create button sits 5
            // pixels below the text box, and the cancel button 5 pixels below that. For example, a
            // text box 20 high puts create at Top 25 and cancel at 25 + 25 + 5 = 55.
            this.GroupNamePanel = new Panel();
            this.GroupNameBox = new TextBox();
            GroupNamePanel.Width = 90;
            GroupNamePanel.Height = 90;
            GroupNameBox.Width = GroupNamePanel.Width;
            var createButton = new Button();
            createButton.Text = "Создать";
            createButton.Width = 70;
            createButton.Height = 25;
            createButton.Left = 8;
            createButton.Top = GroupNameBox.Height + 5;
            createButton.FlatStyle = FlatStyle.Flat;
            createButton.TabStop = false;
            createButton.FlatAppearance.BorderSize = 0;
            // FromArgb with three channels gives an opaque copy of the navigation color, with
            // alpha 255.
            createButton.BackColor =
                Color.FromArgb(Navigation.BackColor.R, Navigation.BackColor.G,
                    Navigation.BackColor.B);
            createButton.FlatAppearance.MouseDownBackColor =
                Color.FromArgb(Navigation.BackColor.R - 25, Navigation.BackColor.G - 25, Navigation.BackColor.B - 25);
            var close = new Button();
            close.Text = "Отменить";
            close.Width = 70;
            close.Height = 25;
            close.Left = 8;

            close.Top = createButton.Height + createButton.Top + 5;
            close.FlatStyle = FlatStyle.Flat;
            close.TabStop = false;
            close.FlatAppearance.BorderSize = 0;
            close.BackColor =
                Color.FromArgb(Navigation.BackColor.R, Navigation.BackColor.G,
                    Navigation.BackColor.B);
            close.FlatAppearance.MouseDownBackColor =
                Color.FromArgb(Navigation.BackColor.R - 25, Navigation.BackColor.G - 25, Navigation.BackColor.B - 25);

            createButton.Click += CreateGroup_Click;
            close.Click += CancelGroup_Click;
            GroupNameBox.KeyDown += EnterCreate;

            GroupNamePanel.Controls.Add(GroupNameBox);
            GroupNamePanel.Controls.Add(createButton);
            GroupNamePanel.Controls.Add(close);
            GroupNamePanel.BorderStyle = BorderStyle.FixedSingle;
            // Added to FavoriteFolderPanel, the panel flows among the favorite buttons. The next
            // GetFavoriteFolder disposes it and resets GroupNamePanel.
            FavoriteFolderPanel.Controls.Add(GroupNamePanel);
            GroupNameBox.Focus();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            AddGroup();
        }

        /// <summary>
        /// Resetting GroupNamePanel to null is what lets AddGroup open the panel again.
        /// </summary>
        private void CancelGroup_Click(object sender, EventArgs e)
        {
            // Disposing the panel also takes it off FavoriteFolderPanel, together with its text
            // box and buttons.
            this.GroupNamePanel.Dispose();
            this.GroupNamePanel = null;
        }
    }
}
