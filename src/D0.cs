/*
 * Runs as a tray-only app: the form hides itself whenever it is activated, and a NotifyIcon
 * context menu opens options, starts or stops the monitor, exits, or shows the about box. The
 * constructor hands the monitor to the options dialog, loads settings and may auto-start
 * monitoring. A one-second timer copies monitor.Text into the tray tooltip and shows the alert
 * window when the monitor has a pending notice.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace A0 {
	public class D0 : System.Windows.Forms.Form {
		public D0() {
			InitializeComponent();
			options.Monitor = monitor;
			monitor.Reset();
			options.Count = E0.EnumNetInterfaces();
			options.LoadSettings();
			options.Fill();
			if (options.AutoStart.Checked) {
				// With interface index 0 selected, starting needs G0.DetectConnection to succeed;
				// otherwise a message is shown and the return skips monitor.Start.
				if (monitor.Index == 0 && !G0.DetectConnection()) {
					MessageBox.Show("Nie znaleziono aktywnego polaczenia dial-up",
						"ERROR");
					return;
				}
				monitor.Start();
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if(components != null) {
					components.Dispose();
				}
				// Mono's NotifyIcon doesn't join the container.
				trayIcon.Dispose();
			}
			base.Dispose(disposing);
		}

		private C0	monitor = new C0();
		private F0	options = new F0();
		private NotifyIcon trayIcon;
		private ContextMenu trayMenu;
		private MenuItem exitItem;
		private MenuItem startItem;
		private MenuItem stopItem;
		private MenuItem optionsItem;
		private bool dialogOpen = false;
		private B0	alert	= new B0();
		private MenuItem aboutItem;
		private System.Windows.Forms.Timer refreshTimer;
		private IContainer components;

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources =
				new System.Resources.ResourceManager(typeof(D0));
			this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.trayMenu = new System.Windows.Forms.ContextMenu();
			this.optionsItem = new System.Windows.Forms.MenuItem();
			this.startItem = new System.Windows.Forms.MenuItem();
			this.stopItem = new System.Windows.Forms.MenuItem();
			this.exitItem = new System.Windows.Forms.MenuItem();
			this.aboutItem = new System.Windows.Forms.MenuItem();
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			// 
			// trayIcon
			// 
			this.trayIcon.ContextMenu = this.trayMenu;
			this.trayIcon.Icon =
				((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.trayIcon.Text = "DIOD v0.35b";
			this.trayIcon.Visible = true;
			this.trayIcon.DoubleClick +=
				new System.EventHandler(this.TrayIconDoubleClick);
			// 
			// trayMenu
			// 
			this.trayMenu.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
														this.optionsItem,
														this.startItem,
														this.stopItem,
														this.exitItem,
														this.aboutItem});
			// 
			// optionsItem
			// 
			this.optionsItem.Index = 0;
			this.optionsItem.Text = "Opcje";
			this.optionsItem.Click += new System.EventHandler(this.OptionsClick);
			// 
			// startItem
			// 
			this.startItem.Index = 1;
			this.startItem.Text = "Start";
			this.startItem.Click += new System.EventHandler(this.StartClick);
			// 
			// stopItem
			// 
			this.stopItem.Index = 2;
			this.stopItem.Text = "Stop";
			this.stopItem.Click += new System.EventHandler(this.StopClick);
			// 
			// exitItem
			// 
			this.exitItem.Index = 3;
			this.exitItem.Text = "Zakoncz";
			this.exitItem.Click += new System.EventHandler(this.ExitClick);
			// 
			// aboutItem
			// 
			this.aboutItem.Index = 4;
			this.aboutItem.Text = "O programie";
			this.aboutItem.Click += new System.EventHandler(AboutClick);
			// 
			// refreshTimer
			// 
			this.refreshTimer.Enabled = true;
			this.refreshTimer.Interval = 1000;
			this.refreshTimer.Tick += new System.EventHandler(RefreshTimerTick);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(154, 71);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.Text = "DIOD";
			this.Activated +=
				new System.EventHandler(this.FormActivated);
		}

		[STAThread]
		static void Main() {
			Application.Run(new D0());
		}

		private void FormActivated(object sender, System.EventArgs e) {
			// Hiding on each activation keeps the form invisible, so the tray icon is the only
			// visible part.
			this.Visible = false;
		}

		private void ExitClick(object sender, System.EventArgs e) {
			monitor.Stop();
			this.Close();
		}

		private void StartClick(object sender, System.EventArgs e) {
			if (monitor.Index == 0 && !G0.DetectConnection()) {
				MessageBox.Show(
					"Nie znaleziono aktywnego polaczenia Dial-Up"+
					"\nByc moze chcesz monitorowac karte sieciowa"+
					"(lub dowolny inny interfejs) - przejdz do opcji.",
					"ERROR");
				return;
			}
			monitor.Start();
		}

		private void StopClick(object sender, System.EventArgs e) {
			monitor.Stop();
			if (alert.Visible)
				alert.Hide();
		}

		private void OptionsClick(object sender, System.EventArgs e) {
			// ShowDialog blocks until the dialog closes, and the flag stops the menu item or a
			// double-click from opening it a second time meanwhile.
			if (dialogOpen) {
				return;
			}
			dialogOpen = true;
			options.ShowDialog();
			dialogOpen = false;
		}

		private void TrayIconDoubleClick(object sender, System.EventArgs e) {
			if (dialogOpen) {
				return;
			}
			dialogOpen = true;
			options.ShowDialog();
			dialogOpen = false;
		}

		private void AboutClick(object sender, System.EventArgs e) {
			A0 about = new A0();
			about.ShowDialog();
			about.Dispose();
		}

		private void RefreshTimerTick(object sender, System.EventArgs e) {
			// NotifyIcon.Text throws if the text is longer than 63 characters, so Text must stay
			// within that length.
			trayIcon.Text = monitor.Text;
			bool pending;
			lock (this) {
				pending = monitor.Pending;
			}
			// Pending is cleared only after the alert is shown, so the same notice is not shown
			// again on the next tick.
			if (pending) {
				lock (this) {
					alert.Message.Text = monitor.Notice;
				}
				alert.Show();
				alert.Activate();
				monitor.Pending = false;
			}
		}
	}
}
