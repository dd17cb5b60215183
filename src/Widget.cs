using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CustomExplorer
{
    /// <summary>
    /// Виджет рабочего стола: a borderless window at the right screen edge with a profile list and
    /// the current profile's groups, folders and links marked WidgetView. Its timer rebuilds it
    /// when UpdateFavorite is set.
    /// </summary>
    public class Widget : Form
    {
        public Image ImageGroup;
        public Image ImageFolder;
        // The first tick fills the widget.
        public bool UpdateFavorite = true;
        // While set, every tick keeps the widget on top.
        public bool TopMostFocus;

        private readonly MainForm mainForm;
        private readonly ComboBox ProfilesComboBox;
        private readonly FlowLayoutPanel RowsPanel;
        private readonly Timer timer;
        // Folder and link rows of closed groups.
        private readonly List<Button> hiddenRows = new List<Button>();

        public Widget(MainForm mainForm)
        {
            this.mainForm = mainForm;

            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.WhiteSmoke;
            Width = 200;

            ProfilesComboBox = new ComboBox();
            ProfilesComboBox.Name = "ProfilesComboBox";
            ProfilesComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ProfilesComboBox.Dock = DockStyle.Top;
            ProfilesComboBox.SelectedIndexChanged += ProfilesComboBox_SelectedIndexChanged;

            RowsPanel = new FlowLayoutPanel();
            RowsPanel.Name = "RowsPanel";
            RowsPanel.FlowDirection = FlowDirection.TopDown;
            RowsPanel.WrapContents = false;
            RowsPanel.Dock = DockStyle.Fill;

            Controls.Add(RowsPanel);
            Controls.Add(ProfilesComboBox);

            timer = new Timer();
            timer.Interval = SettingsExplorer.TimeDeltaWidget;
            timer.Tick += timer_Tick;
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (UpdateFavorite)
            {
                Opacity = SettingsExplorer.OpacityWidget;
                timer.Interval = SettingsExplorer.TimeDeltaWidget;
                SetProfiles();
                DrawRows();
                UpdateFavorite = false;
            }
            if (TopMostFocus)
            {
                TopMost = true;
            }
        }

        private void SetProfiles()
        {
            ProfilesComboBox.Items.Clear();
            foreach (Profile i in SettingsExplorer.Profiles)
            {
                ProfilesComboBox.Items.Add(i.Name);
            }
            if (SettingsExplorer.Profile == null)
            {
                SettingsExplorer.Profile = SettingsExplorer.Profiles[0];
            }
            ProfilesComboBox.SelectedItem = SettingsExplorer.Profile.Name;
        }

        private void ProfilesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Profile profile = SettingsExplorer.Profiles.FirstOrDefault(i => i.Name == ProfilesComboBox.SelectedItem.ToString());

            // SetProfiles selects the current profile again; that is no change.
            if (profile == null || profile == SettingsExplorer.Profile)
                return;

            SettingsExplorer.Profile = profile;
            mainForm.UpdateFavorite = true;
            UpdateFavorite = true;
        }

        /// <summary>
        /// Rows: each marked group followed by its marked folders and links (hidden until the
        /// group row is clicked), then the profile's marked folders and links.
        /// </summary>
        private void DrawRows()
        {
            RowsPanel.Controls.Clear();
            hiddenRows.Clear();
            int size = SettingsExplorer.HeightFocusWidget - 4;
            Image imageGroup = ImageGroup == null ? null : new Bitmap(ImageGroup, size, size);
            Image imageFolder = ImageFolder == null ? null : new Bitmap(ImageFolder, size, size);

            foreach (GroupFavoriteFolder group in SettingsExplorer.Profile.FavoriteGroups.Where(i => i.WidgetView))
            {
                Button row = AddRow(group.Name, group.Name, group, imageGroup);
                List<Button> children = new List<Button>();
                foreach (FavoriteFolder folder in group.Paths.Where(i => i.WidgetView))
                {
                    children.Add(AddFolder(folder, imageFolder));
                }
                foreach (FavoriteLink link in group.FavoriteLink.Where(i => i.WidgetView))
                {
                    children.Add(AddLink(link));
                }
                foreach (Button child in children)
                {
                    child.Visible = false;
                    hiddenRows.Add(child);
                }
                row.Click += (s, e) =>
                {
                    foreach (Button child in children)
                    {
                        bool show = hiddenRows.Remove(child);
                        if (!show) hiddenRows.Add(child);
                        child.Visible = show;
                    }
                    FitHeight();
                };
            }
            foreach (FavoriteFolder folder in SettingsExplorer.Profile.FavoriteFolders.Where(i => i.WidgetView))
            {
                AddFolder(folder, imageFolder);
            }
            foreach (FavoriteLink link in SettingsExplorer.Profile.FavoriteLink.Where(i => i.WidgetView))
            {
                AddLink(link);
            }
            FitHeight();
        }

        private Button AddFolder(FavoriteFolder folder, Image image)
        {
            Button row = AddRow(folder.Name, folder.Path, folder, image);
            row.Click += (s, e) => Process.Start("explorer", folder.Path);
            return row;
        }

        private Button AddLink(FavoriteLink link)
        {
            Button row = AddRow(link.Name, link.Path, link, null);
            row.Click += (s, e) => Process.Start(link.Path);
            return row;
        }

        /// <summary>
        /// One row button; Name is the path (group name for a group), Tag the favourite.
        /// </summary>
        private Button AddRow(string text, string name, object tag, Image image)
        {
            Button row = new Button();
            row.Text = text;
            row.Name = name;
            row.Tag = tag;
            row.Image = image;
            // The image stays left of the text; image and text are aligned together (Mono aligns
            // the pair by ImageAlign, .NET by both).
            row.TextImageRelation = TextImageRelation.ImageBeforeText;
            row.ImageAlign = SettingsExplorer.AlignmentWidget;
            row.TextAlign = SettingsExplorer.AlignmentWidget;
            row.Width = ClientSize.Width;
            row.Height = SettingsExplorer.HeightFocusWidget;
            row.Margin = new Padding(0, 0, 0, 1);
            row.FlatStyle = FlatStyle.Flat;
            row.FlatAppearance.BorderSize = 0;
            row.BackColor = Color.FromArgb(93, 120, 149);
            row.FlatAppearance.MouseDownBackColor = Color.FromArgb(63, 90, 119);
            row.ForeColor = Color.White;
            row.AutoEllipsis = true;
            row.TabStop = false;
            row.Font = new Font("Microsoft Sans Serif", SettingsExplorer.SizeFontWidget, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            RowsPanel.Controls.Add(row);
            return row;
        }

        /// <summary>
        /// Sizes the window to its visible rows and puts it at the top of the right screen edge.
        /// </summary>
        private void FitHeight()
        {
            int height = ProfilesComboBox.Height;
            foreach (Button row in RowsPanel.Controls)
            {
                if (!hiddenRows.Contains(row))
                    height += row.Height + row.Margin.Vertical;
            }
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Height = Math.Min(height, area.Height);
            Location = new Point(area.Right - Width, area.Top);
        }
    }
}
