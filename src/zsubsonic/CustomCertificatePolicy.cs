/*
 * Decides whether a web request may go ahead despite certificate problems, sharing state with
 * AppDelegate and with the alert delegates defined beside accessoryClickMenu.
 */
using System.Security.Cryptography;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using zsubsonic;
using Melsarex.Utils;

namespace zsubsonic
{
	public class CustomCertificatePolicy : ICertificatePolicy
	{
		AppDelegate ad = null;
		
		public CustomCertificatePolicy(AppDelegate ad){
			this.ad = ad;
		}

		/// <summary>
		/// Takes a valid certificate, and one accepted before for the request's host; for another,
		/// asks once (Certificate Alert) and refuses.
		/// </summary>
		public bool CheckValidationResult(ServicePoint sp, X509Certificate certificate, WebRequest request, int certificateProblem)
		{
			if (certificateProblem == 0)
				return true;
			string raw = certificate.GetRawCertDataString();
			string host = request.RequestUri.Host;
			foreach (SSLCertificate accepted in AppDelegate.acceptedCertificates)
				if (accepted.Host == host && accepted.RawDataString == raw)
					return true;
			// Overwritten on each refused certificate, so it holds the most recent one.
			AppDelegate.lastCertRawDataString = raw;
			// The flag keeps failures that come in together from stacking dialogs;
			// GeneralAlertDelegate clears it whichever button is pressed.
			if (!ad.sslErrorShowing) {
				ad.sslErrorShowing = true;
				ad.InvokeOnMainThread(new accessoryClickMenu(ad, ad.currentSong, null, ListType.MusicIndex, null).DisplayCertificateDialog);
			}
			// This request fails even if the user then chooses Yes.
			return false;
		}
	}
}
