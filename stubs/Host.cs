// Stands in for iOS: the device and its run loop. A "main" thread runs main-thread work and
// BackgroundWorker completions; after each command, once that work and the workers have settled,
// the screen on top is printed with its controls numbered, and commands name them by number.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using MonoTouch.AudioToolbox;
using MonoTouch.Foundation;
using MonoTouch.SystemConfiguration;

namespace MonoTouch.UIKit
{
	public static class HeadlessHost
	{
		/// <summary>One start of the app: its main thread, the work queued for it and the workers under way.</summary>
		class Device
		{
			public readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
			public Thread MainThread;
			public int Busy, Operations;
		}

		static Device device = new Device();
		static readonly List<UIView> alerts = new List<UIView>();
		static List<object> targets = new List<object>();

		/// <summary>True until "terminate" or "quit".</summary>
		public static bool Running { get; private set; }

		class MainThreadContext : SynchronizationContext
		{
			readonly Device owner;

			public MainThreadContext(Device owner)
			{
				this.owner = owner;
			}

			public override void Post(SendOrPostCallback d, object state)
			{
				BeginInvoke(() => d(state));
			}

			public override void Send(SendOrPostCallback d, object state)
			{
				Invoke(() => d(state));
			}

			public override void OperationStarted()
			{
				Interlocked.Increment(ref owner.Operations);
			}

			public override void OperationCompleted()
			{
				Interlocked.Decrement(ref owner.Operations);
			}

			public override SynchronizationContext CreateCopy()
			{
				return this;
			}
		}

		/// <summary>
		/// Creates the class of <paramref name="app"/> registered as "AppDelegate", calls its
		/// FinishedLaunching on a new main thread and returns the screen once it has settled.
		/// </summary>
		public static string Launch(Assembly app)
		{
			Quit();
			device = new Device();
			alerts.Clear();
			Running = true;
			device.MainThread = new Thread(Loop) { IsBackground = true, Name = "main" };
			device.MainThread.Start(device);
			var type = app.GetTypes().First(t => t.GetCustomAttributes(typeof(RegisterAttribute), false)
				.Cast<RegisterAttribute>().Any(r => r.Name == "AppDelegate"));
			return Do(() => {
				var ad = (UIApplicationDelegate)Activator.CreateInstance(type);
				// Assigned here by the host; on iOS, UIApplication.Main creates SharedApplication
				// and it cannot be assigned.
				UIApplication.SharedApplication = new UIApplication { Delegate = ad };
				ad.FinishedLaunching(UIApplication.SharedApplication, new NSDictionary());
			});
		}

		/// <summary>Runs one command (see README.md) and returns the screen once it has settled.</summary>
		public static string Do(string command)
		{
			return Do(() => Execute(command.Trim().Split(new[] { ' ' }, 3)));
		}

		public static void Quit()
		{
			Running = false;
			device.Queue.CompleteAdding();
			AudioSession.Reset();
		}

		static void Loop(object state)
		{
			var owner = (Device)state;
			SynchronizationContext.SetSynchronizationContext(new MainThreadContext(owner));
			foreach (var action in owner.Queue.GetConsumingEnumerable()) {
				try {
					// An exception from queued work is printed and the loop carries on, whereas on
					// iOS it would end the app.
					action();
				} catch (Exception e) {
					Console.WriteLine("Unhandled exception on the main thread: " + e);
				} finally {
					Interlocked.Decrement(ref owner.Busy);
				}
			}
		}

		public static void BeginInvoke(Action action)
		{
			var owner = device;
			Interlocked.Increment(ref owner.Busy);
			if (!owner.Queue.TryAdd(action))
				Interlocked.Decrement(ref owner.Busy);
		}

		public static void Invoke(Action action)
		{
			var owner = device;
			if (Thread.CurrentThread == owner.MainThread) {
				action();
				return;
			}
			Exception error = null;
			using (var done = new ManualResetEventSlim()) {
				BeginInvoke(() => {
					try {
						action();
					} catch (Exception e) {
						error = e;
					} finally {
						done.Set();
					}
				});
				// Once the queue is closed, waiting stops and Invoke returns whether or not the
				// action has run, whereas InvokeOnMainThread on iOS waits for the action.
				while (!done.Wait(100))
					if (owner.Queue.IsCompleted)
						return;
			}
			if (error != null)
				throw new TargetInvocationException(error);
		}

