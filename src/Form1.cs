/*
 * Turns the main window into a borderless, maximized, always-on-top full-screen shell. A black
 * splash panel hides the rest for 2.5 seconds, leaving a centered taskbar with three buttons. The
 * start button toggles a pop-up menu whose items exit, restart or show a message box. The other
 * two buttons each build a fresh non-top-level child Form inside this window: a small settings
 * panel or a browser. All controls are created in the Load handler and share state only through
 * captured local variables.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lumina_os_b40
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, so this runs once before the form is first shown.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Maximized;
            // After this, Width and Height match the primary screen (say 1920x1080), and every
            // centering formula below relies on them.
            this.Bounds = Screen.PrimaryScreen.Bounds;
            this.BackColor = Color.FromArgb(15, 15, 20);
            this.TopMost = true;

            // --- MODUŁ EKRANU STARTOWEGO ---
            Panel bootPanel = new Panel { Dock = DockStyle.Fill, BackColor = Color.Black, Name = "Boot" };
            Label bootLabel = new Label { Text = "LUMINA B40", ForeColor = Color.White, Font = new Font("Segoe UI Light", 35), AutoSize = true };
            bootPanel.Controls.Add(bootLabel);
            this.Controls.Add(bootPanel);
            // For example, with a 1920-wide form and a 400-wide label, x is 760, and y sits 50 px
            // above the vertical middle.
            bootLabel.Location = new Point((this.Width - bootLabel.Width) / 2, (this.Height / 2) - 50);

            // A WinForms timer ticks on the UI thread, so touching the panel here needs no
            // marshalling; stopping it in the first tick makes it one-shot, and the panel is only
            // hidden, not removed.
            System.Windows.Forms.Timer bootTimer = new System.Windows.Forms.Timer { Interval = 2500 };
            bootTimer.Tick += (s, ev) => { bootPanel.Visible = false; bootTimer.Stop(); };
            bootTimer.Start();

            // --- PASEK ZADAŃ (STAŁY, NA DOLE) ---
            Panel taskbar = new Panel { Size = new Size(900, 60), BackColor = Color.FromArgb(30, 30, 35) };
            this.Controls.Add(taskbar);
            // On 1920x1080, x is 510 and y is 1005, leaving a 15 px gap under the 60 px bar.
            taskbar.Location = new Point((this.Width - taskbar.Width) / 2, this.Height - 75);

            // --- MENU START (POP-UP NAD PASKIEM) ---
            Panel startMenu = new Panel { Size = new Size(300, 320), BackColor = Color.FromArgb(25, 25, 30), Visible = false };
            // Sits 10 px above the taskbar: on a 1080-high screen, y = 1005 - 320 - 10 = 675.
            startMenu.Location = new Point((this.Width - startMenu.Width) / 2, taskbar.Location.Y - startMenu.Height - 10);
            this.Controls.Add(startMenu);

            string[] menuItems = { "📴 Zamknij System", "🔄 Restart", "ℹ️ O Lumina OS" };
            foreach (var item in menuItems)
            {
                Button mItem = new Button { Text = item, Dock = DockStyle.Top, Height = 55, FlatStyle = FlatStyle.Flat, ForeColor = Color.White };
                // Handlers are chosen by substring match on the item text, so an item containing
                // none of these keywords would do nothing when clicked.
                if (item.Contains("Zamknij")) mItem.Click += (s, ev) => Application.Exit();
                if (item.Contains("Restart")) mItem.Click += (s, ev) => Application.Restart();
                if (item.Contains("O Lumina")) mItem.Click += (s, ev) => MessageBox.Show("Lumina OS b40 - Wersja Stabilna");
                startMenu.Controls.Add(mItem);
            }

            // --- PRZYCISKI ---
            Button start = new Button { Text = "🔶", Size = new Size(50, 50), Location = new Point(340, 5), FlatStyle = FlatStyle.Flat };
            // BringToFront is needed because the menu was added after the boot panel, and opened
            // windows may sit in front of it.
            start.Click += (s, ev) => { startMenu.Visible = !startMenu.Visible; startMenu.BringToFront(); };
            taskbar.Controls.Add(start);

            Button btnWeb = new Button { Text = "🏢", Size = new Size(50, 50), Location = new Point(400, 5), FlatStyle = FlatStyle.Flat, ForeColor = Color.Cyan };
            taskbar.Controls.Add(btnWeb);

            Button btnSettings = new Button { Text = "⚙️", Size = new Size(50, 50), Location = new Point(460, 5), FlatStyle = FlatStyle.Flat, ForeColor = Color.Gray };
            taskbar.Controls.Add(btnSettings);

            // Logika Ustawień
            btnSettings.Click += (s, ev) =>
            {
                // Each click builds a new settings window; TopLevel = false is what allows a Form
                // to be added to this form's Controls as a child.
                Form winSettings = new Form { TopLevel = false, Size = new Size(400, 400), BackColor = Color.FromArgb(40, 40, 45), FormBorderStyle = FormBorderStyle.None };
                winSettings.Location = new Point((this.Width - winSettings.Width) / 2, 150);
                Label lbl = new Label { Text = "USTAWIENIA b40", Dock = DockStyle.Top, ForeColor = Color.White, Height = 40, TextAlign = ContentAlignment.MiddleCenter };
                Button btnNavy = new Button { Text = "Ciemny Granat", Dock = DockStyle.Top, Height = 50, ForeColor = Color.White };
                // Changes only the shell's own background, visible wherever no panel covers it.
                btnNavy.Click += (sx, ex) => this.BackColor = Color.FromArgb(10, 20, 40);
                Button btnClose = new Button { Text = "Zamknij", Dock = DockStyle.Bottom, Height = 40, BackColor = Color.DarkRed, ForeColor = Color.White };
                btnClose.Click += (sx, ex) => winSettings.Close();
                winSettings.Controls.Add(btnNavy); winSettings.Controls.Add(lbl); winSettings.Controls.Add(btnClose);
                this.Controls.Add(winSettings); winSettings.Show(); winSettings.BringToFront();
                // Opening a window also dismisses the start menu.
                startMenu.Visible = false;
            };

            // Logika Web
            btnWeb.Click += (s, ev) =>
            {
                // Leaves 50 px side margins: on 1920x1080 this gives 1820x900 at (50,50), ending
                // at y 950, above the taskbar.
                Form winWeb = new Form { TopLevel = false, Size = new Size(this.Width - 100, this.Height - 180), Location = new Point(50, 50), FormBorderStyle = FormBorderStyle.None, BackColor = Color.White };
                Panel hdr = new Panel { Dock = DockStyle.Top, Height = 40, BackColor = Color.LightGray };
                TextBox url = new TextBox { Location = new Point(100, 10), Width = 500, Text = "google.com" };
                Button go = new Button { Text = "Szukaj", Location = new Point(610, 8) };
                Button x = new Button { Text = "X", Dock = DockStyle.Right, Width = 40, BackColor = Color.Red };
                WebBrowser web = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };

                go.Click += (sx, ex) =>
                {
                    if (url.Text.Contains(".")) web.Navigate(url.Text.StartsWith("http") ? url.Text : "http://" + url.Text);
                    else web.Navigate("https://www.google.com/search?q=" + Uri.EscapeDataString(url.Text));
                };
                x.Click += (sx, ex) => winWeb.Close();

                hdr.Controls.Add(url); hdr.Controls.Add(go); hdr.Controls.Add(x);
                // Adding the browser before the header lets the header take its top strip first,
                // and the Fill browser takes the rest.
                winWeb.Controls.Add(web); winWeb.Controls.Add(hdr);
                this.Controls.Add(winWeb); winWeb.Show(); winWeb.BringToFront();
                startMenu.Visible = false;
            };
        }
    }
}
