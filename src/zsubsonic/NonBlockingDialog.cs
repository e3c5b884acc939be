/*
 * Runs a BackgroundWorker behind an alert with no buttons, updating the alert's message as
 * progress arrives and closing the alert when the worker completes.
 */
using System.ComponentModel;
using MonoTouch.UIKit;

namespace zsubsonic
{
	internal delegate void DialogEndedHandler(RunWorkerCompletedEventArgs e);

	/// <summary>
	/// An alert that shows the worker's progress while it runs, and closes when it ends.
	/// </summary>
	internal class NonBlockingDialog
	{
		private int total;
		private BackgroundWorker worker;
		private UIAlertView alert;

		public NonBlockingDialog(int total, string title, string message, BackgroundWorker worker)
		{
			this.total = total;
			this.worker = worker;
			alert = new UIAlertView(title, message, null, null);
		}

		/// <summary>
		/// The handlers are attached before RunWorkerAsync so that none is missed. The reported
		/// progress value is shown as a count: 3 with a total of 10 reads "Processing 3 of 10".
		/// </summary>
		internal void doProcess(DialogEndedHandler ended)
		{
			worker.ProgressChanged += delegate(object sender, ProgressChangedEventArgs e) {
				alert.Message = "Processing " + e.ProgressPercentage + " of " + total;
			};
			worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e) {
				alert.DismissWithClickedButtonIndex(0, true);
				ended(e);
			};
			alert.Show();
			worker.RunWorkerAsync();
		}
	}
}