		/// <summary>As MonoTouch does, refuses a UIKit call made off the main thread.</summary>
		internal static void EnsureUIThread()
		{
			if (Thread.CurrentThread != device.MainThread)
				throw new InvalidOperationException("UIKit Consistency error: a UIKit call was made off the main thread.");
		}

		static string Do(Action action)
		{
			try {
				Invoke(action);
			} catch (TargetInvocationException e) {
				Console.WriteLine("Unhandled exception on the main thread: " + e.InnerException);
			}
			if (!Running)
				return "(app ended)";
			for (int quiet = 0, waited = 0; quiet < 4 && waited < 60000; waited += 25) {
				Thread.Sleep(25);
				quiet = device.Busy == 0 && device.Operations == 0 ? quiet + 1 : 0;
			}
			string screen = null;
			Invoke(() => screen = Screen());
			return screen;
		}

		internal static void ShowAlert(UIAlertView alert)
		{
			lock (alerts)
				alerts.Add(alert);
		}

		internal static void ShowSheet(UIActionSheet sheet)
		{
			lock (alerts)
				alerts.Add(sheet);
		}

		internal static bool CloseAlert(UIView alert)
		{
			lock (alerts)
				return alerts.Remove(alert);
		}

		static UIApplicationDelegate AppDelegate { get { return UIApplication.SharedApplication.Delegate; } }

		static UIViewController Top(out UITabBarController tabs, out UINavigationController nav)
		{
			var vc = UIApplication.SharedApplication.KeyWindow == null ? null : UIApplication.SharedApplication.KeyWindow.RootViewController;
			tabs = vc as UITabBarController;
			nav = null;
			if (tabs != null)
				vc = tabs.SelectedViewController;
			while (vc != null) {
				if (vc.ModalViewController != null)
					vc = vc.ModalViewController;
				else if (vc is UINavigationController && ((UINavigationController)vc).TopViewController != null) {
					nav = (UINavigationController)vc;
					vc = nav.TopViewController;
				} else
					break;
			}
			return vc;
		}

		static void Execute(string[] c)
		{
			int n = c.Length > 1 ? ParseInt(c[1]) : 0;
			object target = n >= 1 && n <= targets.Count ? targets[n - 1] : null;
			UITabBarController tabs;
			UINavigationController nav;
			switch (c[0]) {
			case "tap":
				// A tap sends only TouchUpInside; a real touch on iOS sends TouchDown first.
				if (target is UIBarButtonItem)
					((UIBarButtonItem)target).Click();
				else if (target is UIControl && ((UIControl)target).Enabled)
					((UIControl)target).SendTouchUpInside();
				break;
			case "row":
			case "accessory":
				if (target is UITableView)
					((UITableView)target).TapRow(RowPath((UITableView)target, ParseInt(c[2])), c[0] == "accessory");
				break;
			case "type":
				if (target is UITextField)
					((UITextField)target).Type(c.Length > 2 ? c[2] : "");
				break;
			case "slide":
				if (target is UISlider) {
					var slider = (UISlider)target;
					slider.Value = Math.Max(slider.MinValue, Math.Min(slider.MaxValue, float.Parse(c[2], System.Globalization.CultureInfo.InvariantCulture)));
					// Sends one ValueChanged per slide, whereas a continuous slider on iOS sends
					// one for each step of the drag.
					slider.SendValueChanged();
					slider.SendTouchUpInside();
				}
				break;
			case "switch":
				if (target is UISwitch) {
					((UISwitch)target).On = !((UISwitch)target).On;
					((UISwitch)target).SendValueChanged();
				}
				break;
			case "alert":
				UIView alert;
				lock (alerts)
					alert = alerts.LastOrDefault();
				if (alert is UIAlertView)
					((UIAlertView)alert).Click(n);
				else if (alert is UIActionSheet) {
					CloseAlert(alert);
					((UIActionSheet)alert).Click(n);
				}
				break;
			case "move":
			case "delete":
				var table = target as UITableView;
				if (table == null || table.DataSource == null)
					break;
				var data = c[2].Split(' ');
				if (c[0] == "move")
					table.DataSource.MoveRow(table, RowPath(table, ParseInt(data[0])), RowPath(table, ParseInt(data[1])));
				else
					table.DataSource.CommitEditingStyle(table, UITableViewCellEditingStyle.Delete, RowPath(table, ParseInt(data[0])));
				break;
			case "back":
				var top = Top(out tabs, out nav);
				if (top != null && top.PresentingViewController != null)
					top.DismissModalViewControllerAnimated(true);
				else if (nav != null)
					nav.PopViewControllerAnimated(true);
				break;
			case "tab":
				Top(out tabs, out nav);
				if (tabs != null && n >= 0 && n < tabs.ViewControllers.Length)
					tabs.SelectedIndex = n;
				break;
			case "remote":
				var subtype = c[1] == "next" ? UIEventSubtype.RemoteControlNextTrack
					: c[1] == "previous" ? UIEventSubtype.RemoteControlPreviousTrack : UIEventSubtype.RemoteControlTogglePlayPause;
				UIApplication.SharedApplication.KeyWindow.RemoteControlReceived(new UIEvent { Subtype = subtype });
				break;
			case "interrupt":
				AudioSession.Interrupt(true);
				break;
			case "resume":
				AudioSession.Interrupt(false);
				break;
			case "unplug":
				AudioSession.ChangeRoute("Speaker");
				break;
			case "wifi":
				NetworkReachability.ChangeWiFi(c.Length > 1 && c[1] == "on");
				break;
			case "wait":
				var seconds = c.Length > 1 ? double.Parse(c[1], System.Globalization.CultureInfo.InvariantCulture) : 1;
				var waiting = device;
				Interlocked.Increment(ref waiting.Operations);
				ThreadPool.QueueUserWorkItem(_ => { Thread.Sleep(TimeSpan.FromSeconds(seconds)); Interlocked.Decrement(ref waiting.Operations); });
				break;
			case "background":
				// Only DidEnterBackground is called; iOS sends WillResignActive first.
				AppDelegate.DidEnterBackground(UIApplication.SharedApplication);
				break;
			case "terminate":
				// WillTerminate is followed only by Running turning false, whereas on iOS the
				// process then ends.
				AppDelegate.WillTerminate(UIApplication.SharedApplication);
				Running = false;
				break;
			default:
				Console.WriteLine("unknown command: " + string.Join(" ", c));
				break;
			}
		}

