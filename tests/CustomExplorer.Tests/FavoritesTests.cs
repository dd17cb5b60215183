/*
 * UI tests that drive the real MainForm through App, reaching private controls and handlers by
 * name, and check both the active profile's lists and the favourites panel. Buttons in the panel
 * are named after a group's name or a folder's or link's path, so Shown and Panel(app)[name] find
 * them that way. Modal windows block the calling thread, so App.Answer and the Dialog helpers run
 * on the thread pool and must be started before the click that opens the window. The restart tests
 * reopen the form in the same directory to reload its saved settings.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace CustomExplorer.Tests
{
    public class FavoritesTests
    {
        /// <summary>
        /// Reaches private as well as public instance members, both of the form and of Mono's
        /// dialog classes.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// P is the profile the form shows. App clears Profile before running a settings callback,
        /// so the callbacks fill P0, the first profile in the list.
        /// </summary>
        static Profile P => SettingsExplorer.Profile;
        static Profile P0 => SettingsExplorer.Profiles[0];

        // Answers the next common dialog (Mono's DialogForm, owned by the dialog), again every half
        // second while it stays open: an answer given before its loop runs is lost.
        static Task Dialog(Action<CommonDialog> act) => Task.Run(() =>
        {
            // Polls for about 15 s: 750 steps of 20 ms. Because acted starts at -25, the first
            // visible dialog is answered at once. For example, a dialog found at i = 3 gives 3 -
            // (-25) = 28 ≥ 25, so it is answered and acted becomes 3. If it is still open, it is
            // answered again at i = 28.
            for (int i = 0, acted = -25; i < 750; i++, Thread.Sleep(20))
            {
                Form form = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                // Before the first answer, a missing dialog only means it has not opened yet.
                // After an answer, its absence ends the task.
                if (form == null && acted >= 0) return;
                if (form == null || i - acted < 25) continue;
                acted = i;
                // The dialog's controls belong to the UI thread, so the answer runs there.
                form.Invoke(new Action(() =>
                {
                    // If the action throws, the dialog is cancelled so its modal loop ends, and
                    // the exception is passed on from the Invoke.
                    try { act((CommonDialog)form.GetType().GetField("owner", Any).GetValue(form)); }
                    catch { form.DialogResult = DialogResult.Cancel; throw; }
                }));
            }
        });

        /// <summary>
        /// Calls a private (sender, EventArgs) handler with a null sender.
        /// </summary>
        static void Run(Type type, object o, string name) => type.GetMethod(name, Any).Invoke(o, new object[] { null, EventArgs.Empty });
        /// <summary>
        /// Selects the path and presses OK through the dialog's own handler.
        /// </summary>
        static Task PickFolder(string path) => Dialog(d => { ((FolderBrowserDialog)d).SelectedPath = path; Run(typeof(FolderBrowserDialog), d, "OnClickOKButton"); });
        static Task PickFile(string path)
        {
            // Mono's file dialog opens on the desktop folder when its last one is gone, and stops on a message when that is missing too.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            // Types the path into the file-name box and presses Open, as a user would.
            return Dialog(d => { ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(d)).Text = path; Run(typeof(FileDialog), d, "OnClickOpenSaveButton"); });
        }
        static Control.ControlCollection Panel(App app) => app.Get<FlowLayoutPanel>("FavoriteFolderPanel").Controls;
        static string[] Shown(App app) => Panel(app).Cast<Control>().Select(c => c.Name).ToArray();

        /// <summary>
        /// The form reads MenuShowButton to learn which button's context menu was opened, so it is
        /// set before the menu item's handler runs.
        /// </summary>
        static void Menu(App app, string button, string handler) { app.Set("MenuShowButton", Panel(app)[button]); Handle(app, handler); }

        static void Open(App app, string button) { ((Button)Panel(app)[button]).PerformClick(); App.Pump(50); }

        /// <summary>
        /// MakeDir creates the folder under the working directory and returns its full path, while
        /// Full only resolves a path. Tests use Full for folders that must be missing.
        /// </summary>
        static string MakeDir(string name) => Directory.CreateDirectory(name).FullName;
        static string Full(string name) => Path.GetFullPath(name);
        static FavoriteFolder Folder(string name, string path) => new FavoriteFolder { Name = name, Path = path };
        /// <summary>
        /// The link's path is "/" plus its name. No such file is created.
        /// </summary>
        static FavoriteLink Link(string name) => new FavoriteLink { Name = name, Path = "/" + name };

        /// <summary>
        /// Sets GroupName on each folder to the group's name before putting it in the group.
        /// </summary>
        static GroupFavoriteFolder Group(string name, params FavoriteFolder[] folders) =>
            new GroupFavoriteFolder { Name = name, Paths = folders.Select(f => { f.GroupName = name; return f; }).ToList() };

        static void Wait(Func<bool> condition) => Assert.True(App.WaitFor(condition));

        // Waits for the first drawing of the favourites, which runs on a pool thread.
        static App Start(Action settings = null)
        {
            App app = new App(settings);
            // The first drawing is done once the panel has one button per group, folder and link.
            // With no favourites this holds at once.
            Wait(() => Panel(app).Count == P.FavoriteGroups.Count + P.FavoriteFolders.Count + P.FavoriteLink.Count);
            return app;
        }

        static void Handle(App app, string handler) => app.Call(handler, null, EventArgs.Empty);

        /// <summary>
        /// Opens the settings menu, then switches to the page with that title.
        /// </summary>
        static void Page(App app, string name) { app.Call("OpenMenuSettings"); app.Call("OpenMenuOnName", name); }

        [Fact]
        public void GroupIsAddedOpenedAndDeleted()
        {
            using App app = Start(() => { SettingsExplorer.AskForDeleteGroup = false; P0.FavoriteFolders.Add(Folder("top", MakeDir("top"))); });
            string top = Full("top");
            void Create(string name, string handler)
            {
                app.Get<TextBox>("GroupNameBox").Text = name;
                app.Call(handler, null, new KeyEventArgs(Keys.Return));
            }
            // button2 opens the group-name panel. Entering an empty name closes it without
            // creating a group.
            app.Click("button2");
            Create("", "CreateGroup_Click");
            Assert.Null(app.Get<Panel>("GroupNamePanel"));
            // A redraw removes the open name panel; the button opens a new one.
            app.Click("button2");
            // A redraw through button1 drops the name panel, so button2 must be able to open a new
            // one.
            app.Click("button1");
            app.Click("button2");
            Assert.Contains(app.Get<Panel>("GroupNamePanel"), Panel(app).Cast<Control>());
            Create("Work", "CreateGroup_Click");
            app.Click("button2");
            // Started before the Enter, because the duplicate-name message box blocks the call.
            Task<string> answer = App.Answer();
            Create("Work", "EnterCreate");
            Assert.Equal("Такая группа уже есть!", answer.Result);
            Create("Home", "EnterCreate");
            // Groups come before folders, in the order they were added.
            Assert.Equal(new[] { "Work", "Home", top }, Shown(app));

            // Opening a group shows its contents, here none, and names it in the status label.
            // button1 goes back and clears the label.
            Open(app, "Work");
            Assert.Equal("Группа Work", app.Get<Label>("Status").Text);
            Assert.Empty(Shown(app));
            app.Click("button1");
            Assert.Equal("", app.Get<Label>("Status").Text);
            // AskForDeleteGroup is off, so deleting through the button's menu asks nothing.
            Menu(app, "Home", "удалитьToolStripMenuItem1_Click");
            Assert.Equal(new[] { "Work", top }, Shown(app));
            Open(app, "Work");
            // With Work open, this handler deletes the open group.
            Handle(app, "удалитьToolStripMenuItem_Click");
            Assert.Equal(new[] { top }, Shown(app));
        }

        [Fact]
        public void FoldersAreAddedThroughTheFolderDialog()
        {
            using App app = Start(() => P0.FavoriteGroups.Add(Group("G")));
            string a = MakeDir("a, 1"), b = MakeDir("b");
            // The folder dialog is modal, so its answer is queued before the click that opens it.
            PickFolder(a);
            app.Click("button3");
            FavoriteFolder added = P.FavoriteFolders.Single();
            // The name is the folder's name, comma included. A folder added at the top level has
            // no GroupName.
            Assert.Equal((a, "a, 1", null), (added.Path, added.Name, added.GroupName));
            Assert.Equal(new[] { "G", a }, Shown(app));
            // The button is looked up by path but shows the name.
            Assert.Equal("a, 1", Panel(app)[a].Text);

            PickFolder(a);
            // Adding the same path again asks a question that quotes the name. Answering No keeps
            // a single entry.
            Task<string> answer = App.Answer(DialogResult.No);
            app.Click("button3");
            Assert.Contains("\"a, 1\"", answer.Result);
            Assert.Single(P.FavoriteFolders);

            // While G is open, a picked folder goes into G with its GroupName set, and the panel
            // shows only G's contents.
            Open(app, "G");
            PickFolder(b);
            app.Click("button3");
            added = P.FavoriteGroups[0].Paths.Single();
            Assert.Equal((b, "b", "G"), (added.Path, added.Name, added.GroupName));
            Assert.Equal(new[] { b }, Shown(app));
        }

        [Fact]
        public void FolderIsOpenedAndDeletedFromItsButton()
        {
            using App app = Start(() => { SettingsExplorer.AskForDeleteFolder = false; P0.FavoriteFolders.Add(Folder("x", MakeDir("x"))); });
            string x = Full("x");
            Open(app, x);
            // The open request is appended to the STUB_LOG file as "explorer: " plus the path, so
            // the test polls the log.
            Wait(() => app.Opened().Contains("explorer: " + x));
            Menu(app, x, "удалитьToolStripMenuItem2_Click");
            Assert.Empty(Shown(app));
        }

        [Fact]
        public void TreePageRenamesFoldersAndGroups()
        {
            using App app = Start(() =>
            {
                SettingsExplorer.AskForDeleteFolder = false;
                P0.FavoriteGroups.Add(Group("G", Folder("in", MakeDir("in"))));
                P0.FavoriteGroups[0].FavoriteLink.Add(new FavoriteLink { Name = "k", Path = "/k", GroupName = "G" });
                P0.FavoriteGroups.Add(Group("Busy"));
                P0.FavoriteFolders.Add(Folder("top", MakeDir("top")));
            });
            Page(app, "Группы и папки");
            TreeView tree = app.Get<TreeView>("treeView1");
            void Rename(TreeNode node, string name)
            {
                tree.SelectedNode = node;
                app.Get<TextBox>("textBox4").Text = name;
                app.Click("button15");
            }
            // Groups come first in the tree, so the nodes are G, Busy and then the folder top.
            Rename(tree.Nodes[2], "Top");
            Assert.Equal("Top", P.FavoriteFolders[0].Name);
            Task<string> answer = App.Answer();
            // Renaming G to another group's name is refused with a message.
            Rename(tree.Nodes[0], "Busy");
            Assert.Equal("Такое имя уже присвоено!", answer.Result);
            Rename(tree.Nodes[0], "H");
            // Renaming a group also renames the GroupName of the folders in it.
            Assert.Equal(("H", "H"), (P.FavoriteGroups[0].Name, P.FavoriteGroups[0].Paths[0].GroupName));
            Assert.Equal(new[] { "H", "Busy", "Top" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Saved under its own name, a group is marked for the widget.
            Task<string> none = App.Answer(ms: 1000);
            tree.SelectedNode = tree.Nodes[1];
            app.Get<CheckBox>("checkBox25").Checked = true;
            app.Click("button15");
            Assert.Null(none.Result);
            Assert.True(P.FavoriteGroups[1].WidgetView);

            // The renamed group's link is deleted from its button.
            app.Click("button1");
            Open(app, "H");
            // The link inside the renamed group is found by its path "/k" and must be deleted from
            // the group's own list.
            Menu(app, "/k", "toolStripMenuItem7_Click");
            Assert.Empty(P.FavoriteGroups[0].FavoriteLink);
        }

        [Fact]
        public void OrderPageMovesEveryList()
        {
            using App app = Start(() =>
            {
                P0.FavoriteGroups.Add(Group("G1", Folder("p1", "/"), Folder("p2", "/")));
                P0.FavoriteGroups[0].FavoriteLink.AddRange(new[] { Link("k1"), Link("k2") });
                P0.FavoriteGroups.Add(Group("G2"));
                P0.FavoriteFolders.AddRange(new[] { Folder("f1", "/"), Folder("f2", "/") });
                P0.FavoriteLink.AddRange(new[] { Link("l1"), Link("l2") });
            });
            Page(app, "Расположение");
            // Choosing G1 in listBox6 and listBox8 fills the lists of its folders (listBox5) and
            // links (listBox9).
            app.Get<ListBox>("listBox6").SelectedItem = "G1";
            app.Get<ListBox>("listBox8").SelectedItem = "G1";
            GroupFavoriteFolder g = P.FavoriteGroups[0];
            // Each entry holds a list box, its up and down buttons, and a reader for the profile
            // list it mirrors.
            foreach (var (box, up, down, names) in new (string, string, string, Func<string[]>)[]
            {
                ("listBox2", "button9", "button8", () => P.FavoriteGroups.Select(i => i.Name).ToArray()),
                ("listBox4", "button17", "button16", () => P.FavoriteFolders.Select(i => i.Name).ToArray()),
                ("listBox5", "button25", "button24", () => g.Paths.Select(i => i.Name).ToArray()),
                ("listBox10", "button42", "button41", () => P.FavoriteLink.Select(i => i.Name).ToArray()),
                ("listBox9", "button40", "button38", () => g.FavoriteLink.Select(i => i.Name).ToArray()),
            })
            {
                ListBox list = app.Get<ListBox>(box);
                string[] before = names();
                // Every list has two items. Up from index 1 swaps them, and the second up must
                // leave the top item in place, so the order ends reversed. Two downs restore it,
                // and the selection follows back to index 1.
                list.SelectedIndex = 1;
                app.Click(up);
                app.Click(up);
                Assert.Equal(before.Reverse(), names());
                Assert.Equal(names(), list.Items.Cast<string>());
                app.Click(down);
                app.Click(down);
                Assert.Equal(before, names());
                Assert.Equal(1, list.SelectedIndex);
            }
            // Opened again, the page has no group chosen and so no links to move.
            Page(app, "Расположение");
            // Reopening the page clears the chosen group, so the group's link list is empty and
            // pressing its up button must not throw.
            Assert.Empty(app.Get<ListBox>("listBox9").Items);
            app.Click("button40");
            // Back through the settings button, the page no longer lists a group deleted meanwhile.
            app.Click("button1");
            Task<string> answer = App.Answer();
            // The deletion asks first, and the default OK answer confirms it.
            Menu(app, "G2", "удалитьToolStripMenuItem1_Click");
            Assert.NotNull(answer.Result);
            // Going back to the settings through button4 rebuilds the group list without G2.
            app.Click("button4");
            Assert.Equal(new[] { "G1" }, app.Get<ListBox>("listBox2").Items.Cast<string>());
        }

        [Fact]
        public void RedrawsWithFolderAndGroupIconsDisposeTheOldButtons()
        {
            using App app = Start(() =>
            {
                SettingsExplorer.ViewImageFolder = SettingsExplorer.ViewImageGroup = true;
                P0.FavoriteGroups.Add(Group("G"));
                P0.FavoriteFolders.Add(Folder("top", MakeDir("top")));
            });
            // With icons on for folders and groups, each of eight redraws must dispose every
            // button of the drawing before it.
            for (int i = 0; i < 8; i++)
            {
                Control[] old = Panel(app).Cast<Control>().ToArray();
                app.Click("button1");
                // Gives the redraw, which runs on a pool thread, time to replace the buttons.
                App.Pump(100);
                Assert.All(old, c => Assert.True(c.IsDisposed));
            }
            Assert.Equal(new[] { "G", Full("top") }, Shown(app));
        }

        [Fact]
        public void ProgramLinkIsAddedOpenedLocatedMovedAndDeleted()
        {
            using App app = Start(() => { SettingsExplorer.AskForDeleteFolder = false; P0.FavoriteGroups.Add(Group("G")); });
            string target = Full("prog.sh"), marker = Full("ran"), lnk = Full("prog.lnk");
            File.WriteAllText(target, "#!/bin/sh\ntouch '" + marker + "'\n");
            Process.Start("chmod", "+x " + target).WaitForExit();
            // Builds the smallest shortcut that Shell32.ShellLinkObject can read: a 0x4C-byte
            // header, then a 0x1C-byte LinkInfo header, then the NUL-terminated target path.
            byte[] path = Encoding.Default.GetBytes(target + "\0"), data = new byte[0x4C + 0x1C + path.Length];
            data[0] = 0x4C;
            // Sets the flags at 0x14 to 2 (HasLinkInfo only), so there is no ID list and LinkInfo
            // starts right at 0x4C.
            data[0x14] = 2;
            // Writes five ints at 0x4C: LinkInfo size, header size 0x1C, flags 1, and two offsets
            // of 0x1C. The reader takes the int at 0x4C + 0x10, which is 0x1C, so the path starts
            // at 0x4C + 0x1C, where it is copied next.
            Buffer.BlockCopy(new[] { 0x1C + path.Length, 0x1C, 1, 0x1C, 0x1C }, 0, data, 0x4C, 20);
            path.CopyTo(data, 0x4C + 0x1C);
            File.WriteAllBytes(lnk, data);

            // The first pass adds the shortcut at the top level, checked on order list listBox10.
            // The second adds the script itself inside group G, checked on listBox9. Both passes
            // must resolve to the same target.
            foreach (var (file, group, list) in new[] { (lnk, (string)null, "listBox10"), (target, "G", "listBox9") })
            {
                if (group != null) Open(app, group);
                PickFile(file);
                Handle(app, "добавитьЯрлыкToolStripMenuItem_Click");
                // The button's Tag is the FavoriteLink object, and the same object must be the
                // only one in the profile's list.
                FavoriteLink link = (FavoriteLink)Panel(app)[target].Tag;
                Assert.Equal((target, "prog.sh", group), (link.Path, link.Name, link.GroupName));
                Assert.Same(link, (group == null ? P.FavoriteLink : P.FavoriteGroups[0].FavoriteLink).Single());
                Open(app, target);
                // The script creates the marker file when it runs. The marker is deleted so the
                // second pass waits for a new run.
                Wait(() => File.Exists(marker));
                File.Delete(marker);
                // Locate selects the link's node in the settings tree. Move selects its name on
                // the order page.
                Menu(app, target, "toolStripMenuItem3_Click");
                Assert.Same(link, app.Get<TreeView>("treeView1").SelectedNode.Tag);
                Menu(app, target, "toolStripMenuItem4_Click");
                Assert.Equal("prog.sh", app.Get<ListBox>(list).SelectedItem);
                app.Click("button1");
                // Going back through button1 closes the group, so the group is opened again before
                // deleting its link.
                if (group != null) Open(app, group);
                Menu(app, target, "toolStripMenuItem7_Click");
                Assert.Empty(P.FavoriteLink.Concat(P.FavoriteGroups[0].FavoriteLink));
            }
        }

        [Fact]
        public void MissingFoldersAreRemovedAfterConfirmation()
        {
            using App app = Start(() =>
            {
                P0.FavoriteFolders.AddRange(new[] { Folder("gone", Full("gone")), Folder("kept", MakeDir("kept")) });
                P0.FavoriteGroups.Add(Group("G", Folder("lost", Full("lost"))));
            });
            // button23 is shown while some favourite folder no longer exists.
            Button button = app.Get<Button>("button23");
            Assert.True(button.Visible);
            // The message also names a missing folder inside a group. Answering No keeps every
            // entry.
            Task<string> answer = App.Answer(DialogResult.No);
            app.Click("button23");
            Assert.Contains(Full("lost"), answer.Result);
            Assert.Equal(2, P.FavoriteFolders.Count);
            answer = App.Answer(DialogResult.Yes);
            // Answering Yes removes the missing folders, both top-level and grouped, keeps
            // existing ones, and hides the button.
            app.Click("button23");
            Assert.Contains(Full("gone"), answer.Result);
            Assert.Empty(P.FavoriteGroups[0].Paths);
            Assert.Equal(new[] { "G", Full("kept") }, Shown(app));
            Assert.False(button.Visible);
        }

        [Fact]
        public void ProfilesAreAddedRenamedMovedAndDeleted()
        {
            using App app = Start();
            Page(app, "Профили");
            ListBox list = app.Get<ListBox>("listBox7");
            TextBox name = app.Get<TextBox>("textBox6");
            void Check(params string[] names)
            {
                Assert.Equal(names, SettingsExplorer.Profiles.Select(p => p.Name));
                Assert.Equal(names, list.Items.Cast<string>());
                Assert.Equal(names, app.Get<ComboBox>("ProfilesComboBox").Items.Cast<string>());
            }
            // Adding A a second time is refused, so only three profiles remain.
            foreach (string profile in new[] { "A", "B", "A" })
            {
                app.Get<TextBox>("textBox7").Text = profile;
                app.Click("button30");
            }
            Check("Основной", "A", "B");
            // The first profile cannot be renamed (button29), moved down (button26) or deleted
            // (button28).
            list.SelectedIndex = 0;
            name.Text = "X";
            app.Click("button29");
            app.Click("button26");
            app.Click("button28");
            Check("Основной", "A", "B");
            list.SelectedIndex = 1;
            Assert.Equal("A", name.Text);
            name.Text = "Work";
            app.Click("button29");
            Check("Основной", "Work", "B");
            // button27 moves B up once. The second press must not move it above the first profile.
            list.SelectedIndex = 2;
            app.Click("button27");
            app.Click("button27");
            Check("Основной", "B", "Work");
            app.Click("button26");
            Check("Основной", "Work", "B");
            // Moving down keeps B selected at index 2, so deleting removes B.
            app.Click("button28");
            Check("Основной", "Work");
            // Another profile's name is refused, so deleting removes the selected profile.
            Profile first = SettingsExplorer.Profiles[0];
            list.SelectedIndex = 1;
            name.Text = "Основной";
            app.Click("button29");
            list.SelectedIndex = 1;
            app.Click("button28");
            Assert.Same(first, SettingsExplorer.Profiles.Single());
        }

        [Fact]
        public void SwitchingProfileShowsItsFavourites()
        {
            using App app = Start(() =>
            {
                P0.FavoriteFolders.Add(Folder("top", MakeDir("top")));
                SettingsExplorer.Profiles.Add(new Profile { Name = "Second", FavoriteGroups = { Group("G", Folder("in", "/")) }, FavoriteFolders = { Folder("other", MakeDir("other")) } });
            });
            // Picking the profile redraws on a pool thread, so the test waits for its group and
            // folder to appear.
            app.Get<ComboBox>("ProfilesComboBox").SelectedItem = "Second";
            Wait(() => Shown(app).SequenceEqual(new[] { "G", Full("other") }));
        }

        static CheckBox Box(App app, string name) => app.Get<CheckBox>(name);
        static NumericUpDown Num(App app, string name) => app.Get<NumericUpDown>(name);

        // The form reads its settings from the working directory.
        static Action In(string dir) => () => Directory.SetCurrentDirectory(dir);

        /// <summary>
        /// Writes the given XML as the settings file of a new directory. The form reads it when
        /// started there.
        /// </summary>
        static string NewDir(string settings)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            File.WriteAllText(Path.Combine(dir, @"Settings\Settings.xml"), settings);
            return dir;
        }

        [Fact]
        public void SettingsSurviveARestart()
        {
            string dir;
            object Controls(App app) => (Box(app, "checkBox2").Checked, Box(app, "checkBox5").Checked, Num(app, "numericUpDown7").Value,
                Num(app, "numericUpDown5").Value, Box(app, "checkBox1").Checked, Box(app, "cbf_TopLeft").Checked, Box(app, "cbg_BottomRight").Checked);
            object Settings() => (SettingsExplorer.ViewImageFolder, SettingsExplorer.DrawGroupFirst, SettingsExplorer.SizeFontFolder,
                SettingsExplorer.Opacity, SettingsExplorer.MaxFind, SettingsExplorer.FolderAlignment, SettingsExplorer.GroupAlignment, P.FavoriteGroups.Single().Paths.Single().GroupName);
            // MaxFind is -1 because checking checkBox1 replaces the 100 chosen just before it.
            object expected = (true, false, 14f, 0.5f, -1, ContentAlignment.TopLeft, ContentAlignment.BottomRight, "G");
            using (App app = Start())
            {
                dir = app.Dir;
                P.FavoriteGroups.Add(Group("G", Folder("in", "/")));
                Box(app, "checkBox2").Checked = true;
                Box(app, "checkBox5").Checked = false;
                Num(app, "numericUpDown7").Value = 14;
                Num(app, "numericUpDown5").Value = 50;
                app.Get<ComboBox>("comboBox3").SelectedItem = "100";
                Assert.Equal(100, SettingsExplorer.MaxFind);
                // Checking checkBox1 shows a warning message, answered here with OK.
                Task<string> answer = App.Answer();
                Box(app, "checkBox1").Checked = true;
                Assert.Contains("зависать", answer.Result);
                app.Call("cbf_Click", Box(app, "cbf_TopLeft"), EventArgs.Empty);
                app.Call("cbg_Click", Box(app, "cbg_BottomRight"), EventArgs.Empty);
                Assert.Equal(expected, Settings());
                // Closing disposes the tray icon, which is shared with later forms, so the tray
                // gets a copy first.
                app.KeepIcon();
                app.Form.Close();
                App.Pump(100);
            }
            using App again = Start(In(dir));
            Assert.Equal(expected, Settings());
            Assert.Equal((true, false, 14m, 50m, true, true, true), Controls(again));
        }

        [Fact]
        public void UnreadableSettingsFileGivesTheDefaults()
        {
            using App app = Start(In(NewDir("<SettingsExplorer><MaxFind>100</MaxFind><Profiles>")));
            // A truncated settings file is not used. MaxFind, the combo box and the profile name
            // keep their defaults.
            Assert.Equal((1000, "1000", "Основной"), (SettingsExplorer.MaxFind, app.Get<ComboBox>("comboBox3").SelectedItem, P.Name));
        }

        [Fact]
        public void SaveOnTrayHidesTheWindowOnCloseAndTrayExitSaves()
        {
            using App app = Start(() => SettingsExplorer.SaveOnTray = true);
            Wait(() => app.Get<NotifyIcon>("notifyIcon").ContextMenu != null);
            MenuItem exit = app.Get<NotifyIcon>("notifyIcon").ContextMenu.MenuItems["exit"];
            app.KeepIcon();
            // With SaveOnTray set, closing only hides the window: the form stays alive, the tray
            // item offers to show it again, and no settings file is written yet.
            app.Form.Close();
            App.Pump(100);
            Assert.False(app.Form.IsDisposed);
            Assert.False(app.Get<bool>("OpenWindow"));
            Assert.Equal("Показать", exit.Parent.MenuItems["hide"].Text);
            Assert.False(File.Exists(@"Settings\Settings.xml"));
            // Exiting from the tray writes the settings and clears notifyIcon.
            exit.PerformClick();
            App.Pump(100);
            Assert.Null(app.Get<NotifyIcon>("notifyIcon"));
            Assert.Contains("<SaveOnTray>true</SaveOnTray>", File.ReadAllText(@"Settings\Settings.xml"));
        }

        [Fact]
        public void OldVersionGroupItemsGetTheirGroupNameAndCanBeDeleted()
        {
            // Settings saved without a GroupName on the group's folders.
            string old = "<SettingsExplorer><AskForDeleteFolder>false</AskForDeleteFolder><Profiles><Profile><Name>Основной</Name><FavoriteGroups><GroupFavoriteFolder><Name>G</Name><Paths><FavoriteFolder><Name>in</Name><Path>/</Path></FavoriteFolder></Paths></GroupFavoriteFolder></FavoriteGroups></Profile></Profiles></SettingsExplorer>";
            using App app = Start(In(NewDir(old)));
            // Loading fills in the group's name, which lets the folder be deleted from inside the
            // group.
            Assert.Equal("G", P.FavoriteGroups[0].Paths[0].GroupName);
            Open(app, "G");
            Menu(app, "/", "удалитьToolStripMenuItem2_Click");
            Assert.Empty(P.FavoriteGroups[0].Paths);
            Assert.Empty(Shown(app));
        }
    }
}
