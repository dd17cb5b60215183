/*
 * Part of MainForm that handles favourite groups, the file search and several settings and
 * navigation handlers. A search starts in StartFind: it reads the query and filters from the
 * controls, builds the excluded folders with GetBlackList, and runs FindPath on a pool task.
 * FindPath walks folders depth-first, either inline or with a new thread per folder. Workers and
 * the UI timer share CountCheck, CountFind, count_work, StopFind and the BlackList cache.
 * timerFind_Tick polls these to show progress, to detect the end of the search and to re-enable
 * the controls. LoadBlackList fills the cache when the Find tab opens, and SaveBlackList writes it
 * back only after a folder has been added.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CustomExplorer
{
    public partial class MainForm : Form
    {
        // Удаляет указанную группу
        private void удалитьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the first group whose name equals NameGroup is removed. If none matches,
            // nothing changes, and Group and NameGroup keep their values.
            foreach (GroupFavoriteFolder gff in SettingsExplorer.Profile.FavoriteGroups)
            {
                if (NameGroup == gff.Name)
                {
                    // Remove is followed straight away by return, so the foreach never moves on
                    // past the change to the list it is enumerating.
                    SettingsExplorer.Profile.FavoriteGroups.Remove(gff);
                    GetFavoriteFolder();
                    Group = false;
                    NameGroup = "";
                    Status.Text = "";
                    return;
                }
            }
        }

        /// <summary>
        /// Подтверждение создания группы по Y
        /// </summary>
        private void CreateGroup_Click(object sender, EventArgs e)
        {
            // An empty name works as a cancel: the panel is closed and no group is added.
            if (GroupNameBox.Text == "")
            {
                GroupNamePanel.Dispose();
                // The field is cleared so no reference to the disposed panel remains.
                GroupNamePanel = null;
                return;
            }
            GroupFavoriteFolder favorite = new GroupFavoriteFolder();

            // The duplicate check is an exact, case-sensitive comparison. On a match the panel
            // stays open so the name can be edited.
            foreach (GroupFavoriteFolder gff in SettingsExplorer.Profile.FavoriteGroups)
            {
                if (gff.Name == GroupNameBox.Text)
                {
                    MessageBox.Show("Такая группа уже есть!", "Информация");
                    return;
                }
            }

            // The name is read from the first control of GroupNamePanel.
            favorite.Name = GroupNamePanel.Controls[0].Text;
            SettingsExplorer.Profile.FavoriteGroups.Add(favorite);
            GroupNamePanel.Dispose();
            GroupNamePanel = null;
            GetFavoriteFolder();
        }

        /// <summary>
        /// Подтверждение создания группы по переносу
        /// </summary>
        private void EnterCreate(object sender, KeyEventArgs e)
        {
            // Same steps as CreateGroup_Click, run when Return is pressed in the name box. Other
            // keys are ignored.
            if (e.KeyCode == Keys.Return)
            {
                if (GroupNameBox.Text == "")
                {
                    GroupNamePanel.Dispose();
                    GroupNamePanel = null;
                    return;
                }
                GroupFavoriteFolder favorite = new GroupFavoriteFolder();

                foreach (GroupFavoriteFolder gff in SettingsExplorer.Profile.FavoriteGroups)
                {
                    if (gff.Name == GroupNameBox.Text)
                    {
                        MessageBox.Show("Такая группа уже есть!", "Информация");
                        return;
                    }
                }

                favorite.Name = GroupNamePanel.Controls[0].Text;
                SettingsExplorer.Profile.FavoriteGroups.Add(favorite);
                GroupNamePanel.Dispose();
                GroupNamePanel = null;
                GetFavoriteFolder();
            }
        }

        /// <summary>
        /// Округляет байты в кблайты и прочее
        /// </summary>
        private string RoundByte(long Bytes)
        {
            // The thresholds are powers of 1024. For example, 1536 bytes gives "1.5 Кб". Any value
            // of 1024^4 or more, such as a 2 TB disk, is shown in Тб.
            if (Bytes < Math.Pow(1024, 1))
            {
                // Values under 1024 are printed whole. Negative values also land here.
                return $"{Bytes} Б";
            }
            else if (Bytes < Math.Pow(1024, 2))
            {
                // Float division keeps the fraction, e.g. 1536 / 1024f = 1.5. The interpolation
                // uses the current culture, so the decimal separator may be a comma.
                return $"{Math.Round(Bytes / 1024f, 2)} Кб";
            }
            else if (Bytes < Math.Pow(1024, 3))
            {
                return $"{Math.Round(Bytes / Math.Pow(1024, 2), 2)} Мб";
            }
            else if (Bytes < Math.Pow(1024, 4))
            {
                return $"{Math.Round(Bytes / Math.Pow(1024, 3), 2)} Гб";
            }
            return $"{Math.Round(Bytes / Math.Pow(1024, 4), 2)} Тб";
        }

        /// <summary>
        /// Мягкое свечение
        /// </summary>
        async void SoftBlink(Control ctrl, Color c1, Color c2, short CycleTime_ms, bool BkClr)
        {
            // Precomputes N + 1 colour steps from c1 to c2, then pulses the control's back colour
            // forever with 20 ms frames.
            int dlt, j;
            short i, N;
            int[] rr, rg, rb;

            // One step lasts 20 ms, so N is the number of steps in one direction. For example, 500
            // ms gives N = 25 and arrays of 26 entries. CycleTime_ms must be at least 20: with N =
            // 0 the division below is 0/0.
            N = (short)(CycleTime_ms / 20);
            rr = new int[N + 1];
            rg = new int[N + 1];
            rb = new int[N + 1];

            // j gives the direction and the absolute value gives the distance, so each entry moves
            // from c1 toward c2. For example, R 100 → 200 with N = 25 gives i = 5: |−500 / 25| =
            // 20, so 120. i = N gives exactly c2.R. The same pattern repeats for G and B.
            dlt = c1.R - c2.R; j = c1.R < c2.R ? 1 : -1;
            for (i = 0; i <= N; i++)
                rr[i] = c1.R + j * Convert.ToInt32(Math.Abs(Convert.ToDouble(dlt * i) / Convert.ToDouble(N)));
            dlt = c1.G - c2.G; j = c1.G < c2.G ? 1 : -1;
            for (i = 0; i <= N; i++)
                rg[i] = c1.G + j * Convert.ToInt32(Math.Abs(Convert.ToDouble(dlt * i) / Convert.ToDouble(N)));
            dlt = c1.B - c2.B; j = c1.B < c2.B ? 1 : -1;
            for (i = 0; i <= N; i++)
                rb[i] = c1.B + j * Convert.ToInt32(Math.Abs(Convert.ToDouble(dlt * i) / Convert.ToDouble(N)));

            // The loop has no exit. One pass fades c1→c2→c1 over 2·N·20 ms and then rests 2 s.
            // With BkClr false the timing still runs but no colour is set.
            while (true)
            {
                if (BkClr) ctrl.BackColor = c1;
                for (i = 1; i <= N; i++)
                {
                    if (BkClr) ctrl.BackColor = Color.FromArgb(rr[i], rg[i], rb[i]);
                    await Task.Delay(20);
                }
                for (i = N; i >= 1; i--)
                {
                    if (BkClr) ctrl.BackColor = Color.FromArgb(rr[i], rg[i], rb[i]);
                    await Task.Delay(20);
                }
                if (BkClr) ctrl.BackColor = c1;
                await Task.Delay(2000);
            }
        }

        /// <summary>
        /// Проверка на фавориты
        /// </summary>
        private void FullPathCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The option is stored first so that the rebuild of the favourites sees the new value.
            SettingsExplorer.FullPathCheckBox = FullPathCheckBox.Checked;
            GetFavoriteFolder();
        }

        /// <summary>
        /// Кнопка группы (группы навигации)
        /// </summary>
        void DownButtonNavigation(string text)
        {
            // Every control in Navigation is cast to Button, so any other control type there would
            // throw. Buttons are matched by Text, and the matching one gets a shade 30 darker per
            // channel.
            foreach (Button bt in Navigation.Controls)
            {
                if (bt.Text == text)
                {
                    bt.BackColor = Color.FromArgb(63, 90, 119);
                }
                else
                {
                    bt.BackColor = Color.FromArgb(93, 120, 149);
                }
            }
        }

        /// <summary>
        /// Кнопка избранного
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The favourites view is the "Groups" page. Leaving group mode clears the status text
            // before the list is rebuilt.
            tabControl1.SelectedTab = tabControl1.TabPages["Groups"];
            Group = false;
            Status.Text = "";
            GetFavoriteFolder();
            DownButtonNavigation(button1.Text);
        }

        void OpenMenuSettings()
        {
            tabControl1.SelectedTab = tabControl1.TabPages["Settings"];

            // The relative path is resolved against the process's working directory. A missing
            // cache file is reported as "0 Б".
            if (File.Exists(@"Settings\CashFind.cfg"))
            {
                FileInfo file = new FileInfo(@"Settings\CashFind.cfg");
                label10.Text = $"размер кэша: {RoundByte(file.Length)}";
            }
            else
            {
                label10.Text = $"размер кэша: {RoundByte(0)}";
            }
        }

        /// <summary>
        /// Кнопка настроек
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            OpenMenuSettings();
            // The page left open is opened again, so that its lists show the favourites as they are
            // now and the move buttons index the same entries.
            Control page = flowLayoutPanel2.Controls.Cast<Control>().FirstOrDefault(c => c.Visible);
            if (page != null) OpenMenuOnName(page.Text);
            DownButtonNavigation(button4.Text);
        }

        /// <summary>
        /// Рекурсивный поиск
        /// </summary>
        void FindPath(string path, string name, bool FindOnPath, string[] blacklist, string find_inside = "", long max_size = -1, string extension = "", bool reqistr = false)
        {
            // An empty find_inside means a search by name or path: files and folders are listed
            // when their name (or full path) holds the lowercased query.
            void Analyze(string p)
            {
                // Any exception, such as a file that is locked or denied, is swallowed, so one bad
                // entry never stops the walk.
                try
                {
                    if (find_inside == "")
                    {
                        // name arrives already lowercased from StartFind, so lowering the
                        // candidate makes the test case-insensitive. FindOnPath tests the whole
                        // path instead of the last segment.
                        if ((FindOnPath ? p : Path.GetFileName(p)).ToLower().Contains(name))
                        {
                            // Invoke runs the add on the UI thread and blocks this worker until it
                            // is done.
                            Invoke(new Action(() => listBox1.Items.Add(p)));
                            Interlocked.Increment(ref CountFind);
                        }
                    }
                    else if (p.EndsWith(extension, StringComparison.OrdinalIgnoreCase) && (max_size == -1 || new FileInfo(p).Length <= max_size)
                        && (SettingsExplorer.SearchBinary || !BinaryExtension.Contains(Path.GetExtension(p).ToLower())))
                    {
                        // The whole file is read into memory. Only files that passed the
                        // extension, size and binary-extension filters reach this point. An empty
                        // extension passes every file, because EndsWith("") is true.
                        string data = File.ReadAllText(p);
                        // In the case-insensitive mode, StartFind has already lowercased
                        // find_inside, so both sides are compared in lower case.
                        if (!reqistr)
                            data = data.ToLower();

                        if (data.Contains(find_inside))
                        {
                            Invoke(new Action(() => listBox1.Items.Add(p)));
                            Interlocked.Increment(ref CountFind);
                        }
                    }
                }
                catch
                {
                }
                // Every analysed entry is counted, including ones that threw, so CountCheck counts
                // entries tried rather than entries read.
                Interlocked.Increment(ref CountCheck);
            }

            void Worker()
            {
                // This also lowers the priority of the caller's thread when Worker runs inline.
                Thread.CurrentThread.Priority = ThreadPriority.Lowest;
                string[] folders, files;
                // Both listings share one try, so a failure in either adds the folder to the
                // cache.
                try
                {
                    folders = Directory.GetDirectories(path);
                    files = Directory.GetFiles(path);
                }
                catch
                {
                    // A folder that cannot be listed goes to the search cache, once, and is skipped
                    // from now on.
                    lock (BlackList)
                    {
                        if (!BlackList.Contains(path))
                        {
                            BlackList.Add(path);
                            ChangeBlackList = true;
                        }
                    }
                    return;
                }
                // StopFind is checked before each entry, so a stop takes effect at the next entry.
                // Subfolder walks already started finish their current entry first.
                foreach (string folder in folders)
                {
                    if (StopFind) return;
                    // Entries are matched by exact string. Slots switched off in GetBlackList hold
                    // "", which no listed folder path equals, so they exclude nothing.
                    if (!blacklist.Contains(folder) && !BlackList.Contains(folder))
                    {
                        // Folder names are tested only in name search. In content search only
                        // files are read.
                        if (find_inside == "")
                            Analyze(folder);
                        // Recursion is depth-first. It stays on the same thread unless
                        // MultiTaskFind is on, and then each call starts its own thread.
                        FindPath(folder, name, FindOnPath, blacklist, find_inside, max_size, extension, reqistr);
                    }
                }
                foreach (string file in files)
                {
                    if (StopFind) return;
                    Analyze(file);
                }
            }

            // With MultiTaskFind on, every call to FindPath starts its own thread, and the
            // recursion into each subfolder starts a further thread. The priority set here is
            // overridden to Lowest as soon as Worker runs. count_work counts the running threads,
            // so the search is not taken as finished while any of them works.
            if (SettingsExplorer.MultiTaskFind)
            {
                // The counter is raised before the thread exists, so the timer cannot see zero
                // between starting the search and the thread starting.
                Interlocked.Increment(ref count_work);
                Thread th = new Thread(() =>
                {
                    Worker();
                    Interlocked.Decrement(ref count_work);
                });
                th.Priority = ThreadPriority.Highest;
                th.Start();
            }
            else
            {
                Worker();
            }
        }

        /// <summary>
        /// The file is read only while the cache is empty, so a cache already filled in this
        /// session is not replaced.
        /// </summary>
        void LoadBlackList()
        {
            if (File.Exists($@"Settings\CashFind.cfg") && BlackList.Count == 0)
            {
                BlackList.Clear();
                // ReadAllLines splits on "\n" as well, so it reads back the lines that
                // SaveBlackList joins.
                BlackList.AddRange(File.ReadAllLines($@"Settings\CashFind.cfg"));
            }
        }

        void SaveBlackList()
        {
            // Writes only when a path was added and saving is enabled. ChangeBlackList is not
            // reset here, so later calls write again.
            if (ChangeBlackList && SettingsExplorer.SaveCashFind)
            {
                File.WriteAllText($@"Settings\CashFind.cfg", string.Join("\n", BlackList));
            }
        }

        /// <summary>
        /// Кнопка поиска
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            // The cache is loaded when the Find tab opens, so a search started from it skips
            // folders that already failed.
            tabControl1.SelectedTab = tabControl1.TabPages["Find"];
            LoadBlackList();
            DownButtonNavigation(button5.Text);
        }

        /// <summary>
        /// Returns a fixed 11-entry array. Each index is tied to one setting, and a switched-off
        /// entry becomes "" rather than being removed, so the positions never shift.
        /// </summary>
        public static string[] GetBlackList()
        {
            // system_root is the root of the system drive and already ends in a separator, so the
            // folder names below can be appended to it directly. The separator added keeps a path to
            // take the root of where SystemDirectory is empty (Mono), giving "/".
            string system_root = Path.GetPathRoot(Environment.SystemDirectory + Path.DirectorySeparatorChar);

            // The AppData entry removes "\Roaming" from the roaming path, giving its parent
            // AppData folder, which covers Local as well. An unset temp variable interpolates as
            // "".
            string[] black_list = new string[]
            {
                $@"{system_root}Windows",
                $@"{system_root}Program Files",
                $@"{system_root}Program Files (x86)",
                $@"{Environment.GetEnvironmentVariable("temp")}",
                $@"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).Replace(@"\Roaming", "")}",
                $@"{system_root}ProgramData\Packages",
                $@"{system_root}ProgramData\Microsoft",
                $@"{system_root}Users\All Users\Microsoft",
                $@"{system_root}Users\Все пользователи\Microsoft",
                $@"{system_root}Users\All Users",
                $@"{system_root}Users\Все пользователи"
            };

            // ExcludeFolderMicrosoft controls entries 6 to 8 together, and ExcludeFolderAllUsers
            // controls entries 9 and 10.
            if (!SettingsExplorer.ExcludeFolderWindows)
            {
                black_list[0] = "";
            }
            if (!SettingsExplorer.ExcludeFolderProgramFiles)
            {
                black_list[1] = "";
            }
            if (!SettingsExplorer.ExcludeFolderProgramFilesx86)
            {
                black_list[2] = "";
            }
            if (!SettingsExplorer.ExcludeFolderTemp)
            {
                black_list[3] = "";
            }
            if (!SettingsExplorer.ExcludeFolderAppData)
            {
                black_list[4] = "";
            }
            if (!SettingsExplorer.ExcludeFolderPackages)
            {
                black_list[5] = "";
            }
            if (!SettingsExplorer.ExcludeFolderMicrosoft)
            {
                black_list[6] = "";
            }
            if (!SettingsExplorer.ExcludeFolderMicrosoft)
            {
                black_list[7] = "";
            }
            if (!SettingsExplorer.ExcludeFolderMicrosoft)
            {
                black_list[8] = "";
            }
            if (!SettingsExplorer.ExcludeFolderAllUsers)
            {
                black_list[9] = "";
            }
            if (!SettingsExplorer.ExcludeFolderAllUsers)
            {
                black_list[10] = "";
            }

            return black_list;
        }

        // Начало поиска
        private void StartFind()
        {
            // Nothing happens without a query.
            if (textBox1.Text != "")
            {
                // A trailing separator is added so that the text is a folder path and can be
                // searched from its root.
                if (textBox2.Text != "" && textBox2.Text[textBox2.Text.Length-1] != Path.DirectorySeparatorChar)
                {
                    textBox2.Text += Path.DirectorySeparatorChar;
                }
                // проверка пути
                if (!Directory.Exists(textBox2.Text) && comboBox2.SelectedIndex == -1)
                {
                    MessageBox.Show("Такого пути не существует!\n" + textBox2.Text, "Поиск");
                    return;
                }
                if (comboBox2.SelectedIndex == -1 && textBox2.Text == "")
                {
                    return;
                }

                // button7.Name holds the state: "Find" means idle and the click starts a search,
                // "Stop" means running and the click stops it.
                if (button7.Name == "Find")
                {
                    TimeToSpentFind.Restart();
                    TimeToSpentFind.Start();
                    IndexListBox = -1;
                    listBox1.Items.Clear();
                    // Earlier tasks are dropped, not awaited. StopFind = false below lets the new
                    // workers run.
                    Tasks.Clear();
                    GC.Collect();
                    CountCheck = 0;
                    CountFind = 0;
                    StopFind = false;

                    // отключение всех кнопок
                    button7.Name = "Stop";
                    button7.Text = "Остановить";
                    comboBox1.Enabled = false;
                    comboBox2.Enabled = false;
                    comboBox5.Enabled = false;
                    comboBox6.Enabled = false;
                    textBox1.Enabled = false;
                    textBox2.Enabled = false;
                    textBox5.Enabled = false;
                    UpdateCashFind.StopFind = 2;

                    button6.Enabled = false;

                    // Проверка пути
                    bool PathFind = false;
                    // Index 0 makes the name test use the full path. Index 2 selects content
                    // search with its filters. Other indexes search by file name.
                    if (comboBox1.SelectedIndex == 0)
                    {
                        PathFind = true;
                    }
                    // Lowercased once here, because Analyze compares it with lowercased paths.
                    string path_find = textBox1.Text.ToLower();

                    // Черный список по умолчанию для первого поиска
                    string[] black_list = GetBlackList();

                    // Сама информация из файлов
                    string data = textBox1.Text;

                    // Максимальный размер
                    long size = -1;
                    // Расширение
                    string extension = textBox5.Text;
                    // Регистр поиска
                    bool registr = comboBox6.SelectedIndex == 0;

                    // Index 0 is case-sensitive and index 1 lowers the query to match the lowered
                    // file text.
                    if (comboBox6.SelectedIndex == 1)
                    {
                        data = data.ToLower();
                    }

                    // Проверка по фильтру
                    if (comboBox1.SelectedIndex == 2)
                    {
                        // A bare extension gets its dot, e.g. "txt" → ".txt". Text that already
                        // has a dot is kept as typed, and empty text matches any file.
                        if (!textBox5.Text.Contains(".") && textBox5.Text != "")
                        {
                            extension = "." + textBox5.Text;
                        }

                        // Limits of 1, 10, 25, 50 and 100 MiB. For example, index 3 gives 25 ×
                        // 1,048,576 = 26,214,400 bytes. Any other index keeps -1, meaning no
                        // limit.
                        if (comboBox5.SelectedIndex == 1)
                        {
                            size = (long)Math.Pow(1024, 2);
                        }
                        else if (comboBox5.SelectedIndex == 2)
                        {
                            size = 10 * (long)Math.Pow(1024, 2);
                        }
                        else if (comboBox5.SelectedIndex == 3)
                        {
                            size = 25 * (long)Math.Pow(1024, 2);
                        }
                        else if (comboBox5.SelectedIndex == 4)
                        {
                            size = 50 * (long)Math.Pow(1024, 2);
                        }
                        else if (comboBox5.SelectedIndex == 5)
                        {
                            size = 100 * (long)Math.Pow(1024, 2);
                        }
                    }

                    // Запуск поиска
                    Tasks.Add(
                       Task.Run(() =>                          
                       {
                           // The body runs on a pool thread. WinForms controls must be read on
                           // their own thread, so their values are copied through Invoke first.
                           int _comboBox2SelectedIndex = 0;
                           int _comboBox1SelectedIndex = 0;
                           string _comboBox2SelectedItem = "";
                           string _textBox2text = "";

                           Invoke(new Action(() =>
                           {
                               _comboBox2SelectedIndex = comboBox2.SelectedIndex;
                               _comboBox1SelectedIndex = comboBox1.SelectedIndex;
                               _comboBox2SelectedItem = comboBox2.SelectedItem?.ToString() ?? "";
                               _textBox2text = textBox2.Text;
                           }));


                           // -1 searches the typed path and 0 searches every drive in turn. Any
                           // other index uses the selected item's text as the root. Drives that
                           // cannot be listed end up in the cache.
                           if (_comboBox2SelectedIndex == -1)
                           {
                               if (_comboBox1SelectedIndex == 2)
                               {
                                   FindPath(_textBox2text, path_find, PathFind, black_list, data, size, extension, registr);
                                   return;
                               }
                               FindPath(_textBox2text, path_find, PathFind, black_list);
                               return;
                           }
                           if (_comboBox2SelectedIndex == 0)
                           {
                               if (_comboBox1SelectedIndex == 2)
                               {
                                   // With MultiTaskFind on, each FindPath returns at once after
                                   // starting its thread, so all drives are walked in parallel.
                                   foreach (DriveInfo d in DriveInfo.GetDrives())
                                   {
                                       FindPath(d.Name, path_find, PathFind, black_list, data, size, extension, registr);
                                   }
                                   return;
                               }
                               foreach (DriveInfo d in DriveInfo.GetDrives())
                               {
                                   FindPath(d.Name, path_find, PathFind, black_list);
                               }
                               return;
                           }

                           string _drive = _comboBox2SelectedItem.ToString();
                           if (_comboBox1SelectedIndex == 2)
                           {
                               FindPath(_drive, path_find, PathFind, black_list, data, size, extension, registr);
                               return;
                           }
                           FindPath(_drive, path_find, PathFind, black_list);
                       }));
                }
                else
                {
                    // Setting StopFind makes workers leave at their next check. The controls are
                    // unlocked at once, without waiting for the threads to end.
                    Tasks.Clear();
                    TimeToSpentFind.Stop();
                    StopFind = true;
                    // включение всех кнопок
                    comboBox1.Enabled = true;
                    comboBox2.Enabled = true;
                    comboBox5.Enabled = true;
                    comboBox6.Enabled = true;
                    textBox1.Enabled = true;
                    textBox2.Enabled = true;
                    textBox5.Enabled = true;
                    button6.Enabled = true;
                    button7.Text = "Начать";
                    button7.Name = "Find";
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Исключает звук при нажатии
        /// Начать поиск
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key stops the system sound. The search itself starts on KeyUp.
                e.SuppressKeyPress = true;
            }
        }
        private void textBox1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // textBox1 is disabled while a search runs, so Enter here can only start a search,
                // never stop one.
                StartFind();
            }
        }
        private void button7_Click(object sender, EventArgs e)
        {
            // StartFind toggles, so the same button both starts and stops a search.
            StartFind();
        }

        // ТОП расширений по количеству
        void GetStatFind()
        {
            // Counts the found entries by the text after the last '\' and then after the last '.',
            // e.g. "a.tar.gz" → "gz". Keys are case-sensitive.
            Dictionary<string, int> DictStat = new Dictionary<string, int>();

            foreach (string item in listBox1.Items)
            {
                string name = item.Split('\\').Last();
                if (name.Contains("."))
                {
                    string ext = name.Split('.').Last();
                    if (DictStat.ContainsKey(ext))
                    {
                        DictStat[ext]++;
                    }
                    else
                    {
                        DictStat.Add(ext, 1);
                    }
                }
            }

            foreach (var item in DictStat)
            {
                // Output goes to the console only. The flag prints True when an extension occurs
                // more than 100 times.
                System.Console.WriteLine($"{item.Key}: {item.Value} {item.Value > 100}\n");
            }
        }

        /// <summary>
        /// Timer
        /// </summary>
        private void timerFind_Tick(object sender, EventArgs e)
        {
            // The flag is handled here so that the profile and favourites are refreshed on the UI
            // thread.
            if (UpdateFavorite)
            {
                ProfilesComboBox.SelectedItem = SettingsExplorer.Profile.Name;
                SetProfiles();
                GetFavoriteFolder();
                UpdateFavorite = false;
            }
            // Together the first two branches fire once while Ctrl+Shift is held and PressKey is
            // false. PressKey blocks repeats until the keys are released.
            if (
                ModifierKeys == (Keys.Control | Keys.Shift) && !OpenWindow && !PressKey
                )
            {
                PressKey = true;
                ShowCloseWindow();
            }
            else if (
                ModifierKeys == (Keys.Control | Keys.Shift) && !PressKey
                )
            {
                PressKey = true;
                ShowCloseWindow();
            }
            else if (
                ModifierKeys != (Keys.Control | Keys.Shift)
                )
            {
                PressKey = false;
            }

            // While any tracked task is not completed (queued or running), or a search thread
            // works, the search counts as still active. An exception while enumerating Tasks is
            // also treated as active.
            bool cnt = count_work > 0;
            try
            {
                foreach (Task task in Tasks)
                {
                    if (task != null)
                        if (!task.IsCompleted)
                        {
                            cnt = true;
                            break;
                        }
                }
            }
            catch
            {
                cnt = true;
            }

            // count_work is the number of running search threads, and Tasks.Count is the number of
            // tracked tasks.
            label1.Text = $"Всего проверено: {CountCheck}          время поиска: {Math.Round(TimeToSpentFind.Elapsed.TotalSeconds, 1)} сек.          Найдено: {CountFind}          Записей кэша: {BlackList.Count}          Потоки: {count_work} | {Tasks.Count}";
            // -1 means no limit. The stop comes only once CountFind exceeds MaxFind, e.g. 101
            // finds for 100, and workers may add a few more before they see StopFind.
            if (SettingsExplorer.MaxFind != -1 && SettingsExplorer.MaxFind < CountFind && !StopFind)
            {
                StopFind = true;
            }
            // A natural end: no thread or task is busy. The list scrolls to the bottom, e.g. 500
            // items with height 300 and item height 15 gives TopIndex 480.
            if (!cnt && !StopFind)
            {
                StopFind = true;
                Tasks.Clear();
                listBox1.TopIndex = listBox1.Items.Count - listBox1.Height / listBox1.ItemHeight;
            }

            // StopFind stays true after a search, so this block runs on every tick while idle and
            // keeps the controls enabled.
            if (StopFind)
            {
                count_work = 0;
                TimeToSpentFind.Stop();
                // включение всех кнопок
                comboBox1.Enabled = true;
                comboBox5.Enabled = true;
                comboBox2.Enabled = true;
                comboBox6.Enabled = true;
                textBox1.Enabled = true;
                textBox2.Enabled = true;
                textBox5.Enabled = true;
                button6.Enabled = true;
                button7.Text = "Начать";
                button7.Name = "Find";
            }
        }

        /// <summary>
        /// Очищение ОЗУ
        /// </summary>
        private void Collect_Tick(object sender, EventArgs e)
        {
            // Forces a full garbage collection on every tick of this timer.
            GC.Collect();
        }

        /// <summary>
        /// Выбор пути
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            FolderPicker folderPicker = new FolderPicker();
            // IntPtr.Zero passes no owner window. Only a true result is applied, and cancel or
            // null changes nothing.
            Nullable<bool> result = folderPicker.ShowDialog(IntPtr.Zero, false);
            if (result == true)
            {
                // The drive selection is cleared first. Its handler then runs while the text box
                // is still old, so the new path is not wiped.
                comboBox2.SelectedIndex = -1;
                textBox2.Text = folderPicker.ResultPath ?? "";
            }
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A chosen drive empties the typed path, so StartFind sees only one source.
            if (comboBox2.SelectedIndex != -1)
            {
                textBox2.Text = "";
            }
        }

        /// <summary>
        /// Открыть найденные файлы
        /// </summary>
        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem != null)
            {
                // A file opens its containing folder. Anything else, such as a folder, is passed
                // to explorer as it is.
                if (File.Exists(listBox1.SelectedItem.ToString()))
                {
                    Process.Start("explorer", Path.GetDirectoryName(listBox1.SelectedItem.ToString()));
                }
                else
                {
                    Process.Start("explorer", listBox1.SelectedItem.ToString());
                }
            }
        }

        /// <summary>
        /// Кнопка проверки обновлений
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            // The button stays disabled until the check ends, so checks cannot overlap.
            button13.Enabled = false;

            Task task = new Task(() =>
            {
                Version.Check();
                if (!Version.find)
                {
                    // This message box is shown from the pool thread, not the UI thread.
                    MessageBox.Show("Обновлений не найдено!", "Установщик");
                }
                // Re-enabling goes through Invoke because this code runs off the UI thread. Errors
                // from setting Enabled are ignored.
                Invoke(new Action(() => 
                {
                    try
                    {
                        button13.Enabled = true;
                    }
                    catch { }
                }));
            });


            task.Start();
        }

        /// <summary>
        /// Проверять обновления при запуске программы
        /// </summary>
        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.CheckUpdateForStart = checkBox4.Checked;
        }

        private void checkBox10_CheckedChanged(object sender, EventArgs e)
        {
            SettingsExplorer.ExcludeFolderAppData = checkBox10.Checked;
            // Turning the AppData exclusion on also checks checkBox9, which raises its own
            // CheckedChanged. Turning it off leaves checkBox9 unchanged.
            if (!checkBox9.Checked && checkBox10.Checked)
            {
                checkBox9.Checked = true;
            }
        }

        // Загрузка настроек
        void SetSettingsFolder()
        {
            // NumericUpDown.Value throws if a stored size lies outside the control's Minimum and
            // Maximum.
            numericUpDown1.Value = SettingsExplorer.WidthFolder;
            numericUpDown2.Value = SettingsExplorer.HeightFolder;
            numericUpDown3.Value = SettingsExplorer.WidthGroup;
            numericUpDown4.Value = SettingsExplorer.HeightGroup;
        }
        void SetFavoriteGroup()
        {
            // Five lists are cleared but only three are filled. They follow the order of
            // FavoriteGroups, so a list index equals a group index.
            listBox2.Items.Clear();
            listBox6.Items.Clear();
            listBox5.Items.Clear();
            listBox8.Items.Clear();
            listBox9.Items.Clear();
            foreach (GroupFavoriteFolder group in SettingsExplorer.Profile.FavoriteGroups)
            {
                listBox2.Items.Add(group.Name);
                listBox6.Items.Add(group.Name);
                listBox8.Items.Add(group.Name);
            }
        }
        void SetFavoriteFolder()
        {
            listBox4.Items.Clear();
            foreach (FavoriteFolder folder in SettingsExplorer.Profile.FavoriteFolders)
            {
                // A null name is shown as "" so each row still matches its folder's index.
                listBox4.Items.Add(folder.Name ?? "");
            }
        }
        void SetFavoriteLink()
        {
            listBox10.Items.Clear();
            foreach (FavoriteLink folder in SettingsExplorer.Profile.FavoriteLink)
            {
                // As with the folders, a null name is shown as "" and rows keep the order of
                // FavoriteLink.
                listBox10.Items.Add(folder.Name ?? "");
            }
        }
    }
}
