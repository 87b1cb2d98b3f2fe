/*
 * xUnit tests that seed the A0 registry key, construct D0, invoke its private handlers through
 * reflection and check private fields. They cover the tray text and menu, the alert, the options
 * round trip, and C0's rate and idle logic. Dialogs opened by a handler are closed from inside
 * their modal loop by Later.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace A0 {
	public class Tests : IDisposable {
		const string StartText = "DIOD v0.35b";

		/// <summary>
		/// Reads a private instance field by name; a misspelt name makes GetField return null and
		/// the call throw.
		/// </summary>
		static T Get<T>(object o, string name) {
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>
		/// Passes a null sender and empty args, as the event itself would.
		/// </summary>
		static void Call(D0 form, string method) {
			typeof(D0).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(form, new object[] {null, EventArgs.Empty});
		}

		/// <summary>
		/// A one-shot WinForms timer only ticks while a message loop runs, so the action fires
		/// inside the modal loop of the dialog opened by the next call.
		/// </summary>
		static void Later(Action action) {
			Timer timer = new Timer();
			timer.Interval = 300;
			timer.Tick += delegate { timer.Stop(); action(); };
			timer.Start();
		}

		/// <summary>
		/// Writes the stored interface index and auto-start flag before the form is built.
		/// </summary>
		static D0 Run(int iface, int autoStart) {
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey("A0")) {
				key.SetValue("N2", iface);
				key.SetValue("X5", autoStart);
			}
			return new D0();
		}

		/// <summary>
		/// xUnit builds a new instance per test and disposes it afterwards, so every test starts
		/// without the key; false ignores a missing key.
		/// </summary>
		public void Dispose() {
			Registry.CurrentUser.DeleteSubKeyTree("A0", false);
		}

		[Fact]
		public void StartShowsTrayIconAndMenu() {
			D0 form = Run(0, 0);
			Assert.Equal(StartText, Get<NotifyIcon>(form, "trayIcon").Text);
			Assert.Equal(new[] {"Opcje", "Start", "Stop", "Zakoncz", "O programie"},
				Get<ContextMenu>(form, "trayMenu").MenuItems.Cast<MenuItem>().Select(m => m.Text));
			form.Dispose();
		}

		[Fact]
		public void StartNeedsDialUpOnFirstInterfaceAndStopRestoresText() {
			D0 form = Run(0, 0);
			NotifyIcon icon = Get<NotifyIcon>(form, "trayIcon");
			// Closes the last open form so the first StartClick can return.
			Later(delegate { Application.OpenForms[Application.OpenForms.Count - 1].Close(); });
			Call(form, "StartClick");
			Get<C0>(form, "monitor").Index = 1;
			Call(form, "StartClick");
			// 1.5 s allows two readings one second apart, since the first only sets a baseline.
			System.Threading.Thread.Sleep(1500);
			Call(form, "RefreshTimerTick");
			Assert.StartsWith(E0.GetNetInterfaceName(1) + ": odb. ", icon.Text);
			Call(form, "StopClick");
			Call(form, "RefreshTimerTick");
			Assert.Equal(StartText, icon.Text);
			form.Dispose();
		}

		[Fact]
		public void NoticeShowsAndCloseOnlyHidesIt() {
			D0 form = Run(0, 0);
			C0 monitor = Get<C0>(form, "monitor");
			B0 alert = Get<B0>(form, "alert");
			// 61 idle steps: one baseline, then 60 that bring idle to 60 and set Pending.
			for (int i = 0; i <= 60; i++) {
				monitor.Step(0, 0);
			}
			Call(form, "RefreshTimerTick");
			Assert.True(alert.Visible);
			Assert.Equal(monitor.Notice, alert.Message.Text);
			Assert.False(monitor.Pending);
			alert.Close();
			Assert.False(alert.Visible);
			Assert.False(alert.IsDisposed);
			form.Dispose();
		}

		[Fact]
		public void OptionsAreSavedAndRestartStartsMonitoring() {
			// With 99 stored, the assertion expects Fill's fallback to 0.
			D0 form = Run(99, 0);
			F0 options = Get<F0>(form, "options");
			Assert.Equal(0u, Get<C0>(form, "monitor").Index);
			Later(delegate {
				Call(form, "TrayIconDoubleClick");
				Get<ListBox>(options, "interfaceList").SelectedIndex = 1;
				options.AutoStart.Checked = true;
				Get<Button>(options, "okButton").PerformClick();
			});
			Call(form, "OptionsClick");
			Assert.Equal(1u, Get<C0>(form, "monitor").Index);
			form.Dispose();
			// The new form reads the saved auto-start flag, so sampling is expected without
			// StartClick.
			form = new D0();
			C0 monitor = Get<C0>(form, "monitor");
			System.Threading.Thread.Sleep(1500);
			Assert.StartsWith(E0.GetNetInterfaceName(1) + ": odb. ", monitor.Text);
			Call(form, "ExitClick");
			Assert.True(form.IsDisposed);
			Assert.Equal(StartText, monitor.Text);
		}

		[Fact]
		public void AboutOpensAndClosesWithOk() {
			D0 form = Run(0, 0);
			string text = null;
			Later(delegate {
				Form about = Application.OpenForms[Application.OpenForms.Count - 1];
				text = about.Controls[0].Text;
				((Button)about.Controls[1]).PerformClick();
			});
			Call(form, "AboutClick");
			Assert.StartsWith(StartText, text);
			form.Dispose();
		}

		[Fact]
		public void RatesSurviveCounterWrapAndTextIsCut() {
			C0 monitor = new C0();
			// Receive goes from MaxValue-99 to 100, and the unsigned difference wraps to 200.
			monitor.Step(uint.MaxValue - 99, 5);
			monitor.Step(100, 10);
			Assert.Contains("odb. 200 B/s, wys. 5 B/s", monitor.Text);
			typeof(C0).GetField("name", BindingFlags.NonPublic | BindingFlags.Instance)
				.SetValue(monitor, new string('x', 40));
			monitor.Step(100, 10);
			Assert.Equal(63, monitor.Text.Length);
		}

		[Fact]
		public void OneNoticePerIdleSpell() {
			C0 monitor = new C0();
			for (int i = 0; i <= 60; i++) {
				monitor.Step(0, 0);
			}
			Assert.True(monitor.Pending);
			monitor.Pending = false;
			// Idle climbs past 60 without equalling it again, so no second notice.
			for (int i = 0; i < 100; i++) {
				monitor.Step(0, 0);
			}
			Assert.False(monitor.Pending);
			// Only the first step has deltas of 1000 and 24, summing to 1024 and resetting idle;
			// the next 59 bring it to 59, and the step below makes it 60.
			for (int i = 0; i < 60; i++) {
				monitor.Step(1000, 24);
			}
			Assert.False(monitor.Pending);
			monitor.Step(1000, 24);
			Assert.True(monitor.Pending);
		}
	}
}
