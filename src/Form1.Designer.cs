using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AudioTube.Properties;

namespace AudioTube
{
	public partial class Form1 : Form
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.ordnerÖffnenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.wwwaudiotubeorgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.startseiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.überToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timerKontrolle = new System.Windows.Forms.Timer(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.menuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			base.SuspendLayout();
			this.menuStrip1.BackColor = Color.Transparent;
			this.menuStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.ordnerÖffnenToolStripMenuItem,
				this.infoToolStripMenuItem,
				this.wwwaudiotubeorgToolStripMenuItem,
				this.hilfeToolStripMenuItem,
				this.startseiteToolStripMenuItem,
				this.überToolStripMenuItem,
				this.beendenToolStripMenuItem
			});
			this.menuStrip1.Location = new Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new Size(585, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			this.ordnerÖffnenToolStripMenuItem.Font = new Font("Roboto", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.ordnerÖffnenToolStripMenuItem.Name = "ordnerÖffnenToolStripMenuItem";
			this.ordnerÖffnenToolStripMenuItem.Size = new Size(106, 20);
			this.ordnerÖffnenToolStripMenuItem.Text = "Ordner öffnen";
			this.ordnerÖffnenToolStripMenuItem.Click += new System.EventHandler(this.ordnerÖffnenToolStripMenuItem_Click);
			this.infoToolStripMenuItem.Font = new Font("Roboto", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.infoToolStripMenuItem.ForeColor = SystemColors.ActiveCaptionText;
			this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
			this.infoToolStripMenuItem.Size = new Size(76, 20);
			this.infoToolStripMenuItem.Text = "Webseite";
			this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
			this.wwwaudiotubeorgToolStripMenuItem.Font = new Font("Roboto", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.wwwaudiotubeorgToolStripMenuItem.ForeColor = SystemColors.ActiveCaptionText;
			this.wwwaudiotubeorgToolStripMenuItem.Name = "wwwaudiotubeorgToolStripMenuItem";
			this.wwwaudiotubeorgToolStripMenuItem.Size = new Size(170, 20);
			this.wwwaudiotubeorgToolStripMenuItem.Text = "AudioTube unterstützen";
			this.wwwaudiotubeorgToolStripMenuItem.Click += new System.EventHandler(this.wwwaudiotubeorgToolStripMenuItem_Click);
			this.hilfeToolStripMenuItem.Font = new Font("Roboto", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
			this.hilfeToolStripMenuItem.Size = new Size(49, 20);
			this.hilfeToolStripMenuItem.Text = "Hilfe";
			this.hilfeToolStripMenuItem.Click += new System.EventHandler(this.hilfeToolStripMenuItem_Click);
			this.startseiteToolStripMenuItem.Font = new Font("Roboto", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.startseiteToolStripMenuItem.Name = "startseiteToolStripMenuItem";
			this.startseiteToolStripMenuItem.Size = new Size(80, 20);
			this.startseiteToolStripMenuItem.Text = "Startseite";
			this.startseiteToolStripMenuItem.Click += new System.EventHandler(this.startseiteToolStripMenuItem_Click);
			this.überToolStripMenuItem.Font = new Font("Roboto", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.überToolStripMenuItem.Name = "überToolStripMenuItem";
			this.überToolStripMenuItem.Size = new Size(44, 20);
			this.überToolStripMenuItem.Text = "Über";
			this.überToolStripMenuItem.Click += new System.EventHandler(this.überToolStripMenuItem_Click);
			this.beendenToolStripMenuItem.Font = new Font("Roboto", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
			this.beendenToolStripMenuItem.Size = new Size(66, 20);
			this.beendenToolStripMenuItem.Text = "Beenden";
			this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
			this.progressBar1.Location = new Point(0, 204);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(585, 10);
			this.progressBar1.TabIndex = 1;
			this.textBox1.Font = new Font("Roboto", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.textBox1.Location = new Point(12, 34);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(373, 30);
			this.textBox1.TabIndex = 2;
			this.textBox1.Text = "YouTube Link (Video/Playlist)";
			this.textBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseClick);
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.button1.BackColor = SystemColors.Control;
			this.button1.Font = new Font("Roboto", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.button1.Location = new Point(391, 34);
			this.button1.Name = "button1";
			this.button1.Size = new Size(88, 30);
			this.button1.TabIndex = 3;
			this.button1.Text = "MP3";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.timerKontrolle.Interval = 10;
			this.timerKontrolle.Tick += new System.EventHandler(this.timerKontrolle_Tick);
			this.label1.AutoSize = true;
			this.label1.BackColor = Color.Transparent;
			this.label1.Font = new Font("Roboto", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label1.Location = new Point(9, 224);
			this.label1.Name = "label1";
			this.label1.Size = new Size(43, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Bereit";
			this.label2.AutoSize = true;
			this.label2.BackColor = Color.Transparent;
			this.label2.Font = new Font("Roboto", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label2.Location = new Point(455, 224);
			this.label2.Name = "label2";
			this.label2.Size = new Size(0, 13);
			this.label2.TabIndex = 5;
			this.label2.TextAlign = ContentAlignment.BottomRight;
			this.button2.BackColor = SystemColors.Control;
			this.button2.Font = new Font("Roboto", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.button2.Location = new Point(485, 34);
			this.button2.Name = "button2";
			this.button2.Size = new Size(88, 30);
			this.button2.TabIndex = 6;
			this.button2.Text = "AAC";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			this.pictureBox2.BackColor = Color.Transparent;
			this.pictureBox2.Image = Resources.film;
			this.pictureBox2.Location = new Point(12, 82);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new Size(253, 110);
			this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
			this.pictureBox2.TabIndex = 8;
			this.pictureBox2.TabStop = false;
			this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
			this.webBrowser1.Location = new Point(275, 82);
			this.webBrowser1.MinimumSize = new Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.ScriptErrorsSuppressed = true;
			this.webBrowser1.ScrollBarsEnabled = false;
			this.webBrowser1.Size = new Size(298, 110);
			this.webBrowser1.TabIndex = 9;
			this.webBrowser1.Url = new Uri(Settings.Default.Server + "/ads", UriKind.Absolute);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = Resources.audiobg;
			this.BackgroundImageLayout = ImageLayout.None;
			base.ClientSize = new Size(585, 246);
			base.Controls.Add(this.webBrowser1);
			base.Controls.Add(this.pictureBox2);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.progressBar1);
			base.Controls.Add(this.menuStrip1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Icon = ((Icon)resources.GetObject("$this.Icon"));
			base.MainMenuStrip = this.menuStrip1;
			base.MaximizeBox = false;
			base.Name = "Form1";
			this.Text = "AudioTube";
			base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.Form1_HelpButtonClicked);
			base.Load += new System.EventHandler(this.Form1_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private IContainer components;

		private MenuStrip menuStrip1;

		private ToolStripMenuItem infoToolStripMenuItem;

		private ToolStripMenuItem wwwaudiotubeorgToolStripMenuItem;

		private ToolStripMenuItem hilfeToolStripMenuItem;

		private ToolStripMenuItem startseiteToolStripMenuItem;

		private ToolStripMenuItem überToolStripMenuItem;

		private ToolStripMenuItem beendenToolStripMenuItem;

		private ProgressBar progressBar1;

		private TextBox textBox1;

		private Button button1;

		private Timer timer1;

		private Timer timerKontrolle;

		private Label label1;

		private Label label2;

		private ToolStripMenuItem ordnerÖffnenToolStripMenuItem;

		private Button button2;

		private PictureBox pictureBox2;

		private WebBrowser webBrowser1;
	}
}
