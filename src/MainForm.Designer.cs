using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace CustomExplorer
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        public MainForm()
        {
            InitializeComponent();
            Widget = new Widget(this);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ChartArea chartArea2 = new ChartArea();
            Series series2 = new Series();
            ChartArea chartArea1 = new ChartArea();
            Series series1 = new Series();
            contextMenuStrip1 = new ContextMenuStrip(components);
            обновитьToolStripMenuItem = new ToolStripMenuItem();
            добавитьГруппуToolStripMenuItem = new ToolStripMenuItem();
            добавитьПапкуToolStripMenuItem = new ToolStripMenuItem();
            добавитьЯрлыкToolStripMenuItem = new ToolStripMenuItem();
            удалитьToolStripMenuItem = new ToolStripMenuItem();
            закрепитьПоверхВсехОконToolStripMenuItem = new ToolStripMenuItem();
            contextMenuStripFolder = new ContextMenuStrip(components);
            переименоватьToolStripMenuItem = new ToolStripMenuItem();
            переместитьToolStripMenuItem = new ToolStripMenuItem();
            удалитьToolStripMenuItem2 = new ToolStripMenuItem();
            настройкаРазмераToolStripMenuItem = new ToolStripMenuItem();
            contextMenuStripGroup = new ContextMenuStrip(components);
            переименоватьToolStripMenuItem1 = new ToolStripMenuItem();
            переместитьToolStripMenuItem1 = new ToolStripMenuItem();
            удалитьToolStripMenuItem1 = new ToolStripMenuItem();
            настройкаРазмераToolStripMenuItem1 = new ToolStripMenuItem();
            contextMenuLink = new ContextMenuStrip(components);
            toolStripMenuItem3 = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripMenuItem();
            toolStripMenuItem7 = new ToolStripMenuItem();
            contextMenuStrip2 = new ContextMenuStrip(components);
            скопироватьToolStripMenuItem = new ToolStripMenuItem();
            открытьToolStripMenuItem = new ToolStripMenuItem();
            блокнотToolStripMenuItem = new ToolStripMenuItem();
            проводникToolStripMenuItem = new ToolStripMenuItem();
            открытьЗдесьToolStripMenuItem = new ToolStripMenuItem();
            contextMenuStrip3 = new ContextMenuStrip(components);
            toolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripMenuItem();
            toolStripMenuItem5 = new ToolStripMenuItem();
            notifyIcon = new NotifyIcon(components);
            openFileDialog1 = new OpenFileDialog();
            timerFind = new Timer(components);
            Collect = new Timer(components);
            PerformanceTimer = new Timer(components);
            UpdateCashFindTimer = new Timer(components);
            panel1 = new Panel();
            Title = new Label();
            Status = new Label();
            StatusLabel = new Label();
            button23 = new Button();
            Navigation = new Panel();
            button1 = new Button();
            button5 = new Button();
            button10 = new Button();
            button33 = new Button();
            button4 = new Button();
            tabControl1 = new TabControl();
            Groups = new TabPage();
            FavoriteFolderPanel = new FlowLayoutPanel();
            panel3 = new Panel();
            button2 = new Button();
            button3 = new Button();
            FullPathCheckBox = new CheckBox();
            ProfilesComboBox = new ComboBox();
            Find = new TabPage();
            textBox1 = new TextBox();
            comboBox1 = new ComboBox();
            comboBox2 = new ComboBox();
            button7 = new Button();
            textBox2 = new TextBox();
            button6 = new Button();
            panel2 = new Panel();
            textBox5 = new TextBox();
            comboBox5 = new ComboBox();
            comboBox6 = new ComboBox();
            listBox1 = new ListBox();
            label1 = new Label();
            Explorer = new TabPage();
            comboBox4 = new ComboBox();
            textBox3 = new TextBox();
            button12 = new Button();
            button18 = new Button();
            button19 = new Button();
            button20 = new Button();
            button21 = new Button();
            button22 = new Button();
            webBrowser1 = new WebBrowser();
            Perfomance = new TabPage();
            flowLayoutPanel18 = new FlowLayoutPanel();
            button34 = new Button();
            button35 = new Button();
            button36 = new Button();
            flowLayoutPanel17 = new FlowLayoutPanel();
            ProcessorGroup = new GroupBox();
            groupBox1 = new GroupBox();
            groupBox2 = new GroupBox();
            chart2 = new Chart();
            chart1 = new Chart();
            label46 = new Label();
            label45 = new Label();
            label22 = new Label();
            label23 = new Label();
            label24 = new Label();
            label25 = new Label();
            label27 = new Label();
            label28 = new Label();
            label48 = new Label();
            label47 = new Label();
            label43 = new Label();
            label44 = new Label();
            label41 = new Label();
            label42 = new Label();
            label39 = new Label();
            label40 = new Label();
            label37 = new Label();
            label38 = new Label();
            label30 = new Label();
            label31 = new Label();
            label19 = new Label();
            label20 = new Label();
            label33 = new Label();
            label34 = new Label();
            label21 = new Label();
            label35 = new Label();
            label32 = new Label();
            label29 = new Label();
            label26 = new Label();
            label36 = new Label();
            label54 = new Label();
            label55 = new Label();
            label51 = new Label();
            label53 = new Label();
            label49 = new Label();
            label52 = new Label();
            label56 = new Label();
            label50 = new Label();
            SystemGroup = new GroupBox();
            flowLayoutPanel20 = new FlowLayoutPanel();
            Settings = new TabPage();
            flowLayoutPanel1 = new FlowLayoutPanel();
            linkLabel10 = new LinkLabel();
            linkLabel5 = new LinkLabel();
            flowLayoutPanel5 = new FlowLayoutPanel();
            linkLabel2 = new LinkLabel();
            linkLabel3 = new LinkLabel();
            linkLabel4 = new LinkLabel();
            linkLabel9 = new LinkLabel();
            linkLabel6 = new LinkLabel();
            linkLabel7 = new LinkLabel();
            linkLabel14 = new LinkLabel();
            linkLabel15 = new LinkLabel();
            flowLayoutPanel2 = new FlowLayoutPanel();
            groupBox3 = new GroupBox();
            treeView1 = new TreeView();
            flowLayoutPanel4 = new FlowLayoutPanel();
            textBox4 = new TextBox();
            checkBox25 = new CheckBox();
            button15 = new Button();
            button11 = new Button();
            listBox3 = new ListBox();
            groupBox4 = new GroupBox();
            listBox2 = new ListBox();
            button9 = new Button();
            button8 = new Button();
            listBox4 = new ListBox();
            button17 = new Button();
            button16 = new Button();
            listBox10 = new ListBox();
            button42 = new Button();
            button41 = new Button();
            listBox6 = new ListBox();
            listBox5 = new ListBox();
            button25 = new Button();
            button24 = new Button();
            listBox8 = new ListBox();
            listBox9 = new ListBox();
            button40 = new Button();
            button38 = new Button();
            groupBox5 = new GroupBox();
            label2 = new Label();
            numericUpDown1 = new NumericUpDown();
            label3 = new Label();
            numericUpDown2 = new NumericUpDown();
            label4 = new Label();
            numericUpDown3 = new NumericUpDown();
            label5 = new Label();
            numericUpDown4 = new NumericUpDown();
            label6 = new Label();
            numericUpDown7 = new NumericUpDown();
            label8 = new Label();
            numericUpDown8 = new NumericUpDown();
            flowLayoutPanel11 = new FlowLayoutPanel();
            cbf_TopLeft = new CheckBox();
            cbf_TopCenter = new CheckBox();
            cbf_TopRight = new CheckBox();
            cbf_MiddleLeft = new CheckBox();
            cbf_MiddleCenter = new CheckBox();
            cbf_MiddleRight = new CheckBox();
            cbf_BottomLeft = new CheckBox();
            cbf_BottomCenter = new CheckBox();
            cbf_BottomRight = new CheckBox();
            flowLayoutPanel12 = new FlowLayoutPanel();
            cbg_TopLeft = new CheckBox();
            cbg_TopCenter = new CheckBox();
            cbg_TopRight = new CheckBox();
            cbg_MiddleLeft = new CheckBox();
            cbg_MiddleCenter = new CheckBox();
            cbg_MiddleRight = new CheckBox();
            cbg_BottomLeft = new CheckBox();
            cbg_BottomCenter = new CheckBox();
            cbg_BottomRight = new CheckBox();
            button31 = new Button();
            button32 = new Button();
            label9 = new Label();
            comboBox7 = new ComboBox();
            checkBox16 = new CheckBox();
            checkBox2 = new CheckBox();
            checkBox3 = new CheckBox();
            checkBox5 = new CheckBox();
            groupBox7 = new GroupBox();
            label12 = new Label();
            comboBox3 = new ComboBox();
            checkBox1 = new CheckBox();
            flowLayoutPanel8 = new FlowLayoutPanel();
            checkBox6 = new CheckBox();
            checkBox7 = new CheckBox();
            checkBox8 = new CheckBox();
            checkBox9 = new CheckBox();
            checkBox10 = new CheckBox();
            checkBox12 = new CheckBox();
            checkBox13 = new CheckBox();
            checkBox14 = new CheckBox();
            linkLabel12 = new LinkLabel();
            linkLabel11 = new LinkLabel();
            checkBox11 = new CheckBox();
            checkBox15 = new CheckBox();
            checkBox19 = new CheckBox();
            checkBox21 = new CheckBox();
            label10 = new Label();
            button14 = new Button();
            groupBox8 = new GroupBox();
            listBox7 = new ListBox();
            button27 = new Button();
            button26 = new Button();
            button28 = new Button();
            textBox6 = new TextBox();
            button29 = new Button();
            textBox7 = new TextBox();
            button30 = new Button();
            groupBox9 = new GroupBox();
            label13 = new Label();
            numericUpDown5 = new NumericUpDown();
            checkBox20 = new CheckBox();
            label14 = new Label();
            numericUpDown6 = new NumericUpDown();
            checkBox17 = new CheckBox();
            checkBox18 = new CheckBox();
            checkBox22 = new CheckBox();
            checkBox23 = new CheckBox();
            checkBox24 = new CheckBox();
            linkLabel8 = new LinkLabel();
            groupBox10 = new GroupBox();
            checkBox4 = new CheckBox();
            button13 = new Button();
            label7 = new Label();
            groupBox6 = new GroupBox();
            linkLabel13 = new LinkLabel();
            label11 = new Label();
            groupBox11 = new GroupBox();
            checkBox26 = new CheckBox();
            label15 = new Label();
            numericUpDown9 = new NumericUpDown();
            label16 = new Label();
            numericUpDown10 = new NumericUpDown();
            label17 = new Label();
            numericUpDown11 = new NumericUpDown();
            label18 = new Label();
            numericUpDown12 = new NumericUpDown();
            label57 = new Label();
            comboBox8 = new ComboBox();
            button39 = new Button();
            SuspendLayout();
            // contextMenuStrip1
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { обновитьToolStripMenuItem, добавитьГруппуToolStripMenuItem, добавитьПапкуToolStripMenuItem, добавитьЯрлыкToolStripMenuItem, удалитьToolStripMenuItem, закрепитьПоверхВсехОконToolStripMenuItem });
            // обновитьToolStripMenuItem
            обновитьToolStripMenuItem.Text = "Обновить";
            обновитьToolStripMenuItem.Click += обновитьToolStripMenuItem_Click;
            // добавитьГруппуToolStripMenuItem
            добавитьГруппуToolStripMenuItem.Text = "Добавить группу";
            добавитьГруппуToolStripMenuItem.Click += добавитьГруппуToolStripMenuItem_Click;
            // добавитьПапкуToolStripMenuItem
            добавитьПапкуToolStripMenuItem.Text = "Добавить папку";
            добавитьПапкуToolStripMenuItem.Click += добавитьПапкуToolStripMenuItem_Click;
            // добавитьЯрлыкToolStripMenuItem
            добавитьЯрлыкToolStripMenuItem.Text = "Добавить ярлык";
            добавитьЯрлыкToolStripMenuItem.Click += добавитьЯрлыкToolStripMenuItem_Click;
            // удалитьToolStripMenuItem
            удалитьToolStripMenuItem.Text = "Удалить группу";
            удалитьToolStripMenuItem.Click += удалитьToolStripMenuItem_Click;
            // закрепитьПоверхВсехОконToolStripMenuItem
            закрепитьПоверхВсехОконToolStripMenuItem.Text = "Закрепить поверх всех окон";
            закрепитьПоверхВсехОконToolStripMenuItem.CheckOnClick = true;
            закрепитьПоверхВсехОконToolStripMenuItem.Click += закрепитьПоверхВсехОконToolStripMenuItem_Click;
            // contextMenuStripFolder
            contextMenuStripFolder.Items.AddRange(new ToolStripItem[] { переименоватьToolStripMenuItem, переместитьToolStripMenuItem, удалитьToolStripMenuItem2, настройкаРазмераToolStripMenuItem });
            // переименоватьToolStripMenuItem
            переименоватьToolStripMenuItem.Text = "Переименовать";
            переименоватьToolStripMenuItem.Click += переименоватьToolStripMenuItem_Click;
            // переместитьToolStripMenuItem
            переместитьToolStripMenuItem.Text = "Переместить";
            переместитьToolStripMenuItem.Click += переместитьToolStripMenuItem_Click;
            // удалитьToolStripMenuItem2
            удалитьToolStripMenuItem2.Text = "Удалить";
            удалитьToolStripMenuItem2.Click += удалитьToolStripMenuItem2_Click;
            // настройкаРазмераToolStripMenuItem
            настройкаРазмераToolStripMenuItem.Text = "Настройка размера";
            настройкаРазмераToolStripMenuItem.Click += настройкаРазмераToolStripMenuItem_Click;
            // contextMenuStripGroup
            contextMenuStripGroup.Items.AddRange(new ToolStripItem[] { переименоватьToolStripMenuItem1, переместитьToolStripMenuItem1, удалитьToolStripMenuItem1, настройкаРазмераToolStripMenuItem1 });
            // переименоватьToolStripMenuItem1
            переименоватьToolStripMenuItem1.Text = "Переименовать";
            переименоватьToolStripMenuItem1.Click += переименоватьToolStripMenuItem1_Click;
            // переместитьToolStripMenuItem1
            переместитьToolStripMenuItem1.Text = "Переместить";
            переместитьToolStripMenuItem1.Click += переместитьToolStripMenuItem1_Click;
            // удалитьToolStripMenuItem1
            удалитьToolStripMenuItem1.Text = "Удалить";
            удалитьToolStripMenuItem1.Click += удалитьToolStripMenuItem1_Click;
            // настройкаРазмераToolStripMenuItem1
            настройкаРазмераToolStripMenuItem1.Text = "Настройка размера";
            настройкаРазмераToolStripMenuItem1.Click += настройкаРазмераToolStripMenuItem1_Click;
            // contextMenuLink
            contextMenuLink.Items.AddRange(new ToolStripItem[] { toolStripMenuItem3, toolStripMenuItem4, toolStripMenuItem7 });
            // toolStripMenuItem3
            toolStripMenuItem3.Text = "Найти в настройках";
            toolStripMenuItem3.Click += toolStripMenuItem3_Click;
            // toolStripMenuItem4
            toolStripMenuItem4.Text = "Переместить";
            toolStripMenuItem4.Click += toolStripMenuItem4_Click;
            // toolStripMenuItem7
            toolStripMenuItem7.Text = "Удалить";
            toolStripMenuItem7.Click += toolStripMenuItem7_Click;
            // contextMenuStrip2
            contextMenuStrip2.Items.AddRange(new ToolStripItem[] { скопироватьToolStripMenuItem, открытьToolStripMenuItem, открытьЗдесьToolStripMenuItem });
            // скопироватьToolStripMenuItem
            скопироватьToolStripMenuItem.Text = "Скопировать";
            скопироватьToolStripMenuItem.Click += скопироватьToolStripMenuItem_Click;
            // открытьToolStripMenuItem
            открытьToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { блокнотToolStripMenuItem, проводникToolStripMenuItem });
            открытьToolStripMenuItem.Text = "Открыть";
            открытьToolStripMenuItem.Click += открытьToolStripMenuItem_Click;
            // блокнотToolStripMenuItem
            блокнотToolStripMenuItem.Text = "Блокнот";
            блокнотToolStripMenuItem.Click += блокнотToolStripMenuItem_Click;
            // проводникToolStripMenuItem
            проводникToolStripMenuItem.Text = "Проводник";
            проводникToolStripMenuItem.Click += проводникToolStripMenuItem_Click;
            // открытьЗдесьToolStripMenuItem
            открытьЗдесьToolStripMenuItem.Text = "Открыть здесь";
            открытьЗдесьToolStripMenuItem.Click += открытьЗдесьToolStripMenuItem_Click;
            // contextMenuStrip3
            contextMenuStrip3.Items.AddRange(new ToolStripItem[] { toolStripMenuItem1, toolStripMenuItem2, toolStripMenuItem5 });
            // toolStripMenuItem1
            toolStripMenuItem1.Text = "Скопировать";
            toolStripMenuItem1.Click += toolStripMenuItem1_Click;
            // toolStripMenuItem2
            toolStripMenuItem2.Text = "Открыть в проводнике";
            toolStripMenuItem2.Click += toolStripMenuItem2_Click;
            // toolStripMenuItem5
            toolStripMenuItem5.Text = "Открыть здесь";
            toolStripMenuItem5.Click += toolStripMenuItem5_Click;
            // notifyIcon
            notifyIcon.Text = "CustomExplorer";
            // openFileDialog1
            openFileDialog1.Multiselect = true;
            // timerFind
            timerFind.Enabled = true;
            timerFind.Tick += timerFind_Tick;
            // Collect
            Collect.Enabled = true;
            Collect.Interval = 60000;
            Collect.Tick += Collect_Tick;
            // PerformanceTimer
            PerformanceTimer.Enabled = true;
            PerformanceTimer.Interval = 1000;
            PerformanceTimer.Tick += PerformanceTimer_Tick;
            // UpdateCashFindTimer
            UpdateCashFindTimer.Enabled = true;
            UpdateCashFindTimer.Interval = 60000;
            UpdateCashFindTimer.Tick += UpdateCashFindTimer_Tick;
            // panel1
            panel1.Controls.AddRange(new Control[] { Title, Status, StatusLabel, button23 });
            panel1.BackColor = Color.FromArgb(93, 120, 149);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Size = new Size(1000, 45);
            // Title
            Title.AutoSize = true;
            Title.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            Title.ForeColor = Color.White;
            Title.Location = new Point(10, 12);
            Title.Text = "CustomExplorer версия 1.5.1";
            // Status
            Status.AutoSize = true;
            Status.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            Status.ForeColor = Color.White;
            Status.Location = new Point(330, 14);
            // StatusLabel
            StatusLabel.AutoSize = true;
            StatusLabel.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            StatusLabel.Location = new Point(560, 14);
            // button23
            button23.Location = new Point(790, 8);
            button23.Size = new Size(200, 30);
            button23.Text = "Найдены удаленные папки";
            button23.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button23.BackColor = Color.FromArgb(30, 30, 30);
            button23.FlatAppearance.BorderSize = 0;
            button23.FlatStyle = FlatStyle.Flat;
            button23.ForeColor = Color.White;
            button23.Visible = false;
            button23.Click += button23_Click;
            // Navigation
            Navigation.Controls.AddRange(new Control[] { button1, button5, button10, button33, button4 });
            Navigation.BackColor = Color.FromArgb(93, 120, 149);
            Navigation.Dock = DockStyle.Left;
            Navigation.Location = new Point(0, 45);
            Navigation.Size = new Size(180, 575);
            // button1
            button1.Location = new Point(0, 10);
            button1.Size = new Size(180, 45);
            button1.Text = "Избранное";
            button1.BackColor = Color.FromArgb(93, 120, 149);
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatStyle = FlatStyle.Flat;
            button1.ForeColor = Color.White;
            button1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            button1.TabStop = false;
            button1.TextAlign = ContentAlignment.MiddleLeft;
            button1.Click += button1_Click;
            // button5
            button5.Location = new Point(0, 55);
            button5.Size = new Size(180, 45);
            button5.Text = "Поиск";
            button5.BackColor = Color.FromArgb(93, 120, 149);
            button5.FlatAppearance.BorderSize = 0;
            button5.FlatStyle = FlatStyle.Flat;
            button5.ForeColor = Color.White;
            button5.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            button5.TabStop = false;
            button5.TextAlign = ContentAlignment.MiddleLeft;
            button5.Click += button5_Click;
            // button10
            button10.Location = new Point(0, 100);
            button10.Size = new Size(180, 45);
            button10.Text = "Проводник";
            button10.BackColor = Color.FromArgb(93, 120, 149);
            button10.FlatAppearance.BorderSize = 0;
            button10.FlatStyle = FlatStyle.Flat;
            button10.ForeColor = Color.White;
            button10.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            button10.TabStop = false;
            button10.TextAlign = ContentAlignment.MiddleLeft;
            button10.Click += button10_Click;
            // button33
            button33.Location = new Point(0, 145);
            button33.Size = new Size(180, 45);
            button33.Text = "Производительность";
            button33.BackColor = Color.FromArgb(93, 120, 149);
            button33.FlatAppearance.BorderSize = 0;
            button33.FlatStyle = FlatStyle.Flat;
            button33.ForeColor = Color.White;
            button33.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            button33.TabStop = false;
            button33.TextAlign = ContentAlignment.MiddleLeft;
            button33.Click += button33_Click;
            // button4
            button4.Location = new Point(0, 190);
            button4.Size = new Size(180, 45);
            button4.Text = "Настройки";
            button4.BackColor = Color.FromArgb(93, 120, 149);
            button4.FlatAppearance.BorderSize = 0;
            button4.FlatStyle = FlatStyle.Flat;
            button4.ForeColor = Color.White;
            button4.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            button4.TabStop = false;
            button4.TextAlign = ContentAlignment.MiddleLeft;
            button4.Click += button4_Click;
            // tabControl1
            tabControl1.Controls.AddRange(new Control[] { Groups, Find, Explorer, Perfomance, Settings });
            tabControl1.Appearance = TabAppearance.FlatButtons;
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.ItemSize = new Size(0, 1);
            tabControl1.Location = new Point(180, 45);
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(820, 575);
            tabControl1.SizeMode = TabSizeMode.Fixed;
            // Groups
            Groups.Controls.AddRange(new Control[] { FavoriteFolderPanel, panel3 });
            Groups.BackColor = Color.White;
            Groups.Location = new Point(4, 5);
            Groups.Name = "Groups";
            Groups.Padding = new Padding(3);
            Groups.Size = new Size(812, 566);
            Groups.Text = "Избранное";
            // FavoriteFolderPanel
            FavoriteFolderPanel.AutoScroll = true;
            FavoriteFolderPanel.ContextMenuStrip = contextMenuStrip1;
            FavoriteFolderPanel.Dock = DockStyle.Fill;
            FavoriteFolderPanel.Location = new Point(3, 43);
            FavoriteFolderPanel.Size = new Size(806, 520);
            // panel3
            panel3.Controls.AddRange(new Control[] { button2, button3, FullPathCheckBox, ProfilesComboBox });
            panel3.Dock = DockStyle.Top;
            panel3.Location = new Point(3, 3);
            panel3.Size = new Size(806, 40);
            // button2
            button2.Location = new Point(5, 7);
            button2.Size = new Size(130, 27);
            button2.Text = "Добавить группу";
            button2.BackColor = Color.FromArgb(93, 120, 149);
            button2.FlatAppearance.BorderSize = 0;
            button2.FlatStyle = FlatStyle.Flat;
            button2.ForeColor = Color.White;
            button2.Click += button2_Click;
            // button3
            button3.Location = new Point(140, 7);
            button3.Size = new Size(130, 27);
            button3.Text = "Добавить папку";
            button3.BackColor = Color.FromArgb(93, 120, 149);
            button3.FlatAppearance.BorderSize = 0;
            button3.FlatStyle = FlatStyle.Flat;
            button3.ForeColor = Color.White;
            button3.Click += button3_Click;
            // FullPathCheckBox
            FullPathCheckBox.AutoSize = true;
            FullPathCheckBox.Location = new Point(285, 12);
            FullPathCheckBox.Text = "Полный путь";
            FullPathCheckBox.CheckedChanged += FullPathCheckBox_CheckedChanged;
            // ProfilesComboBox
            ProfilesComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ProfilesComboBox.Location = new Point(560, 10);
            ProfilesComboBox.Size = new Size(240, 21);
            ProfilesComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ProfilesComboBox.SelectedIndexChanged += ProfilesComboBox_SelectedIndexChanged;
            // Find
            Find.Controls.AddRange(new Control[] { textBox1, comboBox1, comboBox2, button7, textBox2, button6, panel2, listBox1, label1 });
            Find.BackColor = Color.White;
            Find.Location = new Point(4, 5);
            Find.Name = "Find";
            Find.Padding = new Padding(3);
            Find.Size = new Size(812, 566);
            Find.Text = "Поиск";
            // textBox1
            textBox1.Location = new Point(6, 8);
            textBox1.Size = new Size(400, 20);
            textBox1.KeyDown += textBox1_KeyDown;
            textBox1.KeyUp += textBox1_KeyUp;
            // comboBox1
            comboBox1.Items.AddRange(new object[] { "По пути", "По имени", "По содержимому"});
            comboBox1.Location = new Point(412, 8);
            comboBox1.Size = new Size(140, 21);
            comboBox1.Text = "По имени";
            comboBox1.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            // comboBox2
            comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox2.Location = new Point(558, 8);
            comboBox2.Size = new Size(110, 21);
            comboBox2.SelectedIndexChanged += comboBox2_SelectedIndexChanged;
            // button7
            button7.Location = new Point(674, 6);
            button7.Name = "Find";
            button7.Size = new Size(130, 25);
            button7.Text = "Начать";
            button7.BackColor = Color.FromArgb(93, 120, 149);
            button7.FlatAppearance.BorderSize = 0;
            button7.FlatStyle = FlatStyle.Flat;
            button7.ForeColor = Color.White;
            button7.Click += button7_Click;
            // textBox2
            textBox2.Location = new Point(6, 37);
            textBox2.Size = new Size(500, 20);
            textBox2.TextChanged += textBox2_TextChanged;
            // button6
            button6.Location = new Point(512, 35);
            button6.Size = new Size(40, 24);
            button6.Text = "...";
            button6.Click += button6_Click;
            // panel2
            panel2.Controls.AddRange(new Control[] { textBox5, comboBox5, comboBox6 });
            panel2.Location = new Point(6, 63);
            panel2.Size = new Size(798, 30);
            panel2.Visible = false;
            // textBox5
            textBox5.Location = new Point(0, 4);
            textBox5.Size = new Size(120, 20);
            // comboBox5
            comboBox5.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox5.Items.AddRange(new object[] { "Без ограничения", "1 Мб", "10 Мб", "25 Мб", "50 Мб", "100 Мб"});
            comboBox5.Location = new Point(130, 4);
            comboBox5.Size = new Size(150, 21);
            // comboBox6
            comboBox6.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox6.Items.AddRange(new object[] { "Учитывать регистр", "Не учитывать регистр"});
            comboBox6.Location = new Point(290, 4);
            comboBox6.Size = new Size(200, 21);
            // listBox1
            listBox1.Location = new Point(6, 98);
            listBox1.Size = new Size(798, 420);
            listBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listBox1.ContextMenuStrip = contextMenuStrip2;
            listBox1.HorizontalScrollbar = true;
            listBox1.SelectedIndexChanged += listBox1_SelectedIndexChanged;
            listBox1.Click += listBox1_Click;
            listBox1.DoubleClick += listBox1_DoubleClick;
            listBox1.KeyDown += listBox1_KeyDown;
            // label1
            label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Location = new Point(6, 530);
            // Explorer
            Explorer.Controls.AddRange(new Control[] { comboBox4, textBox3, button12, button18, button19, button20, button21, button22, webBrowser1 });
            Explorer.BackColor = Color.White;
            Explorer.Location = new Point(4, 5);
            Explorer.Name = "Explorer";
            Explorer.Padding = new Padding(3);
            Explorer.Size = new Size(812, 566);
            Explorer.Text = "Проводник";
            // comboBox4
            comboBox4.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox4.Location = new Point(6, 8);
            comboBox4.Size = new Size(80, 21);
            comboBox4.SelectedIndexChanged += comboBox4_SelectedIndexChanged;
            // textBox3
            textBox3.Location = new Point(92, 8);
            textBox3.Size = new Size(460, 20);
            textBox3.TextChanged += textBox3_TextChanged;
            // button12
            button12.Location = new Point(558, 6);
            button12.Size = new Size(70, 24);
            button12.Text = "Вверх";
            button12.Click += button12_Click;
            // button18
            button18.Location = new Point(6, 36);
            button18.Size = new Size(110, 24);
            button18.Text = "Рабочий стол";
            button18.Click += button18_Click;
            // button19
            button19.Location = new Point(122, 36);
            button19.Size = new Size(110, 24);
            button19.Text = "Документы";
            button19.Click += button19_Click;
            // button20
            button20.Location = new Point(238, 36);
            button20.Size = new Size(110, 24);
            button20.Text = "Изображения";
            button20.Click += button20_Click;
            // button21
            button21.Location = new Point(354, 36);
            button21.Size = new Size(110, 24);
            button21.Text = "Загрузки";
            button21.Click += button21_Click;
            // button22
            button22.Location = new Point(470, 36);
            button22.Size = new Size(158, 24);
            button22.Text = "Открыть в проводнике";
            button22.Click += button22_Click;
            // webBrowser1
            webBrowser1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            webBrowser1.Location = new Point(6, 66);
            webBrowser1.MinimumSize = new Size(20, 20);
            webBrowser1.Size = new Size(798, 494);
            webBrowser1.Navigated += webBrowser1_Navigated;
            // Perfomance
            Perfomance.Controls.AddRange(new Control[] { flowLayoutPanel18, flowLayoutPanel17, SystemGroup });
            Perfomance.AutoScroll = true;
            Perfomance.BackColor = Color.White;
            Perfomance.Location = new Point(4, 5);
            Perfomance.Name = "Perfomance";
            Perfomance.Padding = new Padding(3);
            Perfomance.Size = new Size(812, 566);
            Perfomance.Text = "Производительность";
            // flowLayoutPanel18
            flowLayoutPanel18.Controls.AddRange(new Control[] { button34, button35, button36 });
            flowLayoutPanel18.AutoScroll = true;
            flowLayoutPanel18.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel18.Location = new Point(6, 6);
            flowLayoutPanel18.Size = new Size(240, 540);
            flowLayoutPanel18.WrapContents = false;
            // button34
            button34.Location = new Point(3, 3);
            button34.Size = new Size(225, 49);
            button34.Text = "Процессор";
            button34.BackColor = Color.FromArgb(93, 120, 149);
            button34.FlatAppearance.BorderSize = 0;
            button34.FlatStyle = FlatStyle.Flat;
            button34.ForeColor = Color.White;
            button34.Tag = "ProcessorGroup";
            button34.TextAlign = ContentAlignment.MiddleLeft;
            button34.Click += button34_Click;
            // button35
            button35.Location = new Point(3, 3);
            button35.Size = new Size(225, 49);
            button35.Text = "Оперативная память";
            button35.BackColor = Color.FromArgb(93, 120, 149);
            button35.FlatAppearance.BorderSize = 0;
            button35.FlatStyle = FlatStyle.Flat;
            button35.ForeColor = Color.White;
            button35.Tag = "groupBox1";
            button35.TextAlign = ContentAlignment.MiddleLeft;
            button35.Click += button34_Click;
            // button36
            button36.Location = new Point(3, 3);
            button36.Size = new Size(225, 49);
            button36.Text = "GPU";
            button36.BackColor = Color.FromArgb(93, 120, 149);
            button36.FlatAppearance.BorderSize = 0;
            button36.FlatStyle = FlatStyle.Flat;
            button36.ForeColor = Color.White;
            button36.Tag = "groupBox2";
            button36.TextAlign = ContentAlignment.MiddleLeft;
            button36.Click += button34_Click;
            // flowLayoutPanel17
            flowLayoutPanel17.Controls.AddRange(new Control[] { ProcessorGroup, groupBox1, groupBox2 });
            flowLayoutPanel17.Location = new Point(250, 6);
            flowLayoutPanel17.Size = new Size(555, 300);
            // ProcessorGroup
            ProcessorGroup.Controls.AddRange(new Control[] { chart2, label46, label45, label22, label23, label24, label25, label27, label28, label48, label47, label43, label44, label41, label42, label39, label40, label37, label38 });
            ProcessorGroup.Location = new Point(3, 3);
            ProcessorGroup.Name = "ProcessorGroup";
            ProcessorGroup.Size = new Size(545, 290);
            ProcessorGroup.TabStop = false;
            ProcessorGroup.Text = "Процессор";
            // groupBox1
            groupBox1.Controls.AddRange(new Control[] { chart1, label30, label31, label19, label20, label33, label34, label21, label35, label32, label29, label26, label36 });
            groupBox1.Location = new Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(545, 290);
            groupBox1.TabStop = false;
            groupBox1.Text = "Оперативная память";
            groupBox1.Visible = false;
            // groupBox2
            groupBox2.Controls.AddRange(new Control[] { label54, label55, label51, label53, label49, label52, label56, label50 });
            groupBox2.Location = new Point(3, 3);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(545, 290);
            groupBox2.TabStop = false;
            groupBox2.Text = "Графический процессор";
            groupBox2.Visible = false;
            // chart2
            chartArea2.Name = "ChartArea1";
            chart2.ChartAreas.Add(chartArea2);
            chart2.Location = new Point(6, 19);
            chart2.Size = new Size(533, 150);
            series2.ChartArea = "ChartArea1";
            series2.ChartType = SeriesChartType.Line;
            series2.Name = "Series1";
            chart2.Series.Add(series2);
            // chart1
            chartArea1.Name = "ChartArea1";
            chart1.ChartAreas.Add(chartArea1);
            chart1.Location = new Point(6, 19);
            chart1.Size = new Size(533, 150);
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Line;
            series1.Name = "Series1";
            chart1.Series.Add(series1);
            // label46
            label46.AutoSize = true;
            label46.Location = new Point(6, 180);
            label46.Text = "Использование:";
            // label45
            label45.AutoSize = true;
            label45.Location = new Point(141, 180);
            label45.Text = "0";
            // label22
            label22.AutoSize = true;
            label22.Location = new Point(275, 180);
            label22.Text = "Время работы:";
            // label23
            label23.AutoSize = true;
            label23.Location = new Point(410, 180);
            label23.Text = "0";
            // label24
            label24.AutoSize = true;
            label24.Location = new Point(6, 200);
            label24.Text = "Базовая частота:";
            // label25
            label25.AutoSize = true;
            label25.Location = new Point(141, 200);
            label25.Text = "0";
            // label27
            label27.AutoSize = true;
            label27.Location = new Point(275, 200);
            label27.Text = "Виртуализация:";
            // label28
            label28.AutoSize = true;
            label28.Location = new Point(410, 200);
            label28.Text = "0";
            // label48
            label48.AutoSize = true;
            label48.Location = new Point(6, 220);
            label48.Text = "Ядер:";
            // label47
            label47.AutoSize = true;
            label47.Location = new Point(141, 220);
            label47.Text = "0";
            // label43
            label43.AutoSize = true;
            label43.Location = new Point(275, 220);
            label43.Text = "Логических ядер:";
            // label44
            label44.AutoSize = true;
            label44.Location = new Point(410, 220);
            label44.Text = "0";
            // label41
            label41.AutoSize = true;
            label41.Location = new Point(6, 240);
            label41.Text = "Кэш L1:";
            // label42
            label42.AutoSize = true;
            label42.Location = new Point(141, 240);
            label42.Text = "0";
            // label39
            label39.AutoSize = true;
            label39.Location = new Point(275, 240);
            label39.Text = "Кэш L2:";
            // label40
            label40.AutoSize = true;
            label40.Location = new Point(410, 240);
            label40.Text = "0";
            // label37
            label37.AutoSize = true;
            label37.Location = new Point(6, 260);
            label37.Text = "Кэш L3:";
            // label38
            label38.AutoSize = true;
            label38.Location = new Point(141, 260);
            label38.Text = "0";
            // label30
            label30.AutoSize = true;
            label30.Location = new Point(6, 180);
            label30.Text = "Используется:";
            // label31
            label31.AutoSize = true;
            label31.Location = new Point(141, 180);
            label31.Text = "0";
            // label19
            label19.AutoSize = true;
            label19.Location = new Point(275, 180);
            label19.Text = "Доступно:";
            // label20
            label20.AutoSize = true;
            label20.Location = new Point(410, 180);
            label20.Text = "0";
            // label33
            label33.AutoSize = true;
            label33.Location = new Point(6, 200);
            label33.Text = "Всего:";
            // label34
            label34.AutoSize = true;
            label34.Location = new Point(141, 200);
            label34.Text = "0";
            // label21
            label21.AutoSize = true;
            label21.Location = new Point(275, 200);
            label21.Text = "Скорость:";
            // label35
            label35.AutoSize = true;
            label35.Location = new Point(410, 200);
            label35.Text = "0";
            // label32
            label32.AutoSize = true;
            label32.Location = new Point(6, 220);
            label32.Text = "Использовано гнезд:";
            // label29
            label29.AutoSize = true;
            label29.Location = new Point(141, 220);
            label29.Text = "0";
            // label26
            label26.AutoSize = true;
            label26.Location = new Point(275, 220);
            label26.Text = "Форм-фактор:";
            // label36
            label36.AutoSize = true;
            label36.Location = new Point(410, 220);
            label36.Text = "0";
            // label54
            label54.AutoSize = true;
            label54.Location = new Point(6, 25);
            label54.Text = "Версия драйвера:";
            // label55
            label55.AutoSize = true;
            label55.Location = new Point(141, 25);
            label55.Text = "0";
            // label51
            label51.AutoSize = true;
            label51.Location = new Point(275, 25);
            label51.Text = "Память:";
            // label53
            label53.AutoSize = true;
            label53.Location = new Point(410, 25);
            label53.Text = "0";
            // label49
            label49.AutoSize = true;
            label49.Location = new Point(6, 45);
            label49.Text = "Текущая частота:";
            // label52
            label52.AutoSize = true;
            label52.Location = new Point(141, 45);
            label52.Text = "0";
            // label56
            label56.AutoSize = true;
            label56.Location = new Point(275, 45);
            label56.Text = "Максимальная частота:";
            // label50
            label50.AutoSize = true;
            label50.Location = new Point(410, 45);
            label50.Text = "0";
            // SystemGroup
            SystemGroup.Controls.AddRange(new Control[] { flowLayoutPanel20 });
            SystemGroup.Location = new Point(250, 312);
            SystemGroup.Size = new Size(555, 200);
            SystemGroup.TabStop = false;
            SystemGroup.Text = "Сведения о системе";
            // flowLayoutPanel20
            flowLayoutPanel20.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            flowLayoutPanel20.AutoSize = true;
            flowLayoutPanel20.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flowLayoutPanel20.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel20.Location = new Point(3, 16);
            flowLayoutPanel20.Size = new Size(549, 181);
            flowLayoutPanel20.WrapContents = false;
            // Settings
            Settings.Controls.AddRange(new Control[] { flowLayoutPanel1, flowLayoutPanel2 });
            Settings.BackColor = Color.White;
            Settings.Location = new Point(4, 5);
            Settings.Name = "Settings";
            Settings.Padding = new Padding(3);
            Settings.Size = new Size(812, 566);
            Settings.Text = "Настройки";
            // flowLayoutPanel1
            flowLayoutPanel1.Controls.AddRange(new Control[] { linkLabel10, linkLabel5, flowLayoutPanel5, linkLabel9, linkLabel6, linkLabel7, linkLabel14, linkLabel15 });
            flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            flowLayoutPanel1.BackColor = Color.FromArgb(93, 120, 149);
            flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel1.Location = new Point(6, 6);
            flowLayoutPanel1.Size = new Size(220, 554);
            flowLayoutPanel1.WrapContents = false;
            // linkLabel10
            linkLabel10.ActiveLinkColor = Color.DimGray;
            linkLabel10.AutoSize = true;
            linkLabel10.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkLabel10.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel10.LinkColor = Color.Black;
            linkLabel10.TabStop = true;
            linkLabel10.Text = "Группы и папки";
            linkLabel10.VisitedLinkColor = Color.White;
            linkLabel10.Margin = new Padding(3, 10, 3, 0);
            linkLabel10.LinkClicked += linkLabel10_LinkClicked;
            linkLabel10.MouseEnter += linkLabel5_MouseEnter;
            linkLabel10.MouseLeave += linkLabel5_MouseLeave;
            // linkLabel5
            linkLabel5.ActiveLinkColor = Color.DimGray;
            linkLabel5.AutoSize = true;
            linkLabel5.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkLabel5.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel5.LinkColor = Color.Black;
            linkLabel5.TabStop = true;
            linkLabel5.Text = "Избранное";
            linkLabel5.VisitedLinkColor = Color.White;
            linkLabel5.Margin = new Padding(3, 10, 3, 0);
            linkLabel5.LinkClicked += linkLabel5_LinkClicked;
            linkLabel5.MouseEnter += linkLabel5_MouseEnter;
            linkLabel5.MouseLeave += linkLabel5_MouseLeave;
            // flowLayoutPanel5
            flowLayoutPanel5.Controls.AddRange(new Control[] { linkLabel2, linkLabel3, linkLabel4 });
            flowLayoutPanel5.AutoSize = true;
            flowLayoutPanel5.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel5.Margin = new Padding(20, 3, 3, 3);
            flowLayoutPanel5.Visible = false;
            // linkLabel2
            linkLabel2.ActiveLinkColor = Color.DimGray;
            linkLabel2.AutoSize = true;
            linkLabel2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkLabel2.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel2.LinkColor = Color.Black;
            linkLabel2.TabStop = true;
            linkLabel2.Text = "Группы и папки";
            linkLabel2.VisitedLinkColor = Color.White;
            linkLabel2.LinkClicked += OpenMenu;
            linkLabel2.MouseEnter += linkLabel5_MouseEnter;
            linkLabel2.MouseLeave += linkLabel5_MouseLeave;
            // linkLabel3
            linkLabel3.ActiveLinkColor = Color.DimGray;
            linkLabel3.AutoSize = true;
            linkLabel3.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkLabel3.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel3.LinkColor = Color.Black;
            linkLabel3.TabStop = true;
            linkLabel3.Text = "Расположение";
            linkLabel3.VisitedLinkColor = Color.White;
            linkLabel3.LinkClicked += OpenMenu;
            linkLabel3.MouseEnter += linkLabel5_MouseEnter;
            linkLabel3.MouseLeave += linkLabel5_MouseLeave;
            // linkLabel4
            linkLabel4.ActiveLinkColor = Color.DimGray;
            linkLabel4.AutoSize = true;
            linkLabel4.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkLabel4.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel4.LinkColor = Color.Black;
            linkLabel4.TabStop = true;
            linkLabel4.Text = "Размеры групп и папок";
            linkLabel4.VisitedLinkColor = Color.White;
            linkLabel4.LinkClicked += OpenMenu;
            linkLabel4.MouseEnter += linkLabel5_MouseEnter;
            linkLabel4.MouseLeave += linkLabel5_MouseLeave;
            // linkLabel9
            linkLabel9.ActiveLinkColor = Color.DimGray;
            linkLabel9.AutoSize = true;
            linkLabel9.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkLabel9.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel9.LinkColor = Color.Black;
            linkLabel9.TabStop = true;
            linkLabel9.Text = "Поиск";
            linkLabel9.VisitedLinkColor = Color.White;
            linkLabel9.Margin = new Padding(3, 10, 3, 0);
            linkLabel9.LinkClicked += linkLabel9_LinkClicked;
            linkLabel9.MouseEnter += linkLabel5_MouseEnter;
            linkLabel9.MouseLeave += linkLabel5_MouseLeave;
            // linkLabel6
            linkLabel6.ActiveLinkColor = Color.DimGray;
            linkLabel6.AutoSize = true;
            linkLabel6.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkLabel6.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel6.LinkColor = Color.Black;
            linkLabel6.TabStop = true;
            linkLabel6.Text = "Профили";
            linkLabel6.VisitedLinkColor = Color.White;
            linkLabel6.Margin = new Padding(3, 10, 3, 0);
            linkLabel6.LinkClicked += OpenMenu;
            linkLabel6.MouseEnter += linkLabel5_MouseEnter;
            linkLabel6.MouseLeave += linkLabel5_MouseLeave;
            // linkLabel7
            linkLabel7.ActiveLinkColor = Color.DimGray;
            linkLabel7.AutoSize = true;
            linkLabel7.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkLabel7.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel7.LinkColor = Color.Black;
            linkLabel7.TabStop = true;
            linkLabel7.Text = "Окно";
            linkLabel7.VisitedLinkColor = Color.White;
            linkLabel7.Margin = new Padding(3, 10, 3, 0);
            linkLabel7.LinkClicked += OpenMenu;
            linkLabel7.MouseEnter += linkLabel5_MouseEnter;
            linkLabel7.MouseLeave += linkLabel5_MouseLeave;
            // linkLabel14
            linkLabel14.ActiveLinkColor = Color.DimGray;
            linkLabel14.AutoSize = true;
            linkLabel14.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkLabel14.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel14.LinkColor = Color.Black;
            linkLabel14.TabStop = true;
            linkLabel14.Text = "Обновления";
            linkLabel14.VisitedLinkColor = Color.White;
            linkLabel14.Margin = new Padding(3, 10, 3, 0);
            linkLabel14.LinkClicked += OpenMenu;
            linkLabel14.MouseEnter += linkLabel5_MouseEnter;
            linkLabel14.MouseLeave += linkLabel5_MouseLeave;
            // linkLabel15
            linkLabel15.ActiveLinkColor = Color.DimGray;
            linkLabel15.AutoSize = true;
            linkLabel15.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkLabel15.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel15.LinkColor = Color.Black;
            linkLabel15.TabStop = true;
            linkLabel15.Text = "Виджет";
            linkLabel15.VisitedLinkColor = Color.White;
            linkLabel15.Margin = new Padding(3, 10, 3, 0);
            linkLabel15.LinkClicked += OpenMenu;
            linkLabel15.MouseEnter += linkLabel5_MouseEnter;
            linkLabel15.MouseLeave += linkLabel5_MouseLeave;
            // flowLayoutPanel2
            flowLayoutPanel2.Controls.AddRange(new Control[] { groupBox3, groupBox4, groupBox5, groupBox7, groupBox8, groupBox9, groupBox10, groupBox11 });
            flowLayoutPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            flowLayoutPanel2.AutoScroll = true;
            flowLayoutPanel2.Location = new Point(232, 6);
            flowLayoutPanel2.Size = new Size(574, 554);
            // groupBox3
            groupBox3.Controls.AddRange(new Control[] { treeView1, flowLayoutPanel4, listBox3 });
            groupBox3.Location = new Point(3, 3);
            groupBox3.Size = new Size(560, 520);
            groupBox3.TabStop = false;
            groupBox3.Text = "Группы и папки";
            groupBox3.Visible = false;
            // treeView1
            treeView1.HideSelection = false;
            treeView1.Location = new Point(6, 19);
            treeView1.Size = new Size(270, 490);
            treeView1.AfterSelect += treeView1_AfterSelect;
            treeView1.KeyUp += treeView1_KeyUp;
            // flowLayoutPanel4
            flowLayoutPanel4.Controls.AddRange(new Control[] { textBox4, checkBox25, button15, button11 });
            flowLayoutPanel4.Location = new Point(282, 19);
            flowLayoutPanel4.Size = new Size(272, 90);
            flowLayoutPanel4.Visible = false;
            // textBox4
            textBox4.Size = new Size(262, 20);
            // checkBox25
            checkBox25.AutoSize = true;
            checkBox25.Location = new Point(3, 29);
            checkBox25.Text = "Показывать в виджете";
            // button15
            button15.Location = new Point(3, 52);
            button15.Size = new Size(125, 25);
            button15.Text = "Сохранить";
            button15.Click += button15_Click;
            // button11
            button11.Location = new Point(134, 52);
            button11.Size = new Size(125, 25);
            button11.Text = "Удалить";
            button11.Click += button11_Click;
            // listBox3
            listBox3.Location = new Point(282, 115);
            listBox3.Size = new Size(272, 108);
            listBox3.ContextMenuStrip = contextMenuStrip3;
            listBox3.HorizontalScrollbar = true;
            // groupBox4
            groupBox4.Controls.AddRange(new Control[] { listBox2, button9, button8, listBox4, button17, button16, listBox10, button42, button41, listBox6, listBox5, button25, button24, listBox8, listBox9, button40, button38 });
            groupBox4.Location = new Point(3, 3);
            groupBox4.Size = new Size(560, 470);
            groupBox4.TabStop = false;
            groupBox4.Text = "Расположение";
            groupBox4.Visible = false;
            // listBox2
            listBox2.Location = new Point(6, 19);
            listBox2.Size = new Size(110, 150);
            // button9
            button9.Location = new Point(120, 19);
            button9.Size = new Size(60, 25);
            button9.Text = "Вверх";
            button9.Click += button9_Click;
            // button8
            button8.Location = new Point(120, 48);
            button8.Size = new Size(60, 25);
            button8.Text = "Вниз";
            button8.Click += button8_Click;
            // listBox4
            listBox4.Location = new Point(186, 19);
            listBox4.Size = new Size(110, 150);
            // button17
            button17.Location = new Point(300, 19);
            button17.Size = new Size(60, 25);
            button17.Text = "Вверх";
            button17.Click += button17_Click;
            // button16
            button16.Location = new Point(300, 48);
            button16.Size = new Size(60, 25);
            button16.Text = "Вниз";
            button16.Click += button16_Click;
            // listBox10
            listBox10.Location = new Point(366, 19);
            listBox10.Size = new Size(110, 150);
            // button42
            button42.Location = new Point(480, 19);
            button42.Size = new Size(60, 25);
            button42.Text = "Вверх";
            button42.Click += button42_Click;
            // button41
            button41.Location = new Point(480, 48);
            button41.Size = new Size(60, 25);
            button41.Text = "Вниз";
            button41.Click += button41_Click;
            // listBox6
            listBox6.Location = new Point(6, 180);
            listBox6.Size = new Size(110, 130);
            listBox6.SelectedIndexChanged += listBox6_SelectedIndexChanged;
            // listBox5
            listBox5.Location = new Point(120, 180);
            listBox5.Size = new Size(110, 130);
            // button25
            button25.Location = new Point(234, 180);
            button25.Size = new Size(60, 25);
            button25.Text = "Вверх";
            button25.Click += button25_Click;
            // button24
            button24.Location = new Point(234, 209);
            button24.Size = new Size(60, 25);
            button24.Text = "Вниз";
            button24.Click += button24_Click;
            // listBox8
            listBox8.Location = new Point(6, 320);
            listBox8.Size = new Size(110, 130);
            listBox8.SelectedIndexChanged += listBox8_SelectedIndexChanged;
            // listBox9
            listBox9.Location = new Point(120, 320);
            listBox9.Size = new Size(110, 130);
            // button40
            button40.Location = new Point(234, 320);
            button40.Size = new Size(60, 25);
            button40.Text = "Вверх";
            button40.Click += button40_Click;
            // button38
            button38.Location = new Point(234, 349);
            button38.Size = new Size(60, 25);
            button38.Text = "Вниз";
            button38.Click += button38_Click;
            // groupBox5
            groupBox5.Controls.AddRange(new Control[] { label2, numericUpDown1, label3, numericUpDown2, label4, numericUpDown3, label5, numericUpDown4, label6, numericUpDown7, label8, numericUpDown8, flowLayoutPanel11, flowLayoutPanel12, button31, button32, label9, comboBox7, checkBox16, checkBox2, checkBox3, checkBox5 });
            groupBox5.Location = new Point(3, 3);
            groupBox5.Size = new Size(560, 330);
            groupBox5.TabStop = false;
            groupBox5.Text = "Размеры групп и папок";
            groupBox5.Visible = false;
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(6, 25);
            label2.Text = "Ширина папки:";
            // numericUpDown1
            numericUpDown1.Location = new Point(150, 23);
            numericUpDown1.Maximum = 1000;
            numericUpDown1.Minimum = 20;
            numericUpDown1.Size = new Size(70, 20);
            numericUpDown1.Value = 20;
            numericUpDown1.ValueChanged += numericUpDown1_ValueChanged;
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(6, 50);
            label3.Text = "Высота папки:";
            // numericUpDown2
            numericUpDown2.Location = new Point(150, 48);
            numericUpDown2.Maximum = 1000;
            numericUpDown2.Minimum = 20;
            numericUpDown2.Size = new Size(70, 20);
            numericUpDown2.Value = 20;
            numericUpDown2.ValueChanged += numericUpDown2_ValueChanged;
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(6, 75);
            label4.Text = "Ширина группы:";
            // numericUpDown3
            numericUpDown3.Location = new Point(150, 73);
            numericUpDown3.Maximum = 1000;
            numericUpDown3.Minimum = 20;
            numericUpDown3.Size = new Size(70, 20);
            numericUpDown3.Value = 20;
            numericUpDown3.ValueChanged += numericUpDown3_ValueChanged;
            // label5
            label5.AutoSize = true;
            label5.Location = new Point(6, 100);
            label5.Text = "Высота группы:";
            // numericUpDown4
            numericUpDown4.Location = new Point(150, 98);
            numericUpDown4.Maximum = 1000;
            numericUpDown4.Minimum = 20;
            numericUpDown4.Size = new Size(70, 20);
            numericUpDown4.Value = 20;
            numericUpDown4.ValueChanged += numericUpDown4_ValueChanged;
            // label6
            label6.AutoSize = true;
            label6.Location = new Point(6, 125);
            label6.Text = "Шрифт папки:";
            // numericUpDown7
            numericUpDown7.Location = new Point(150, 123);
            numericUpDown7.Maximum = 40;
            numericUpDown7.Minimum = 6;
            numericUpDown7.Size = new Size(70, 20);
            numericUpDown7.Value = 6;
            numericUpDown7.ValueChanged += numericUpDown7_ValueChanged;
            // label8
            label8.AutoSize = true;
            label8.Location = new Point(6, 150);
            label8.Text = "Шрифт группы:";
            // numericUpDown8
            numericUpDown8.Location = new Point(150, 148);
            numericUpDown8.Maximum = 40;
            numericUpDown8.Minimum = 6;
            numericUpDown8.Size = new Size(70, 20);
            numericUpDown8.Value = 6;
            numericUpDown8.ValueChanged += numericUpDown8_ValueChanged;
            // flowLayoutPanel11
            flowLayoutPanel11.Controls.AddRange(new Control[] { cbf_TopLeft, cbf_TopCenter, cbf_TopRight, cbf_MiddleLeft, cbf_MiddleCenter, cbf_MiddleRight, cbf_BottomLeft, cbf_BottomCenter, cbf_BottomRight });
            flowLayoutPanel11.Location = new Point(240, 23);
            flowLayoutPanel11.Size = new Size(93, 93);
            // cbf_TopLeft
            cbf_TopLeft.AutoCheck = false;
            cbf_TopLeft.Name = "cbf_TopLeft";
            cbf_TopLeft.Size = new Size(25, 25);
            cbf_TopLeft.Click += cbf_Click;
            // cbf_TopCenter
            cbf_TopCenter.AutoCheck = false;
            cbf_TopCenter.Name = "cbf_TopCenter";
            cbf_TopCenter.Size = new Size(25, 25);
            cbf_TopCenter.Click += cbf_Click;
            // cbf_TopRight
            cbf_TopRight.AutoCheck = false;
            cbf_TopRight.Name = "cbf_TopRight";
            cbf_TopRight.Size = new Size(25, 25);
            cbf_TopRight.Click += cbf_Click;
            // cbf_MiddleLeft
            cbf_MiddleLeft.AutoCheck = false;
            cbf_MiddleLeft.Name = "cbf_MiddleLeft";
            cbf_MiddleLeft.Size = new Size(25, 25);
            cbf_MiddleLeft.Click += cbf_Click;
            // cbf_MiddleCenter
            cbf_MiddleCenter.AutoCheck = false;
            cbf_MiddleCenter.Name = "cbf_MiddleCenter";
            cbf_MiddleCenter.Size = new Size(25, 25);
            cbf_MiddleCenter.Click += cbf_Click;
            // cbf_MiddleRight
            cbf_MiddleRight.AutoCheck = false;
            cbf_MiddleRight.Name = "cbf_MiddleRight";
            cbf_MiddleRight.Size = new Size(25, 25);
            cbf_MiddleRight.Click += cbf_Click;
            // cbf_BottomLeft
            cbf_BottomLeft.AutoCheck = false;
            cbf_BottomLeft.Name = "cbf_BottomLeft";
            cbf_BottomLeft.Size = new Size(25, 25);
            cbf_BottomLeft.Click += cbf_Click;
            // cbf_BottomCenter
            cbf_BottomCenter.AutoCheck = false;
            cbf_BottomCenter.Name = "cbf_BottomCenter";
            cbf_BottomCenter.Size = new Size(25, 25);
            cbf_BottomCenter.Click += cbf_Click;
            // cbf_BottomRight
            cbf_BottomRight.AutoCheck = false;
            cbf_BottomRight.Name = "cbf_BottomRight";
            cbf_BottomRight.Size = new Size(25, 25);
            cbf_BottomRight.Click += cbf_Click;
            // flowLayoutPanel12
            flowLayoutPanel12.Controls.AddRange(new Control[] { cbg_TopLeft, cbg_TopCenter, cbg_TopRight, cbg_MiddleLeft, cbg_MiddleCenter, cbg_MiddleRight, cbg_BottomLeft, cbg_BottomCenter, cbg_BottomRight });
            flowLayoutPanel12.Location = new Point(240, 123);
            flowLayoutPanel12.Size = new Size(93, 93);
            // cbg_TopLeft
            cbg_TopLeft.AutoCheck = false;
            cbg_TopLeft.Name = "cbg_TopLeft";
            cbg_TopLeft.Size = new Size(25, 25);
            cbg_TopLeft.Click += cbg_Click;
            // cbg_TopCenter
            cbg_TopCenter.AutoCheck = false;
            cbg_TopCenter.Name = "cbg_TopCenter";
            cbg_TopCenter.Size = new Size(25, 25);
            cbg_TopCenter.Click += cbg_Click;
            // cbg_TopRight
            cbg_TopRight.AutoCheck = false;
            cbg_TopRight.Name = "cbg_TopRight";
            cbg_TopRight.Size = new Size(25, 25);
            cbg_TopRight.Click += cbg_Click;
            // cbg_MiddleLeft
            cbg_MiddleLeft.AutoCheck = false;
            cbg_MiddleLeft.Name = "cbg_MiddleLeft";
            cbg_MiddleLeft.Size = new Size(25, 25);
            cbg_MiddleLeft.Click += cbg_Click;
            // cbg_MiddleCenter
            cbg_MiddleCenter.AutoCheck = false;
            cbg_MiddleCenter.Name = "cbg_MiddleCenter";
            cbg_MiddleCenter.Size = new Size(25, 25);
            cbg_MiddleCenter.Click += cbg_Click;
            // cbg_MiddleRight
            cbg_MiddleRight.AutoCheck = false;
            cbg_MiddleRight.Name = "cbg_MiddleRight";
            cbg_MiddleRight.Size = new Size(25, 25);
            cbg_MiddleRight.Click += cbg_Click;
            // cbg_BottomLeft
            cbg_BottomLeft.AutoCheck = false;
            cbg_BottomLeft.Name = "cbg_BottomLeft";
            cbg_BottomLeft.Size = new Size(25, 25);
            cbg_BottomLeft.Click += cbg_Click;
            // cbg_BottomCenter
            cbg_BottomCenter.AutoCheck = false;
            cbg_BottomCenter.Name = "cbg_BottomCenter";
            cbg_BottomCenter.Size = new Size(25, 25);
            cbg_BottomCenter.Click += cbg_Click;
            // cbg_BottomRight
            cbg_BottomRight.AutoCheck = false;
            cbg_BottomRight.Name = "cbg_BottomRight";
            cbg_BottomRight.Size = new Size(25, 25);
            cbg_BottomRight.Click += cbg_Click;
            // button31
            button31.Location = new Point(345, 23);
            button31.Size = new Size(150, 70);
            button31.Text = "Пример";
            button31.BackColor = Color.FromArgb(93, 120, 149);
            button31.FlatAppearance.BorderSize = 0;
            button31.FlatStyle = FlatStyle.Flat;
            button31.ForeColor = Color.White;
            button31.TabStop = false;
            // button32
            button32.Location = new Point(345, 123);
            button32.Size = new Size(150, 70);
            button32.Text = "Группа:\nПример";
            button32.BackColor = Color.FromArgb(93, 120, 149);
            button32.FlatAppearance.BorderSize = 0;
            button32.FlatStyle = FlatStyle.Flat;
            button32.ForeColor = Color.White;
            button32.BackgroundImageLayout = ImageLayout.Zoom;
            button32.TabStop = false;
            // label9
            label9.AutoSize = true;
            label9.Location = new Point(6, 185);
            label9.Text = "Иконка группы:";
            // comboBox7
            comboBox7.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox7.Items.AddRange(new object[] { "Иконка 1", "Иконка 2"});
            comboBox7.Location = new Point(150, 182);
            comboBox7.Size = new Size(80, 21);
            comboBox7.SelectedIndexChanged += comboBox7_SelectedIndexChanged;
            // checkBox16
            checkBox16.AutoSize = true;
            checkBox16.Location = new Point(6, 215);
            checkBox16.Text = "Писать \"Группа:\" на группах";
            checkBox16.CheckedChanged += checkBox16_CheckedChanged;
            // checkBox2
            checkBox2.AutoSize = true;
            checkBox2.Location = new Point(6, 240);
            checkBox2.Text = "Показывать иконку папки";
            checkBox2.CheckedChanged += checkBox2_CheckedChanged;
            // checkBox3
            checkBox3.AutoSize = true;
            checkBox3.Location = new Point(6, 265);
            checkBox3.Text = "Показывать иконку группы";
            checkBox3.CheckedChanged += checkBox3_CheckedChanged;
            // checkBox5
            checkBox5.AutoSize = true;
            checkBox5.Location = new Point(6, 290);
            checkBox5.Text = "Показывать группы первыми";
            checkBox5.CheckedChanged += checkBox5_CheckedChanged;
            // groupBox7
            groupBox7.Controls.AddRange(new Control[] { label12, comboBox3, checkBox1, flowLayoutPanel8, linkLabel12, linkLabel11, checkBox11, checkBox15, checkBox19, checkBox21, label10, button14 });
            groupBox7.Location = new Point(3, 3);
            groupBox7.Size = new Size(560, 340);
            groupBox7.TabStop = false;
            groupBox7.Text = "Поиск";
            groupBox7.Visible = false;
            // label12
            label12.AutoSize = true;
            label12.Location = new Point(6, 25);
            label12.Text = "Максимум результатов:";
            // comboBox3
            comboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox3.Items.AddRange(new object[] { "100", "500", "1000", "5000", "10000"});
            comboBox3.Location = new Point(180, 22);
            comboBox3.Size = new Size(100, 21);
            comboBox3.SelectedIndexChanged += comboBox3_SelectedIndexChanged;
            // checkBox1
            checkBox1.AutoSize = true;
            checkBox1.Location = new Point(290, 24);
            checkBox1.Text = "Без ограничения";
            checkBox1.CheckedChanged += checkBox1_CheckedChanged;
            // flowLayoutPanel8
            flowLayoutPanel8.Controls.AddRange(new Control[] { checkBox6, checkBox7, checkBox8, checkBox9, checkBox10, checkBox12, checkBox13, checkBox14 });
            flowLayoutPanel8.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel8.Location = new Point(6, 52);
            flowLayoutPanel8.Size = new Size(540, 110);
            // checkBox6
            checkBox6.AutoSize = true;
            checkBox6.Location = new Point(3, 3);
            checkBox6.Text = "Исключить Windows";
            checkBox6.CheckedChanged += checkBox6_CheckedChanged;
            // checkBox7
            checkBox7.AutoSize = true;
            checkBox7.Location = new Point(3, 3);
            checkBox7.Text = "Исключить Program Files";
            checkBox7.CheckedChanged += checkBox7_CheckedChanged;
            // checkBox8
            checkBox8.AutoSize = true;
            checkBox8.Location = new Point(3, 3);
            checkBox8.Text = "Исключить Program Files (x86)";
            checkBox8.CheckedChanged += checkBox8_CheckedChanged;
            // checkBox9
            checkBox9.AutoSize = true;
            checkBox9.Location = new Point(3, 3);
            checkBox9.Text = "Исключить Temp";
            checkBox9.CheckedChanged += checkBox9_CheckedChanged;
            // checkBox10
            checkBox10.AutoSize = true;
            checkBox10.Location = new Point(3, 3);
            checkBox10.Text = "Исключить AppData";
            checkBox10.CheckedChanged += checkBox10_CheckedChanged;
            // checkBox12
            checkBox12.AutoSize = true;
            checkBox12.Location = new Point(3, 3);
            checkBox12.Text = "Исключить ProgramData\\Packages";
            checkBox12.CheckedChanged += checkBox12_CheckedChanged;
            // checkBox13
            checkBox13.AutoSize = true;
            checkBox13.Location = new Point(3, 3);
            checkBox13.Text = "Исключить Microsoft";
            checkBox13.CheckedChanged += checkBox13_CheckedChanged;
            // checkBox14
            checkBox14.AutoSize = true;
            checkBox14.Location = new Point(3, 3);
            checkBox14.Text = "Исключить All Users";
            checkBox14.CheckedChanged += checkBox14_CheckedChanged;
            // linkLabel12
            linkLabel12.ActiveLinkColor = Color.DimGray;
            linkLabel12.AutoSize = true;
            linkLabel12.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkLabel12.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel12.LinkColor = Color.Black;
            linkLabel12.TabStop = true;
            linkLabel12.Text = "Выбрать все";
            linkLabel12.VisitedLinkColor = Color.White;
            linkLabel12.Location = new Point(6, 168);
            linkLabel12.LinkClicked += linkLabel12_LinkClicked;
            linkLabel12.MouseEnter += linkLabel5_MouseEnter;
            linkLabel12.MouseLeave += linkLabel5_MouseLeave;
            // linkLabel11
            linkLabel11.ActiveLinkColor = Color.DimGray;
            linkLabel11.AutoSize = true;
            linkLabel11.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkLabel11.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel11.LinkColor = Color.Black;
            linkLabel11.TabStop = true;
            linkLabel11.Text = "Снять все";
            linkLabel11.VisitedLinkColor = Color.White;
            linkLabel11.Location = new Point(130, 168);
            linkLabel11.LinkClicked += linkLabel11_LinkClicked;
            linkLabel11.MouseEnter += linkLabel5_MouseEnter;
            linkLabel11.MouseLeave += linkLabel5_MouseLeave;
            // checkBox11
            checkBox11.AutoSize = true;
            checkBox11.Location = new Point(6, 195);
            checkBox11.Text = "Не сохранять кэш поиска";
            checkBox11.CheckedChanged += checkBox11_CheckedChanged;
            // checkBox15
            checkBox15.AutoSize = true;
            checkBox15.Location = new Point(6, 220);
            checkBox15.Text = "Не искать в бинарных файлах";
            checkBox15.CheckedChanged += checkBox15_CheckedChanged;
            // checkBox19
            checkBox19.AutoSize = true;
            checkBox19.Location = new Point(6, 245);
            checkBox19.Text = "Многопоточный поиск";
            checkBox19.CheckedChanged += checkBox19_CheckedChanged;
            // checkBox21
            checkBox21.AutoSize = true;
            checkBox21.Location = new Point(6, 270);
            checkBox21.Text = "Обновлять кэш поиска";
            checkBox21.CheckedChanged += checkBox21_CheckedChanged;
            // label10
            label10.AutoSize = true;
            label10.Location = new Point(6, 305);
            label10.Text = "размер кэша: 0 Б";
            // button14
            button14.Location = new Point(200, 300);
            button14.Size = new Size(120, 25);
            button14.Text = "Очистить кэш";
            button14.Click += button14_Click;
            // groupBox8
            groupBox8.Controls.AddRange(new Control[] { listBox7, button27, button26, button28, textBox6, button29, textBox7, button30 });
            groupBox8.Location = new Point(3, 3);
            groupBox8.Size = new Size(560, 300);
            groupBox8.TabStop = false;
            groupBox8.Text = "Профили";
            groupBox8.Visible = false;
            // listBox7
            listBox7.Location = new Point(6, 19);
            listBox7.Size = new Size(200, 199);
            listBox7.SelectedIndexChanged += listBox7_SelectedIndexChanged;
            // button27
            button27.Location = new Point(212, 19);
            button27.Size = new Size(120, 25);
            button27.Text = "Вверх";
            button27.Click += button27_Click;
            // button26
            button26.Location = new Point(212, 48);
            button26.Size = new Size(120, 25);
            button26.Text = "Вниз";
            button26.Click += button26_Click;
            // button28
            button28.Location = new Point(212, 77);
            button28.Size = new Size(120, 25);
            button28.Text = "Удалить";
            button28.Click += button28_Click;
            // textBox6
            textBox6.Location = new Point(6, 230);
            textBox6.Size = new Size(200, 20);
            // button29
            button29.Location = new Point(212, 228);
            button29.Size = new Size(120, 25);
            button29.Text = "Переименовать";
            button29.Click += button29_Click;
            // textBox7
            textBox7.Location = new Point(6, 260);
            textBox7.Size = new Size(200, 20);
            // button30
            button30.Location = new Point(212, 258);
            button30.Size = new Size(120, 25);
            button30.Text = "Добавить";
            button30.Click += button30_Click;
            // groupBox9
            groupBox9.Controls.AddRange(new Control[] { label13, numericUpDown5, checkBox20, label14, numericUpDown6, checkBox17, checkBox18, checkBox22, checkBox23, checkBox24, linkLabel8 });
            groupBox9.Location = new Point(3, 3);
            groupBox9.Size = new Size(560, 240);
            groupBox9.TabStop = false;
            groupBox9.Text = "Окно";
            groupBox9.Visible = false;
            // label13
            label13.AutoSize = true;
            label13.Location = new Point(6, 25);
            label13.Text = "Непрозрачность, %:";
            // numericUpDown5
            numericUpDown5.Location = new Point(180, 23);
            numericUpDown5.Maximum = 100;
            numericUpDown5.Minimum = 20;
            numericUpDown5.Size = new Size(70, 20);
            numericUpDown5.Value = 20;
            numericUpDown5.ValueChanged += numericUpDown5_ValueChanged;
            // checkBox20
            checkBox20.AutoSize = true;
            checkBox20.Location = new Point(6, 52);
            checkBox20.Text = "Закругленные углы окна";
            checkBox20.CheckedChanged += checkBox20_CheckedChanged;
            // label14
            label14.AutoSize = true;
            label14.Location = new Point(220, 53);
            label14.Text = "Радиус:";
            // numericUpDown6
            numericUpDown6.Location = new Point(280, 51);
            numericUpDown6.Maximum = 100;
            numericUpDown6.Minimum = 0;
            numericUpDown6.Size = new Size(70, 20);
            numericUpDown6.Value = 0;
            numericUpDown6.ValueChanged += numericUpDown6_ValueChanged;
            // checkBox17
            checkBox17.AutoSize = true;
            checkBox17.Location = new Point(6, 80);
            checkBox17.Text = "Спрашивать перед удалением папки";
            checkBox17.CheckedChanged += checkBox17_CheckedChanged;
            // checkBox18
            checkBox18.AutoSize = true;
            checkBox18.Location = new Point(6, 105);
            checkBox18.Text = "Спрашивать перед удалением группы";
            checkBox18.CheckedChanged += checkBox18_CheckedChanged;
            // checkBox22
            checkBox22.AutoSize = true;
            checkBox22.Location = new Point(6, 130);
            checkBox22.Text = "Показывать системные сетевые адаптеры";
            checkBox22.CheckedChanged += checkBox22_CheckedChanged;
            // checkBox23
            checkBox23.AutoSize = true;
            checkBox23.Location = new Point(6, 155);
            checkBox23.Text = "Сворачивать в трей при закрытии";
            checkBox23.CheckedChanged += checkBox23_CheckedChanged;
            // checkBox24
            checkBox24.AutoSize = true;
            checkBox24.Location = new Point(6, 180);
            checkBox24.Text = "Режим экономии";
            checkBox24.CheckedChanged += checkBox24_CheckedChanged;
            // linkLabel8
            linkLabel8.ActiveLinkColor = Color.DimGray;
            linkLabel8.AutoSize = true;
            linkLabel8.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkLabel8.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel8.LinkColor = Color.Black;
            linkLabel8.TabStop = true;
            linkLabel8.Text = "Справка";
            linkLabel8.VisitedLinkColor = Color.White;
            linkLabel8.Location = new Point(6, 208);
            linkLabel8.LinkClicked += linkLabel8_LinkClicked;
            linkLabel8.MouseEnter += linkLabel5_MouseEnter;
            linkLabel8.MouseLeave += linkLabel5_MouseLeave;
            // groupBox10
            groupBox10.Controls.AddRange(new Control[] { checkBox4, button13, label7, groupBox6 });
            groupBox10.Location = new Point(3, 3);
            groupBox10.Size = new Size(560, 300);
            groupBox10.TabStop = false;
            groupBox10.Text = "Обновления";
            groupBox10.Visible = false;
            // checkBox4
            checkBox4.AutoSize = true;
            checkBox4.Location = new Point(6, 25);
            checkBox4.Text = "Проверять обновления при запуске";
            checkBox4.CheckedChanged += checkBox4_CheckedChanged;
            // button13
            button13.Location = new Point(6, 50);
            button13.Size = new Size(170, 25);
            button13.Text = "Проверить обновления";
            button13.Click += button13_Click;
            // label7
            label7.AutoSize = true;
            label7.Location = new Point(6, 85);
            label7.Text = "Версия установщика:";
            // groupBox6
            groupBox6.Controls.AddRange(new Control[] { linkLabel13, label11 });
            groupBox6.Location = new Point(6, 110);
            groupBox6.Size = new Size(540, 45);
            groupBox6.TabStop = false;
            groupBox6.Text = "Список изменений";
            // linkLabel13
            linkLabel13.ActiveLinkColor = Color.DimGray;
            linkLabel13.AutoSize = true;
            linkLabel13.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            linkLabel13.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel13.LinkColor = Color.Black;
            linkLabel13.TabStop = true;
            linkLabel13.Text = "Показать изменения";
            linkLabel13.VisitedLinkColor = Color.White;
            linkLabel13.Location = new Point(6, 19);
            linkLabel13.LinkClicked += linkLabel13_LinkClicked;
            linkLabel13.MouseEnter += linkLabel5_MouseEnter;
            linkLabel13.MouseLeave += linkLabel5_MouseLeave;
            // label11
            label11.AutoSize = true;
            label11.Location = new Point(6, 42);
            label11.Visible = false;
            // groupBox11
            groupBox11.Controls.AddRange(new Control[] { checkBox26, label15, numericUpDown9, label16, numericUpDown10, label17, numericUpDown11, label18, numericUpDown12, label57, comboBox8, button39 });
            groupBox11.Location = new Point(3, 3);
            groupBox11.Size = new Size(560, 230);
            groupBox11.TabStop = false;
            groupBox11.Text = "Виджет";
            groupBox11.Visible = false;
            // checkBox26
            checkBox26.AutoSize = true;
            checkBox26.Location = new Point(6, 25);
            checkBox26.Text = "Показывать виджет";
            checkBox26.CheckedChanged += checkBox26_CheckedChanged;
            // label15
            label15.AutoSize = true;
            label15.Location = new Point(6, 55);
            label15.Text = "Интервал обновления, мс:";
            // numericUpDown9
            numericUpDown9.Increment = 100;
            numericUpDown9.Location = new Point(200, 53);
            numericUpDown9.Maximum = 60000;
            numericUpDown9.Minimum = 100;
            numericUpDown9.Size = new Size(70, 20);
            numericUpDown9.Value = 100;
            numericUpDown9.ValueChanged += numericUpDown9_ValueChanged;
            // label16
            label16.AutoSize = true;
            label16.Location = new Point(6, 80);
            label16.Text = "Размер шрифта:";
            // numericUpDown10
            numericUpDown10.Location = new Point(200, 78);
            numericUpDown10.Maximum = 40;
            numericUpDown10.Minimum = 6;
            numericUpDown10.Size = new Size(70, 20);
            numericUpDown10.Value = 6;
            numericUpDown10.ValueChanged += numericUpDown10_ValueChanged;
            // label17
            label17.AutoSize = true;
            label17.Location = new Point(6, 105);
            label17.Text = "Высота строки:";
            // numericUpDown11
            numericUpDown11.Location = new Point(200, 103);
            numericUpDown11.Maximum = 200;
            numericUpDown11.Minimum = 10;
            numericUpDown11.Size = new Size(70, 20);
            numericUpDown11.Value = 10;
            numericUpDown11.ValueChanged += numericUpDown11_ValueChanged;
            // label18
            label18.AutoSize = true;
            label18.Location = new Point(6, 130);
            label18.Text = "Непрозрачность, %:";
            // numericUpDown12
            numericUpDown12.Location = new Point(200, 128);
            numericUpDown12.Maximum = 100;
            numericUpDown12.Minimum = 10;
            numericUpDown12.Size = new Size(70, 20);
            numericUpDown12.Value = 10;
            numericUpDown12.ValueChanged += numericUpDown12_ValueChanged;
            // label57
            label57.AutoSize = true;
            label57.Location = new Point(6, 155);
            label57.Text = "Выравнивание:";
            // comboBox8
            comboBox8.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox8.Items.AddRange(new object[] { "Слева", "По центру", "Справа"});
            comboBox8.Location = new Point(200, 152);
            comboBox8.Size = new Size(120, 21);
            comboBox8.SelectedIndexChanged += comboBox8_SelectedIndexChanged;
            // button39
            button39.Location = new Point(6, 185);
            button39.Size = new Size(120, 25);
            button39.Text = "Применить";
            button39.Click += button39_Click;
            // MainForm
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(1000, 620);
            Controls.AddRange(new Control[] { tabControl1, Navigation, panel1 });
            MinimumSize = new Size(800, 500);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CustomExplorer";
            Activated += MainForm_Activated;
            FormClosing += MainForm_FormClosing;
            Load += MainForm_Load;
            Shown += MainForm_Shown;
            ResumeLayout(false);
        }

        #endregion

        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem обновитьToolStripMenuItem;
        private ToolStripMenuItem добавитьГруппуToolStripMenuItem;
        private ToolStripMenuItem добавитьПапкуToolStripMenuItem;
        private ToolStripMenuItem добавитьЯрлыкToolStripMenuItem;
        private ToolStripMenuItem удалитьToolStripMenuItem;
        private ToolStripMenuItem закрепитьПоверхВсехОконToolStripMenuItem;
        private ContextMenuStrip contextMenuStripFolder;
        private ToolStripMenuItem переименоватьToolStripMenuItem;
        private ToolStripMenuItem переместитьToolStripMenuItem;
        private ToolStripMenuItem удалитьToolStripMenuItem2;
        private ToolStripMenuItem настройкаРазмераToolStripMenuItem;
        private ContextMenuStrip contextMenuStripGroup;
        private ToolStripMenuItem переименоватьToolStripMenuItem1;
        private ToolStripMenuItem переместитьToolStripMenuItem1;
        private ToolStripMenuItem удалитьToolStripMenuItem1;
        private ToolStripMenuItem настройкаРазмераToolStripMenuItem1;
        private ContextMenuStrip contextMenuLink;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem7;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem скопироватьToolStripMenuItem;
        private ToolStripMenuItem открытьToolStripMenuItem;
        private ToolStripMenuItem блокнотToolStripMenuItem;
        private ToolStripMenuItem проводникToolStripMenuItem;
        private ToolStripMenuItem открытьЗдесьToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem5;
        private NotifyIcon notifyIcon;
        private OpenFileDialog openFileDialog1;
        private Timer timerFind;
        private Timer Collect;
        private Timer PerformanceTimer;
        private Timer UpdateCashFindTimer;
        private Panel panel1;
        private Label Title;
        private Label Status;
        private Label StatusLabel;
        private Button button23;
        private Panel Navigation;
        private Button button1;
        private Button button5;
        private Button button10;
        private Button button33;
        private Button button4;
        private TabControl tabControl1;
        private TabPage Groups;
        private FlowLayoutPanel FavoriteFolderPanel;
        private Panel panel3;
        private Button button2;
        private Button button3;
        private CheckBox FullPathCheckBox;
        private ComboBox ProfilesComboBox;
        private TabPage Find;
        private TextBox textBox1;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private Button button7;
        private TextBox textBox2;
        private Button button6;
        private Panel panel2;
        private TextBox textBox5;
        private ComboBox comboBox5;
        private ComboBox comboBox6;
        private ListBox listBox1;
        private Label label1;
        private TabPage Explorer;
        private ComboBox comboBox4;
        private TextBox textBox3;
        private Button button12;
        private Button button18;
        private Button button19;
        private Button button20;
        private Button button21;
        private Button button22;
        private WebBrowser webBrowser1;
        private TabPage Perfomance;
        private FlowLayoutPanel flowLayoutPanel18;
        private Button button34;
        private Button button35;
        private Button button36;
        private FlowLayoutPanel flowLayoutPanel17;
        private GroupBox ProcessorGroup;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Chart chart2;
        private Chart chart1;
        private Label label46;
        private Label label45;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label27;
        private Label label28;
        private Label label48;
        private Label label47;
        private Label label43;
        private Label label44;
        private Label label41;
        private Label label42;
        private Label label39;
        private Label label40;
        private Label label37;
        private Label label38;
        private Label label30;
        private Label label31;
        private Label label19;
        private Label label20;
        private Label label33;
        private Label label34;
        private Label label21;
        private Label label35;
        private Label label32;
        private Label label29;
        private Label label26;
        private Label label36;
        private Label label54;
        private Label label55;
        private Label label51;
        private Label label53;
        private Label label49;
        private Label label52;
        private Label label56;
        private Label label50;
        private GroupBox SystemGroup;
        private FlowLayoutPanel flowLayoutPanel20;
        private TabPage Settings;
        private FlowLayoutPanel flowLayoutPanel1;
        private LinkLabel linkLabel10;
        private LinkLabel linkLabel5;
        private FlowLayoutPanel flowLayoutPanel5;
        private LinkLabel linkLabel2;
        private LinkLabel linkLabel3;
        private LinkLabel linkLabel4;
        private LinkLabel linkLabel9;
        private LinkLabel linkLabel6;
        private LinkLabel linkLabel7;
        private LinkLabel linkLabel14;
        private LinkLabel linkLabel15;
        private FlowLayoutPanel flowLayoutPanel2;
        private GroupBox groupBox3;
        private TreeView treeView1;
        private FlowLayoutPanel flowLayoutPanel4;
        private TextBox textBox4;
        private CheckBox checkBox25;
        private Button button15;
        private Button button11;
        private ListBox listBox3;
        private GroupBox groupBox4;
        private ListBox listBox2;
        private Button button9;
        private Button button8;
        private ListBox listBox4;
        private Button button17;
        private Button button16;
        private ListBox listBox10;
        private Button button42;
        private Button button41;
        private ListBox listBox6;
        private ListBox listBox5;
        private Button button25;
        private Button button24;
        private ListBox listBox8;
        private ListBox listBox9;
        private Button button40;
        private Button button38;
        private GroupBox groupBox5;
        private Label label2;
        private NumericUpDown numericUpDown1;
        private Label label3;
        private NumericUpDown numericUpDown2;
        private Label label4;
        private NumericUpDown numericUpDown3;
        private Label label5;
        private NumericUpDown numericUpDown4;
        private Label label6;
        private NumericUpDown numericUpDown7;
        private Label label8;
        private NumericUpDown numericUpDown8;
        private FlowLayoutPanel flowLayoutPanel11;
        private CheckBox cbf_TopLeft;
        private CheckBox cbf_TopCenter;
        private CheckBox cbf_TopRight;
        private CheckBox cbf_MiddleLeft;
        private CheckBox cbf_MiddleCenter;
        private CheckBox cbf_MiddleRight;
        private CheckBox cbf_BottomLeft;
        private CheckBox cbf_BottomCenter;
        private CheckBox cbf_BottomRight;
        private FlowLayoutPanel flowLayoutPanel12;
        private CheckBox cbg_TopLeft;
        private CheckBox cbg_TopCenter;
        private CheckBox cbg_TopRight;
        private CheckBox cbg_MiddleLeft;
        private CheckBox cbg_MiddleCenter;
        private CheckBox cbg_MiddleRight;
        private CheckBox cbg_BottomLeft;
        private CheckBox cbg_BottomCenter;
        private CheckBox cbg_BottomRight;
        private Button button31;
        private Button button32;
        private Label label9;
        private ComboBox comboBox7;
        private CheckBox checkBox16;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private CheckBox checkBox5;
        private GroupBox groupBox7;
        private Label label12;
        private ComboBox comboBox3;
        private CheckBox checkBox1;
        private FlowLayoutPanel flowLayoutPanel8;
        private CheckBox checkBox6;
        private CheckBox checkBox7;
        private CheckBox checkBox8;
        private CheckBox checkBox9;
        private CheckBox checkBox10;
        private CheckBox checkBox12;
        private CheckBox checkBox13;
        private CheckBox checkBox14;
        private LinkLabel linkLabel12;
        private LinkLabel linkLabel11;
        private CheckBox checkBox11;
        private CheckBox checkBox15;
        private CheckBox checkBox19;
        private CheckBox checkBox21;
        private Label label10;
        private Button button14;
        private GroupBox groupBox8;
        private ListBox listBox7;
        private Button button27;
        private Button button26;
        private Button button28;
        private TextBox textBox6;
        private Button button29;
        private TextBox textBox7;
        private Button button30;
        private GroupBox groupBox9;
        private Label label13;
        private NumericUpDown numericUpDown5;
        private CheckBox checkBox20;
        private Label label14;
        private NumericUpDown numericUpDown6;
        private CheckBox checkBox17;
        private CheckBox checkBox18;
        private CheckBox checkBox22;
        private CheckBox checkBox23;
        private CheckBox checkBox24;
        private LinkLabel linkLabel8;
        private GroupBox groupBox10;
        private CheckBox checkBox4;
        private Button button13;
        private Label label7;
        private GroupBox groupBox6;
        private LinkLabel linkLabel13;
        private Label label11;
        private GroupBox groupBox11;
        private CheckBox checkBox26;
        private Label label15;
        private NumericUpDown numericUpDown9;
        private Label label16;
        private NumericUpDown numericUpDown10;
        private Label label17;
        private NumericUpDown numericUpDown11;
        private Label label18;
        private NumericUpDown numericUpDown12;
        private Label label57;
        private ComboBox comboBox8;
        private Button button39;
    }
}