		static int ParseInt(string s)
		{
			int n;
			return int.TryParse(s, out n) ? n : -1;
		}

		static NSIndexPath RowPath(UITableView table, int flatRow)
		{
			int sections = table.DataSource == null ? 1 : table.DataSource.NumberOfSections(table);
			for (int s = 0; s < sections && table.DataSource != null; s++) {
				int rows = table.DataSource.RowsInSection(table, s);
				if (flatRow < rows)
					return NSIndexPath.FromRowSection(flatRow, s);
				flatRow -= rows;
			}
			return NSIndexPath.FromRowSection(flatRow, 0);
		}

		static string Screen()
		{
			UITabBarController tabs;
			UINavigationController nav;
			var top = Top(out tabs, out nav);
			targets = new List<object>();
			var sb = new StringBuilder();
			if (tabs != null)
				sb.AppendLine("tabs: " + string.Join("  ", tabs.ViewControllers.Select((vc, i) =>
					(i == tabs.SelectedIndex ? "*" : "") + i + " " + vc.Title)));
			if (top == null)
				return sb.ToString();
			sb.AppendLine("screen: " + top.Title + (nav != null && nav.ViewControllers.Length > 1 ? "  (back)" : ""));
			foreach (var item in new[] { top.NavigationItem.LeftBarButtonItem, top.NavigationItem.RightBarButtonItem })
				Item(sb, item);
			DescribeOne(sb, top.View, "");
			if (nav != null)
				Describe(sb, nav.View, "");
			UIView alert;
			lock (alerts)
				alert = alerts.LastOrDefault();
			if (alert is UIAlertView) {
				var a = (UIAlertView)alert;
				sb.AppendLine("alert: " + a.Title + (a.Message != null ? " - " + a.Message : ""));
				Describe(sb, a, "  ");
				for (int i = 0; i < a.ButtonCount; i++)
					sb.AppendLine("  [" + i + "] " + a.ButtonTitle(i));
			} else if (alert is UIActionSheet) {
				sb.AppendLine("sheet:");
				var buttons = ((UIActionSheet)alert).Buttons;
				for (int i = 0; i < buttons.Count; i++)
					sb.AppendLine("  [" + i + "] " + buttons[i]);
			}
			var opened = UIApplication.SharedApplication.OpenedUrls;
			if (opened.Count > 0)
				sb.AppendLine("opened: " + string.Join(", ", opened));
			return sb.ToString();
		}

		static string Number(object target)
		{
			targets.Add(target);
			return targets.Count.ToString();
		}

