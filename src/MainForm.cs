/*
 * Loads and saves the application settings, copies them into the form's controls, and runs the
 * background jobs behind the status bar, the tray menu and the system-information page. Settings
 * travel between Settings\Settings.xml and the public fields of SettingsExplorer by reflection,
 * and SetSettings then pushes those values into checkboxes, number boxes and tooltips.
 * ShowCloseWindow moves the window between the taskbar and the tray icon, and the OpenWindow flag
 * records which state it is in. StartUpdateCash and GetPerformance do their work on pool threads
 * and send each change to displayed controls through Invoke, so the form's handle must exist
 * before either is called. SetNotifFavoriteGroup fills the tray menu's profile entries with
 * favorite groups.
 */
using CustomExplorer.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace CustomExplorer
{
    public partial class MainForm : Form
    {
        #region Fields
        /// <summary>
        /// True while the window is shown. ShowCloseWindow flips it, and MainForm_Activated reads
        /// it to decide whether activation should restore the window.
        /// </summary>
        bool OpenWindow = true;
        bool ExitProgramm;
        bool PathDeleted;
        bool Group;
        string NameGroup = "";
        Button MenuShowButton;
        Panel GroupNamePanel;
        TextBox GroupNameBox;
        Image ImageGroup;
        Image ImageFolder;
        double TimeToStart;
        public bool UpdateFavorite;
        bool FirstOpenPerformance = true;
        /// <summary>
        /// Counter for the _Total instance of the Processor category. GetPerformance disposes the
        /// previous counter and creates a new one on every run.
        /// </summary>
        PerformanceCounter performanceCounterCPU;
        List<string> BlackList = new List<string>();
        bool ChangeBlackList;
        List<Task> Tasks = new List<Task>();
        Stopwatch TimeToSpentFind = new Stopwatch();
        /// <summary>
        /// True when no search is running. StartUpdateCash starts a cache refresh only while this
        /// is true.
        /// </summary>
        bool StopFind = true;
        int CountCheck;
        int CountFind;
        int count_work;
        bool PressKey;
        int IndexListBox = -1;
        /// <summary>
        /// Root names of the drives that were ready when GetDisks ran, in the order
        /// DriveInfo.GetDrives returned them.
        /// </summary>
        List<string> Disks = new List<string>();
        bool ViewChanges;
        // Не читаются при поиске по содержимому, пока SearchBinary выключен
        string[] BinaryExtension = { ".exe", ".dll", ".sys", ".bin", ".dat", ".iso", ".img", ".msi", ".cab", ".zip", ".rar", ".7z", ".gz", ".tar", ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".ico", ".mp3", ".wav", ".mp4", ".avi", ".mkv", ".pdf", ".doc", ".xls", ".db", ".so" };
        Widget Widget;

        /// <summary>
        /// Imports the GDI function that builds a rounded-rectangle region. The first four
        /// arguments are the rectangle's edges, and the last two are the width and height of the
        /// ellipse that rounds the corners.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse);

        /// <summary>
        /// Wraps the translation table. SetLang fills it, and TranslateControl takes it by ref so
        /// the struct is not copied at each level of the recursion.
        /// </summary>
        struct Translator
        {
            /// <summary>
            /// Maps a control's current Text to the text that replaces it.
            /// </summary>
            public Dictionary<string, string> Lang;
        }
        #endregion

        #region LoadSettings
        /// <summary>
        /// Every public field of SettingsExplorer is stored as its own element; the current profile
        /// is stored by name. A missing or unreadable file leaves the defaults.
        /// </summary>
        private void LoadSettings()
        {
            // The empty catch swallows every failure, so a malformed file or a value that fails to
            // deserialize stops the loop partway. Fields read before the failure keep their loaded
            // values, and later fields keep their defaults.
            try
            {
                XElement root = XElement.Parse(File.ReadAllText(@"Settings\Settings.xml"));
                // SetValue with a null target requires each public field of SettingsExplorer to be
                // static. An instance field would throw, and the catch would end the loading.
                foreach (FieldInfo field in typeof(SettingsExplorer).GetFields())
                {
                    XElement element = root.Element(field.Name);
                    // A missing element leaves the field's current value in place. Profile is
                    // skipped because the file stores only the profile's name, not a Profile
                    // object; the name is resolved after the loop.
                    if (element != null && field.Name != "Profile")
                    {
                        // Each element is deserialized with a root attribute named after the
                        // field, which matches how SaveSettigns writes it, so XmlSerializer
                        // accepts the element name.
                        field.SetValue(null, new XmlSerializer(field.FieldType, new XmlRootAttribute(field.Name)).Deserialize(element.CreateReader()));
                    }
                }
                // This runs after Profiles has been loaded, because the lookup searches those
                // profiles by name. A name that matches no profile sets Profile to null.
                SettingsExplorer.Profile = SettingsExplorer.Profiles.FirstOrDefault(i => i.Name == (string)root.Element("Profile"));
            }
            catch
            {
            }
        }
        #endregion

        #region SaveSettigns
        /// <summary>
        /// Writes each public field of SettingsExplorer except Profile as a child element named
        /// after the field, and then the current profile's name. The result overwrites
        /// Settings\Settings.xml, in the layout LoadSettings reads back.
        /// </summary>
        private void SaveSettigns()
        {
            XElement root = new XElement("SettingsExplorer");
            foreach (FieldInfo field in typeof(SettingsExplorer).GetFields())
            {
                if (field.Name == "Profile") continue;
                // Each field is serialized into its own XDocument, so that document's root element
                // can be moved under the shared root.
                XDocument document = new XDocument();
                // The writer must be disposed before document.Root is read, because closing the
                // writer flushes the serialized element into the document.
                using (XmlWriter writer = document.CreateWriter())
                {
                    new XmlSerializer(field.FieldType, new XmlRootAttribute(field.Name)).Serialize(writer, field.GetValue(null));
                }
                root.Add(document.Root);
            }
            // A null Profile writes an empty Profile element. LoadSettings reads that element back
            // as an empty name.
            root.Add(new XElement("Profile", SettingsExplorer.Profile?.Name));
            // Creates the folder if it is missing and leaves an existing folder unchanged, so Save
            // has a directory to write into on a first run.
            Directory.CreateDirectory("Settings");
            root.Save(@"Settings\Settings.xml");
        }
        #endregion

        #region GetDisks
        /// <summary>
        /// comboBox2 gets an all-drives entry first, so each drive's index there is one higher than
        /// its index in Disks. comboBox4 and Disks list the same drives in the same order.
        /// </summary>
        private void GetDisks()
        {
            comboBox2.Items.Add("Все диски");
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // Drives that are not ready, such as an optical drive with no disc, are left out
                // of all three lists.
                if (drive.IsReady)
                {
                    Disks.Add(drive.Name);
                    comboBox2.Items.Add(drive.Name);
                    comboBox4.Items.Add(drive.Name);
                }
            }
        }
        #endregion

        #region PrintChangesVersion
        /// <summary>
        /// Builds the label from Version.version, which SetSettings sets from the window title.
        /// </summary>
        private void PrintChangesVersion()
        {
            label11.Text = "Версия " + Version.version + ":\n" +
                "- ярлыки программ в избранном и в группах\n" +
                "- виджет избранного на рабочем столе\n" +
                "- профили избранного\n" +
                "- производительность системы";
        }
        #endregion

        #region TranslateControl
        /// <summary>
        /// Walks the control tree depth first. A control whose Text is a key gets the mapped text,
        /// and then each of its children is visited. Lookup uses the dictionary's default comparer,
        /// so a key must match the text exactly, including case. Replaced text is not looked up
        /// again.
        /// </summary>
        private void TranslateControl(Control control, ref Translator t)
        {
            if (t.Lang.ContainsKey(control.Text))
            {
                control.Text = t.Lang[control.Text];
            }
            foreach (Control c in control.Controls)
            {
                TranslateControl(c, ref t);
            }
        }
        #endregion

        #region SetSettings
        private void SetSettings()
        {
            // The window caption is taken from the Title label. Further down, the third
            // space-separated word of the same text is taken as the version.
            Text = Title.Text;
            FullPathCheckBox.Checked = SettingsExplorer.FullPathCheckBox;
            // A MaxFind of -1 means no limit and is shown by checking checkBox1. Any other value
            // selects the entry with the same text in comboBox3.
            if (SettingsExplorer.MaxFind == -1)
            {
                checkBox1.Checked = true;
            }
            else
            {
                comboBox3.SelectedItem = SettingsExplorer.MaxFind.ToString();
            }
            checkBox2.Checked = SettingsExplorer.ViewImageFolder;
            checkBox3.Checked = SettingsExplorer.ViewImageGroup;
            checkBox5.Checked = SettingsExplorer.DrawGroupFirst;
            checkBox6.Checked = SettingsExplorer.ExcludeFolderWindows;
            checkBox7.Checked = SettingsExplorer.ExcludeFolderProgramFiles;
            checkBox8.Checked = SettingsExplorer.ExcludeFolderProgramFilesx86;
            checkBox9.Checked = SettingsExplorer.ExcludeFolderTemp;
            checkBox10.Checked = SettingsExplorer.ExcludeFolderAppData;
            // checkBox11, checkBox15 and checkBox22 show the inverse of their settings, so any
            // code that writes these boxes back must invert the value again.
            checkBox11.Checked = !SettingsExplorer.SaveCashFind;
            checkBox12.Checked = SettingsExplorer.ExcludeFolderPackages;
            checkBox13.Checked = SettingsExplorer.ExcludeFolderMicrosoft;
            checkBox14.Checked = SettingsExplorer.ExcludeFolderAllUsers;
            checkBox15.Checked = !SettingsExplorer.SearchBinary;
            checkBox16.Checked = SettingsExplorer.WriteGroup;
            checkBox17.Checked = SettingsExplorer.AskForDeleteFolder;
            checkBox18.Checked = SettingsExplorer.AskForDeleteGroup;
            checkBox19.Checked = SettingsExplorer.MultiTaskFind;
            checkBox20.Checked = SettingsExplorer.ElapsedWindow;
            checkBox21.Checked = SettingsExplorer.UpdateCashFind;
            checkBox4.Checked = SettingsExplorer.CheckUpdateForStart;
            checkBox22.Checked = !SettingsExplorer.RemoveSystemAdapter;
            checkBox23.Checked = SettingsExplorer.SaveOnTray;
            checkBox24.Checked = SettingsExplorer.EconomyMode;
            checkBox26.Checked = SettingsExplorer.UseWidget;
            // NumericUpDown.Value throws ArgumentOutOfRangeException when the stored value is
            // outside the control's Minimum to Maximum range, and this method has no catch.
            numericUpDown7.Value = (decimal)SettingsExplorer.SizeFontFolder;
            numericUpDown8.Value = (decimal)SettingsExplorer.SizeFontGroup;
            numericUpDown9.Value = SettingsExplorer.TimeDeltaWidget;
            numericUpDown10.Value = (decimal)SettingsExplorer.SizeFontWidget;
            numericUpDown11.Value = SettingsExplorer.HeightFocusWidget;
            // Opacity is stored as a fraction and shown as a percentage, so 0.5 becomes 50.
            numericUpDown12.Value = (decimal)(SettingsExplorer.OpacityWidget * 100);
            ((CheckBox)flowLayoutPanel11.Controls.Find("cbf_" + SettingsExplorer.FolderAlignment, false)[0]).Checked = true;
            ((CheckBox)flowLayoutPanel12.Controls.Find("cbg_" + SettingsExplorer.GroupAlignment, false)[0]).Checked = true;
            numericUpDown5.Value = (decimal)(SettingsExplorer.Opacity * 100);
            // comboBox5 and comboBox6 always start at index 1 and are not set from saved settings.
            comboBox5.SelectedIndex = 1;
            comboBox6.SelectedIndex = 1;
            numericUpDown6.Value = SettingsExplorer.ElapsedRadius;
            Status.Text = "";
            // Takes the third space-separated word of the title and removes newlines. A title such
            // as "X Y 1.2\n" gives "1.2". A title with fewer than three words throws
            // IndexOutOfRangeException.
            Version.version = Title.Text.Split(' ')[2].Replace("\n", "");
            // button14 starts disabled when Settings\CashFind.cfg does not exist.
            if (!File.Exists(@"Settings\CashFind.cfg"))
            {
                button14.Enabled = false;
            }

            // A single ToolTip serves all the hints below.
            ToolTip tooltip = new ToolTip();
            tooltip.InitialDelay = 50;
            // Setting AutomaticDelay recalculates the other three delays from it. For that reason
            // ReshowDelay and AutoPopDelay are assigned after it; if it were moved last,
            // AutoPopDelay would fall back to ten times 50 ms instead of 30 s.
            tooltip.AutomaticDelay = 50;
            tooltip.ReshowDelay = 50;
            tooltip.AutoPopDelay = 30000;
            tooltip.SetToolTip(checkBox19, "Может ускорить поиск в несколько раз,\nно потребует больших ресурсов компьютера");
            tooltip.SetToolTip(checkBox6, "Может ускорить поиск более чем на 50%");
            tooltip.SetToolTip(checkBox7, "Может ускорить поиск более чем на 10%");
            tooltip.SetToolTip(checkBox8, "Может ускорить поиск более чем на 10%");
            tooltip.SetToolTip(checkBox9, "Может ускорить поиск более чем на 5%");
            tooltip.SetToolTip(checkBox10, "Может ускорить поиск более чем на 20%\nТакже исключится системная папка Temp");
            tooltip.SetToolTip(checkBox12, "Может ускорить поиск более чем на 3%");
            tooltip.SetToolTip(checkBox13, "Может ускорить поиск более чем на 30%\nИсключает папки \"All Users\\Microsoft\" и \"Все пользователи\\Microsoft\"");
            tooltip.SetToolTip(checkBox14, "Может ускорить поиск более чем на 30%\nИсключает папки \"All Users\" и \"Все пользователи\",\nтак же системную папку Microsoft");
            tooltip.SetToolTip(checkBox21, "Будет производится обновление кэша поиска\nдля уменьшения времени поиска раз в час\nпри запуске программы");
            tooltip.SetToolTip(button7, "При первом запуске поиск будет\nдольше");
            // Builds the checkBox15 hint from BinaryExtension with eight extensions per line. When
            // the counter reaches 8, a newline goes in before the next entry. The 30 extensions
            // give lines of 8, 8, 8 and 6, and the text ends with a trailing ", ".
            string find_ext = "";
            int counter = 0;
            foreach (string ext in BinaryExtension)
            {
                if (counter == 8)
                {
                    counter = 0;
                    find_ext += "\n";
                }
                find_ext += ext + ", ";
                counter++;
            }
            tooltip.SetToolTip(checkBox15, find_ext);
            tooltip.SetToolTip(comboBox5, "Максимальный размер файла в котором будет искаться совпадение");
            tooltip.SetToolTip(comboBox6, "Учитывать регистр или нет");
            tooltip.SetToolTip(textBox5, "Расширение файла в котором нужно искать (без \".\")");
            tooltip.SetToolTip(listBox6, "Группы");
            tooltip.SetToolTip(listBox5, "Папки в группе");
            tooltip.SetToolTip(checkBox24, "При сворачивании приложения в трей,\nне будет обновляться производительность\nсистемы (нагрузка процессора, использование\nоперативной памяти, получение и\nотправка данных на сетевых адаптерах и тд.)");
            // comboBox7's index is the same number as SelectedIconGroup. SetIconGroupFolder maps
            // that number to an image and puts the image on button32.
            comboBox7.SelectedIndex = SettingsExplorer.SelectedIconGroup;
            SetIconGroupFolder();
            StatusLabel.Text = "";
            // Only MiddleLeft, MiddleCenter and MiddleRight map to comboBox8 indexes 0, 1 and 2.
            // Any other alignment leaves the combo box unchanged.
            if(SettingsExplorer.AlignmentWidget == ContentAlignment.MiddleLeft)
            {
                comboBox8.SelectedIndex = 0;
            }
            if (SettingsExplorer.AlignmentWidget == ContentAlignment.MiddleCenter)
            {
                comboBox8.SelectedIndex = 1;
            }
            if (SettingsExplorer.AlignmentWidget == ContentAlignment.MiddleRight)
            {
                comboBox8.SelectedIndex = 2;
            }
        }
        #endregion

        #region CloseNotif
        /// <summary>
        /// Releases the tray icon image and the NotifyIcon, then sets the field to null.
        /// ShowCloseWindow, MainForm_Activated and SetNotifFavoriteGroup all dereference
        /// notifyIcon, so none of them may run after this.
        /// </summary>
        private void CloseNotif()
        {
            notifyIcon.Icon.Dispose();
            notifyIcon.Dispose();
            notifyIcon = null;
        }
        #endregion

        #region NotifyIcon_DoubleClick
        private void NotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            ShowCloseWindow();
        }
        #endregion

        #region exit_Click
        private void exit_Click(object sender, EventArgs e)
        {
            CloseProgramm();
        }
        #endregion

        #region ShowCloseWindow
        /// <summary>
        /// Toggles between hidden and shown, with OpenWindow holding the current state. Hiding
        /// minimizes the window and removes its taskbar button, so only the tray icon remains;
        /// showing reverses both. The tray toggle item is found by its exact current text, "Скрыть"
        /// or "Показать". If neither text matches, the label stays unchanged while the window state
        /// still flips.
        /// </summary>
        private void ShowCloseWindow()
        {
            if (OpenWindow)
            {
                WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;
                OpenWindow = false;
                foreach(MenuItem item in notifyIcon.ContextMenu.MenuItems)
                {
                    if(item.Text == "Скрыть")
                    {
                        item.Text = "Показать";
                        break;
                    }
                }
                // In economy mode the performance timer stops while the window is hidden. Showing
                // re-enables the timer whatever the setting is.
                if (SettingsExplorer.EconomyMode)
                {
                    PerformanceTimer.Enabled = false;
                }
            }
            else
            {
                ShowInTaskbar = true;
                WindowState = FormWindowState.Normal;
                OpenWindow = true;
                foreach (MenuItem item in notifyIcon.ContextMenu.MenuItems)
                {
                    if (item.Text == "Показать")
                    {
                        item.Text = "Скрыть";
                        break;
                    }
                }
                PerformanceTimer.Enabled = true;
            }
        }
        #endregion

        #region hide_Click
        private void hide_Click(object sender, EventArgs e)
        {
            ShowCloseWindow();
        }
        #endregion

        #region MainForm_Activated
        /// <summary>
        /// Activating a hidden window (OpenWindow false) shows it through ShowCloseWindow. Skipped
        /// while the tray menu is not yet built, and for a shown window, so that a maximized one
        /// stays maximized.
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            // The ContextMenu check comes first, so ShowCloseWindow, which walks
            // ContextMenu.MenuItems, never runs before the tray menu exists.
            if (notifyIcon.ContextMenu == null || OpenWindow)
            {
                return;
            }
            ShowCloseWindow();
        }
        #endregion

        #region SetIconGroupFolder
        /// <summary>
        /// Only values 0 and 1 choose a group image. Any other value keeps ImageGroup as it was,
        /// which is null on the first call, and that value goes onto button32. The folder image is
        /// always the same.
        /// </summary>
        private void SetIconGroupFolder()
        {
            if(SettingsExplorer.SelectedIconGroup == 0)
            {
                ImageGroup = Resources.group1;
            }
            if (SettingsExplorer.SelectedIconGroup == 1)
            {
                ImageGroup = Resources.group_4;
            }
            button32.BackgroundImage = ImageGroup;
            ImageFolder = Resources.icon_folder_1;
        }
        #endregion

        #region StartUpdateCash
        /// <summary>
        /// Starts a background refresh of the search cache only when the setting is on, at least an
        /// hour has passed, no refresh is running and no search is running. Three pool tasks share
        /// UpdateCashFind.StopFind, where 0 means running. The worker task does the update. One
        /// watcher animates the status text every 250 ms, and another pulses the label's text
        /// color. Both watchers stop once StopFind leaves 0.
        /// </summary>
        private void StartUpdateCash()
        {
            if (SettingsExplorer.UpdateCashFind)
            {
                // Both sides are UTC, because the refresh stores DateTime.UtcNow. A last refresh
                // 59 minutes ago does nothing; one 60 or more minutes ago starts a new refresh.
                if ((DateTime.UtcNow - SettingsExplorer.LastUpdateCashFind).TotalMinutes >= 60)
                {
                    if (!UpdateCashFind.Find)
                    {
                        if (StopFind)
                        {
                            StatusLabel.Text = "Подгрузка кэша...";
                            Stopwatch time = new Stopwatch();
                            time.Start();
                            // StopFind is reset to 0 before any task starts, so both watcher loops
                            // see the refresh as running from their first check.
                            UpdateCashFind.StopFind = 0;
                            Task.Run(() =>
                            {
                                Console.WriteLine("Start UpdateCashFind.Update");
                                // Find stays true for the whole of Update, and the !Find check
                                // above uses it to refuse overlapping refreshes.
                                UpdateCashFind.Find = true;
                                UpdateCashFind.Update();
                                UpdateCashFind.Find = false;
                                Console.WriteLine("End UpdateCashFind.Update");
                                // This only moves 0 to 1. If StopFind became 2 while Update ran,
                                // that value is kept, and the status task shows its interruption
                                // message.
                                if (UpdateCashFind.StopFind == 0) { UpdateCashFind.StopFind = 1; }
                                // The timestamp is updated for interrupted runs too, so the next
                                // refresh waits another hour either way.
                                SettingsExplorer.LastUpdateCashFind = DateTime.UtcNow;
                                time.Stop();
                            });

                            Task.Run(() =>
                            {
                                // Cycles the label through the dot variants every 250 ms, from
                                // three dots to none, then one, two and three again. If the label
                                // was changed to some other text elsewhere, no branch matches and
                                // that text is left alone.
                                while (UpdateCashFind.StopFind == 0)
                                {
                                    Invoke(new Action(() =>
                                    {
                                        if (StatusLabel.Text == "Подгрузка кэша...")
                                        {
                                            StatusLabel.Text = "Подгрузка кэша";
                                        }
                                        else if (StatusLabel.Text == "Подгрузка кэша")
                                        {
                                            StatusLabel.Text = "Подгрузка кэша.";
                                        }
                                        else if (StatusLabel.Text == "Подгрузка кэша.")
                                        {
                                            StatusLabel.Text = "Подгрузка кэша..";
                                        }
                                        else if (StatusLabel.Text == "Подгрузка кэша..")
                                        {
                                            StatusLabel.Text = "Подгрузка кэша...";
                                        }
                                    }));
                                    Thread.Sleep(250);
                                }
                                if (UpdateCashFind.StopFind == 2)
                                {
                                    Invoke(new Action(() =>
                                    {
                                        StatusLabel.Text = "Подгрузка кэша прервана";
                                    }));
                                }
                                else
                                {
                                    Invoke(new Action(() =>
                                    {
                                        StatusLabel.Text = string.Format("Подгрузка кэша завершена ({0} с.)", Math.Round(time.Elapsed.TotalSeconds, 2));
                                    }));
                                }
                                // The final message stays for two seconds before the label is
                                // cleared.
                                Thread.Sleep(2000);
                                Invoke(new Action(() =>
                                {
                                    StatusLabel.Text = "";
                                }));
                            });
                            Task.Run(() =>
                            {
                                // The color pulses with a 3000 ms period. n is 1500, and proc = |t
                                // mod 3000 − 1500| / 1500 runs from 1 down to 0 and back to 1. The
                                // color is therefore endColor at t = 0, the label's starting color
                                // at 1500 ms, and endColor again at 3000 ms; at t = 750 ms proc is
                                // 0.5, halfway between.
                                int delay = 3000;
                                Control c = StatusLabel;
                                // The starting color is read through Invoke because this task runs
                                // off the UI thread.
                                Color backColor = (Color)Invoke(new Func<Color>(() => StatusLabel.BackColor));
                                Color endColor = Color.Black;
                                bool changeBack = false;

                                Stopwatch sw = new Stopwatch();
                                sw.Start();

                                short n = (short)Math.Round(delay * 0.5);
                                while (UpdateCashFind.StopFind == 0)
                                {
                                    // Each step also waits for the UI thread through the
                                    // synchronous Invoke, so the real step rate is Sleep(1) plus
                                    // however long the UI thread takes.
                                    Thread.Sleep(1);
                                    double proc = (double)Math.Abs((sw.ElapsedMilliseconds % delay) - n) / n;
                                    // Each channel is interpolated linearly. With a start channel
                                    // of 255 and a black end, proc 0.5 gives round(−127.5) = −128,
                                    // and 255 − 128 = 127.
                                    int R = (short)Math.Round((endColor.R - backColor.R) * proc) + backColor.R;
                                    int G = (short)Math.Round((endColor.G - backColor.G) * proc) + backColor.G;
                                    int B = (short)Math.Round((endColor.B - backColor.B) * proc) + backColor.B;
                                    Color color = Color.FromArgb(R, G, B);
                                    if (changeBack)
                                    {
                                        // These assignments run on the pool thread, so they go
                                        // through Invoke.
                                        Invoke(new Action(() => c.BackColor = color));
                                    }
                                    else
                                    {
                                        Invoke(new Action(() => c.ForeColor = color));
                                    }
                                }
                                // After the loop the text color goes back to black; the status
                                // task above handles the final text.
                                Invoke(new Action(() => c.ForeColor = Color.Black));
                            });
                        }
                    }
                }
            }
        }
        #endregion

        #region SetLang
        /// <summary>
        /// Reads "key=value" lines; the first occurrence of a key wins. A line without "=" is
        /// skipped, and text after a second "=" is dropped. The literal sequence \n becomes a
        /// newline.
        /// </summary>
        private void SetLang()
        {
            Translator t;
            t.Lang = new Dictionary<string, string>();
            // When test.txt is missing, the table stays empty and the walk below changes no text.
            if (File.Exists("test.txt"))
            {
                foreach (string line in File.ReadAllLines("test.txt"))
                {
                    string[] w = line.Split('=');
                    if (w.Length > 1 && !t.Lang.ContainsKey(w[0]))
                    {
                        t.Lang.Add(w[0], w[1].Replace("\\n", "\n"));
                    }
                }
            }
            // Only the form's own control tree is walked. Tooltips and tray menu items are not
            // Controls, so their text stays unchanged.
            foreach (Control c in Controls)
            {
                TranslateControl(c, ref t);
            }
        }
        #endregion

        #region AddMenuSystemInfo
        /// <summary>
        /// Adds one name/value row under a collapsible heading in flowLayoutPanel20. The heading
        /// text is also the Name of its hidden FlowLayoutPanel. Later calls with the same menu
        /// string find that panel by name and append rows to it, and Menu_lb_LinkClicked uses the
        /// same name to toggle it. top_menu sets the heading's top margin only when the section is
        /// created. The method is called from a pool thread, so controls are built there and
        /// attached to the form through Invoke.
        /// </summary>
        private void AddMenuSystemInfo(string menu, string text_1, string text_2, int width, int left = 0, int top = 0, int top_menu = 0)
        {
            // Find searches only direct children and matches control names without regard to case.
            // The headings are all named "linkLabel11", so for any other menu string only the
            // section panel can match.
            Control[] menu_list = flowLayoutPanel20.Controls.Find(menu, false);

            if (menu_list.Length == 0)
            {
                LinkLabel menu_lb = new LinkLabel();
                menu_lb.ActiveLinkColor = Color.DimGray;
                menu_lb.AutoSize = true;
                menu_lb.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
                menu_lb.LinkBehavior = LinkBehavior.NeverUnderline;
                menu_lb.LinkColor = Color.Black;
                menu_lb.Location = new Point(3, 237);
                menu_lb.Margin = new Padding(0, top_menu, 0, 0);
                menu_lb.Name = "linkLabel11";
                menu_lb.Size = new Size(106, 16);
                menu_lb.TabIndex = 25;
                menu_lb.TabStop = true;
                menu_lb.Text = menu;
                menu_lb.VisitedLinkColor = Color.White;
                menu_lb.LinkClicked += Menu_lb_LinkClicked;
                menu_lb.MouseEnter += linkLabel5_MouseEnter;
                menu_lb.MouseLeave += linkLabel5_MouseLeave;

                FlowLayoutPanel menu_fl = new FlowLayoutPanel();

                menu_fl.Name = menu;
                Panel a = AddSystemInfo(text_1, text_2, width, left, top);
                menu_fl.Controls.Add(a);
                // The starting height fits the first row, and AutoSize lets the panel grow as
                // later rows are added.
                menu_fl.Height = a.Height + a.Margin.Top;
                menu_fl.Width = flowLayoutPanel20.Width - 10;
                // New sections start collapsed and open when their heading is clicked.
                menu_fl.Visible = false;
                menu_fl.AutoSize = true;
                menu_fl.FlowDirection = FlowDirection.TopDown;
                Invoke(new Action(() =>
                {
                    flowLayoutPanel20.Controls.Add(menu_lb);
                    flowLayoutPanel20.Controls.Add(menu_fl);
                    // SystemGroup is enlarged only when the list would overflow it, and then by
                    // the row height plus the heading's top margin.
                    if (flowLayoutPanel20.Height + a.Height > SystemGroup.Height)
                    {
                        SystemGroup.Height += a.Height + top_menu;
                    }
                }));
            }
            else
            {
                // An existing section receives the new row. menu_list is found on the calling
                // thread, but the panel is changed only inside Invoke.
                Panel a = AddSystemInfo(text_1, text_2, width, left, top);
                Invoke(new Action(() =>
                {
                    menu_list[0].Controls.Add(a);
                }));
            }
        }
        #endregion

        #region Menu_lb_LinkClicked
        /// <summary>
        /// Finds the panel whose Name equals the clicked heading's text and toggles its visibility.
        /// SystemGroup then grows or shrinks by the panel's current height plus 10, so opening and
        /// then closing a section with an unchanged height restores the original size.
        /// </summary>
        private void Menu_lb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel l = (LinkLabel)sender;
            Control c = flowLayoutPanel20.Controls.Find(l.Text, false)[0];
            c.Visible = !c.Visible;
            if (c.Visible)
            {
                SystemGroup.Height += c.Height + 10;
            }
            else
            {
                SystemGroup.Height -= c.Height + 10;
            }
        }
        #endregion

        #region AddSystemInfo
        /// <summary>
        /// Builds an 18-pixel-high row with the name on the left and the value placed at x = width
        /// − left. Each label is as wide as its measured text. The panel width simplifies to
        /// label_2.Width + width − left, so the value ends at the panel's right edge. For example,
        /// width 320 and left 50 put the value at x = 270. A width of 0 makes the panel exactly as
        /// wide as the two texts.
        /// </summary>
        private Panel AddSystemInfo(string text_1, string text_2, int width, int left = 0, int top = 0)
        {
            Panel panel = new Panel();
            panel.Height = 18;
            panel.Margin = new Padding(left, top, 0, 0);
            Label label_1 = new Label();
            label_1.Text = text_1;
            label_1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            // TextRenderer measures the text in this font, so the label is wide enough for its
            // text on one line.
            label_1.Width = TextRenderer.MeasureText(text_1, label_1.Font).Width;
            label_1.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            Label label_2 = new Label();
            label_2.Text = text_2;
            label_2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            label_2.Width = TextRenderer.MeasureText(text_2, label_2.Font).Width;
            label_2.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            label_2.Left = width - left;
            if (width == 0)
            {
                panel.Width = label_1.Width + label_2.Width;
            }
            else
            {
                panel.Width = label_1.Width + label_2.Width + (width - label_1.Width - left);
            }
            panel.Controls.Add(label_1);
            panel.Controls.Add(label_2);
            Invoke(new Action(() =>
            {
            }));
            return panel;
        }
        #endregion

        #region GetPerformance
        /// <summary>
        /// Collects hardware data on a pool thread and shows it in two places: one tile per network
        /// adapter in flowLayoutPanel18, and grouped detail rows plus fixed labels. Old tiles
        /// tagged "Network" are removed first, so a refresh replaces the tiles instead of adding a
        /// second set. Before reading CPU and GPU values, the task polls until Performance has
        /// filled in their names.
        /// </summary>
        private void GetPerformance()
        {
            Task.Run(() =>
            {
                // The previous counter is disposed before the new one is made, so repeated
                // refreshes leave one live counter.
                performanceCounterCPU?.Dispose();
                performanceCounterCPU = new PerformanceCounter();
                performanceCounterCPU.CategoryName = "Processor";
                performanceCounterCPU.CounterName = "% Processor Time";
                performanceCounterCPU.InstanceName = "_Total";

                // Performance.Init runs before any Performance data is read below.
                Performance.Init();

                // Tiles are collected first and removed afterwards, because removing controls
                // while enumerating the same Controls collection would change it under the loop.
                List<Control> remove = new List<Control>();
                foreach (Control control in flowLayoutPanel18.Controls)
                {
                    if (control.Tag.ToString() == "Network") { remove.Add(control); }
                }
                Invoke(new Action(() =>
                {
                    foreach (Control control in remove) { flowLayoutPanel18.Controls.Remove(control); control.Dispose(); }
                }));
                foreach (KeyValuePair<string, List<long>> ap in Performance.AdapterNetworkInterface.GetAdapters())
                {
                    FlowLayoutPanel flowLayoutPanel_adapters = new FlowLayoutPanel();
                    flowLayoutPanel_adapters.FlowDirection = FlowDirection.TopDown;
                    flowLayoutPanel_adapters.Size = new Size(225, 49);
                    flowLayoutPanel_adapters.BackColor = Color.FromArgb(93, 120, 149);
                    flowLayoutPanel_adapters.Tag = "Network";
                    flowLayoutPanel_adapters.Name = ap.Key;
                    Label label_title = new Label();
                    label_title.AutoEllipsis = true;
                    label_title.Text = ap.Key;
                    label_title.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
                    label_title.Size = new Size(225, 20);
                    label_title.Name = "Title";
                    Label label_data = new Label();
                    label_data.AutoEllipsis = true;
                    // Each adapter's value list is shown as index 1 followed by index 0, each
                    // formatted by RoundByte.
                    label_data.Text = "О:" + RoundByte(ap.Value[1]) + "/c. П:" + RoundByte(ap.Value[0]) + "/c.";
                    label_data.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
                    label_data.Size = new Size(225, 20);
                    label_data.Name = "Speed";
                    flowLayoutPanel_adapters.Controls.Add(label_title);
                    flowLayoutPanel_adapters.Controls.Add(label_data);
                    Invoke(new Action(() =>
                    {
                        // Reset and clear run for every adapter, so the details list is rebuilt
                        // from a fixed base height. The cleared rows are disposed.
                        SystemGroup.Height = 200;
                        Control[] cleared = flowLayoutPanel20.Controls.Cast<Control>().ToArray();
                        flowLayoutPanel20.Controls.Clear();
                        foreach (Control control in cleared) { control.Dispose(); }
                        flowLayoutPanel18.Controls.Add(flowLayoutPanel_adapters);
                    }));
                }
                // Waits until Performance.Init has filled the processor name. A processor without
                // an L3 cache and a machine that reports no memory slots show zeros.
                while (Performance.CPU.Name == "") { Thread.Sleep(50); }
                // 320 is the row width passed to AddSystemInfo. With left 50 a value starts at x =
                // 270, and with left 100 at x = 220.
                int padding_width = 320;
                // All processor rows share the heading "Процессор " plus the CPU name, so the
                // first call creates the section and the later calls append to it.
                AddMenuSystemInfo("Процессор " + Performance.CPU.Name, "Ядер", string.Format("{0}", Performance.CPU.CoreCount), padding_width, 50, 0, 0);
                AddMenuSystemInfo("Процессор " + Performance.CPU.Name, "Логических ядер", string.Format("{0}", Environment.ProcessorCount), padding_width, 50, 0, 0);
                AddMenuSystemInfo("Процессор " + Performance.CPU.Name, "Базовавая частота", string.Format("{0} МГц", Performance.CPU.BaseClock), padding_width, 50, 0, 0);
                AddMenuSystemInfo("Процессор " + Performance.CPU.Name, "Виртуализация", Performance.CPU.VirtualizationFirmwareEnabled ? "Включена" : "Выключена", padding_width, 50, 0, 0);
                AddMenuSystemInfo("Процессор " + Performance.CPU.Name, "Кэш L1", RoundByte(Performance.CPU.CacheL1), padding_width, 50, 0, 0);
                AddMenuSystemInfo("Процессор " + Performance.CPU.Name, "Кэш L2", RoundByte(Performance.CPU.CacheL2), padding_width, 50, 0, 0);
                AddMenuSystemInfo("Процессор " + Performance.CPU.Name, "Кэш L3", RoundByte(Performance.CPU.CacheL3), padding_width, 50, 0, 0);

                // The top_menu of 25 on a section's first row spaces its heading from the section
                // above. Later rows of the same section pass 0, which is not used for an existing
                // section anyway.
                AddMenuSystemInfo("Оперативная память ", "Количество оперативной памяти", RoundByte(Performance.Memory.Total), padding_width, 50, 0, 25);
                AddMenuSystemInfo("Оперативная память ", "Скорость оперативной памяти", string.Format("{0} МГц", Performance.Memory.Speed), padding_width, 50, 0, 0);
                AddMenuSystemInfo("Оперативная память ", "Использовано гнезд", string.Format("{0} / {1}", Performance.Memory.CountInsert, Performance.Memory.MemoryDevices), padding_width, 50, 0, 0);
                // FormFactor is used as an index into Factors, so its value must be a valid index
                // there.
                AddMenuSystemInfo("Оперативная память ", "Форм-фактор", Performance.Memory.Factors[Performance.Memory.FormFactor], padding_width, 50, 0, 0);

                AddMenuSystemInfo("Графический процессор " + Performance.GPU.Name, "Память графического процессора", RoundByte(Performance.GPU.AdapterRAM), padding_width, 50, 0, 25);
                AddMenuSystemInfo("Графический процессор " + Performance.GPU.Name, "Версия драйвера", Performance.GPU.DriverVersion, padding_width, 50, 0, 0);
                AddMenuSystemInfo("Графический процессор " + Performance.GPU.Name, "Текущая частота обновления", string.Format("{0} Гц", Performance.GPU.CurrentRefreshRate), padding_width, 50, 0, 0);

                // The count row creates the section, so the count appears above the per-disk rows.
                AddMenuSystemInfo("Физические диски", "Количество", string.Format("{0}", Performance.Disk.PhDisk.Count), padding_width, 50, 0, 25);
                foreach (KeyValuePair<string, PropertyDataCollection> disk in Performance.Disk.PhDisk)
                {
                    AddMenuSystemInfo("Физические диски", disk.Key, "", padding_width, 50, 0, 25);
                    // Disk size comes from the WMI "Size" property; a drive without media (an
                    // empty card reader) has none and shows 0.
                    AddMenuSystemInfo("Физические диски", "Емкость", RoundByte(Convert.ToInt64(disk.Value["Size"].Value)), padding_width, 100, 0, 25);
                }
                AddMenuSystemInfo("Логические диски", "Количество", string.Format("{0}", Performance.Disk.LgDisk.Count), padding_width, 50, 0, 25);
                foreach (KeyValuePair<string, DriveInfo> disk in Performance.Disk.LgDisk)
                {
                    // A width of 100 with left 50 places the drive name at x = 50, closer to its
                    // label than the other values.
                    AddMenuSystemInfo("Логические диски", "Диск", disk.Value.Name, 100, 50, 0, 0);
                    AddMenuSystemInfo("Логические диски", "Емкость", RoundByte(disk.Value.TotalSize), padding_width, 100, 0, 0);
                }

                AddMenuSystemInfo("Сетевое оборудование", "Количество", string.Format("{0}", Performance.AdapterNetworkInterface.CountAdapters), padding_width, 50, 0, 25);
                foreach (KeyValuePair<string, List<long>> ap in Performance.AdapterNetworkInterface.GetAdapters())
                {
                    AddMenuSystemInfo("Сетевое оборудование", ap.Key, "", padding_width, 50, 0, 0);
                    AddMenuSystemInfo("Сетевое оборудование", "IPv4 адрес", Performance.AdapterNetworkInterface.AdapterIPv4[ap.Key], padding_width, 100, 0, 0);
                    AddMenuSystemInfo("Сетевое оборудование", "MAC адрес", Performance.AdapterNetworkInterface.AdapterMAC[ap.Key], padding_width, 100, 0, 0);
                }

                // Fills the fixed labels with the same values as the rows. It then adds the
                // refresh link as the last item of the list and grows SystemGroup by the link's
                // height plus its 50-pixel top margin.
                Invoke(new Action(() =>
                {
                    label34.Text = RoundByte(Performance.Memory.Total);
                    label35.Text = string.Format("{0} МГц", Performance.Memory.Speed);
                    label29.Text = string.Format("{0} / {1}", Performance.Memory.CountInsert, Performance.Memory.MemoryDevices);
                    label36.Text = Performance.Memory.Factors[Performance.Memory.FormFactor];
                    label25.Text = string.Format("{0} МГц", Performance.CPU.BaseClock);
                    label28.Text = Performance.CPU.VirtualizationFirmwareEnabled ? "Включена" : "Выключена";
                    label47.Text = string.Format("{0}", Performance.CPU.CoreCount);
                    label44.Text = string.Format("{0}", Environment.ProcessorCount);
                    label42.Text = RoundByte(Performance.CPU.CacheL1);
                    label40.Text = RoundByte(Performance.CPU.CacheL2);
                    label38.Text = RoundByte(Performance.CPU.CacheL3);
                    ProcessorGroup.Text = "Процессор - " + Performance.CPU.Name;

                    LinkLabel menu_lb = new LinkLabel();
                    menu_lb.ActiveLinkColor = Color.DimGray;
                    menu_lb.AutoSize = true;
                    menu_lb.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
                    menu_lb.LinkBehavior = LinkBehavior.NeverUnderline;
                    menu_lb.LinkColor = Color.Black;
                    menu_lb.Location = new Point(3, 237);
                    menu_lb.Margin = new Padding(0, 50, 0, 0);
                    menu_lb.Name = "linkLabel11";
                    menu_lb.Size = new Size(106, 16);
                    menu_lb.TabIndex = 25;
                    menu_lb.TabStop = true;
                    menu_lb.Text = "Обновить";
                    menu_lb.VisitedLinkColor = Color.White;
                    // The link runs GetPerformance again, which rebuilds the tiles and the detail
                    // list.
                    menu_lb.LinkClicked += Refresh_LinkClicked;
                    menu_lb.MouseEnter += linkLabel5_MouseEnter;
                    menu_lb.MouseLeave += linkLabel5_MouseLeave;
                    SystemGroup.Height += menu_lb.Height + menu_lb.Margin.Top;
                    flowLayoutPanel20.Controls.Add(menu_lb);
                }));

                // The GPU values wait separately, so processor and memory data appear even if the
                // GPU name arrives later.
                while (Performance.GPU.Name == "") { Thread.Sleep(50); }
                Invoke(new Action(() =>
                {
                    button36.Text = "GPU\n" + Performance.GPU.Name;
                    label55.Text = Performance.GPU.DriverVersion;
                    label53.Text = RoundByte(Performance.GPU.AdapterRAM);
                    label52.Text = string.Format("{0} Гц", Performance.GPU.CurrentRefreshRate);
                    label50.Text = string.Format("{0} Гц", Performance.GPU.MaxRefreshRate);
                }));
            });
        }
        #endregion

        #region Refresh_LinkClicked
        private void Refresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetPerformance();
        }
        #endregion

        #region SetNotifFavoriteGroup
        /// <summary>
        /// Adds one submenu per favorite group that has at least one path, under each profile's
        /// item in the tray's "profiles" submenu. Each folder entry opens through
        /// open_explorer_Click. Every profile needs an item whose Name equals the profile name, or
        /// Find(...)[0] throws. The method only adds items, so group items added earlier remain.
        /// </summary>
        private void SetNotifFavoriteGroup()
        {
            MenuItem profiles = notifyIcon.ContextMenu.MenuItems.Find("profiles", false)[0];
            foreach (Profile profile in SettingsExplorer.Profiles)
            {
                MenuItem profile_item = profiles.MenuItems.Find(profile.Name, false)[0];
                foreach (GroupFavoriteFolder group_folder in profile.FavoriteGroups)
                {
                    // Groups with no paths get no submenu.
                    if(group_folder.Paths.Count != 0)
                    {
                        MenuItem group = new MenuItem();
                        group.Name = "group";
                        group.Text = group_folder.Name;
                        // Tag holds the group or folder object, so click handlers can read it from
                        // the MenuItem.
                        group.Tag = group_folder;
                        foreach (FavoriteFolder folder in group_folder.Paths)
                        {
                            MenuItem item = new MenuItem();
                            item.Name = "folder";
                            item.Text = folder.Name;
                            item.Tag = folder;
                            item.Click += new EventHandler(open_explorer_Click);
                            group.MenuItems.Add(item);
                        }
                        // Menu items are built on the calling thread. Only attaching a group to
                        // its profile item goes through Invoke.
                        Invoke(new Action(() =>
                        {
                            profile_item.MenuItems.Add(group);
                        }));
                    }
                }
            }
        }
        #endregion
    }
}