		static void Item(StringBuilder sb, UIBarButtonItem item)
		{
			if (item != null)
				sb.AppendLine(Number(item) + " item: " + (item.Title ?? (item.Image != null ? item.Image.Name : "")) + (item.Enabled ? "" : " (disabled)"));
		}

		static void Describe(StringBuilder sb, UIView view, string indent)
		{
			foreach (var v in view.Subviews)
				DescribeOne(sb, v, indent);
		}

		static void DescribeOne(StringBuilder sb, UIView v, string indent)
		{
			if (v.Hidden || v is UIAlertView)
				return;
			if (v is UILabel)
				sb.AppendLine(indent + Number(v) + " label: " + ((UILabel)v).Text);
			else if (v is UIButton) {
				var b = (UIButton)v;
				sb.AppendLine(indent + Number(v) + " button: " + (b.Title(UIControlState.Normal) ?? (b.ImageView.Image != null ? b.ImageView.Image.Name : "")));
			} else if (v is UITextField) {
				var f = (UITextField)v;
				sb.AppendLine(indent + Number(v) + " field: " + (f.SecureTextEntry ? new string('*', (f.Text ?? "").Length) : f.Text)
					+ (string.IsNullOrEmpty(f.Placeholder) ? "" : "  (" + f.Placeholder + ")"));
			} else if (v is UISwitch)
				sb.AppendLine(indent + Number(v) + " switch: " + (((UISwitch)v).On ? "on" : "off"));
			else if (v is UISlider)
				sb.AppendLine(indent + Number(v) + " slider: " + ((UISlider)v).Value + " (" + ((UISlider)v).MinValue + ".." + ((UISlider)v).MaxValue + ")");
			else if (v is UIImageView) {
				if (((UIImageView)v).Image != null)
					sb.AppendLine(indent + Number(v) + " image: " + ((UIImageView)v).Image.Name);
			} else if (v is UIActivityIndicatorView) {
				if (((UIActivityIndicatorView)v).IsAnimating)
					sb.AppendLine(indent + Number(v) + " busy");
			} else if (v is UIToolbar) {
				foreach (var item in ((UIToolbar)v).Items)
					Item(sb, item);
			} else if (v is UITableView) {
				if (((UITableView)v).DataSource != null)
					Table(sb, (UITableView)v, indent);
			} else
				Describe(sb, v, indent);
		}

		static void Table(StringBuilder sb, UITableView table, string indent)
		{
			sb.AppendLine(indent + Number(table) + " table:" + (table.Editing ? " (editing)" : ""));
			var source = table.DataSource;
			if (source == null)
				return;
			int flat = 0;
			for (int s = 0; s < source.NumberOfSections(table); s++) {
				var header = source.TitleForHeader(table, s);
				if (!string.IsNullOrEmpty(header))
					sb.AppendLine(indent + "   -- " + header);
				for (int r = 0; r < source.RowsInSection(table, s); r++, flat++) {
					var path = NSIndexPath.FromRowSection(r, s);
					var cell = source.GetCell(table, path);
					var line = new StringBuilder(indent + "   " + flat + ". " + cell.TextLabel.Text);
					if (!string.IsNullOrEmpty(cell.DetailTextLabel.Text))
						line.Append(" | " + cell.DetailTextLabel.Text);
					if (cell.Accessory == UITableViewCellAccessory.DetailDisclosureButton)
						line.Append(" (i)");
					else if (cell.Accessory == UITableViewCellAccessory.DisclosureIndicator)
						line.Append(" >");
					else if (cell.Accessory == UITableViewCellAccessory.Checkmark)
						line.Append(" [x]");
					if (cell.TextLabel.TextColor != null)
						line.Append(" {" + cell.TextLabel.TextColor + "}");
					if (path.Equals(table.IndexPathForSelectedRow))
						line.Append(" <selected>");
					sb.AppendLine(line.ToString());
					var inner = new UIView();
					if (cell.AccessoryView != null)
						inner.AddSubview(cell.AccessoryView);
					foreach (var v in cell.ContentView.Subviews)
						inner.AddSubview(v);
					Describe(sb, inner, indent + "      ");
					foreach (var v in inner.Subviews)
						if (v != cell.AccessoryView)
							cell.ContentView.AddSubview(v);
				}
				var footer = source.TitleForFooter(table, s);
				if (!string.IsNullOrEmpty(footer))
					sb.AppendLine(indent + "   -- " + footer.Replace("\n", " "));
			}
		}
	}
}
