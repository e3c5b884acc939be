using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.XPath;
using zsubsonic;

namespace surftrip.Service
{
	/// <summary>
	/// Client of the music server's REST API: every call is rest/NAME.view with the user, the
	/// password, the API version and the client's name.
	/// </summary>
	public class SubsonicService
	{
		readonly string url, username, password;
		BackgroundWorker refreshWorker;

		public SubsonicService(string url, string username, string password)
		{
			this.url = (url ?? "").TrimEnd('/');
			this.username = username ?? "";
			this.password = password ?? "";
		}

		/// <summary>view is the call and its own parameters, such as "getMusicDirectory.view?id=3".</summary>
		public string MakeUrl(string view)
		{
			return url + "/rest/" + view + (view.Contains("?") ? "&" : "?") + "u=" + Uri.EscapeDataString(username)
				+ "&p=" + Uri.EscapeDataString(password) + "&v=1.4.0&c=zsubsonic";
		}

		/// <summary>The answer's bytes; a song (stream.view) answered with an error document throws.</summary>
		public Stream Open(string view)
		{
			var response = WebRequest.Create(MakeUrl(view)).GetResponse();
			if (view.StartsWith("stream.view") && response.ContentType.Contains("xml"))
				using (var reader = new StreamReader(response.GetResponseStream()))
					throw new WebException(reader.ReadToEnd());
			return response.GetResponseStream();
		}

		/// <summary>The answer of a call; a "failed" answer throws with the server's message.</summary>
		public XPathNavigator Call(string view, out XmlNamespaceManager ns)
		{
			XPathNavigator doc;
			using (var stream = Open(view))
				doc = new XPathDocument(stream).CreateNavigator();
			ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("s", "http://subsonic.org/restapi");
			var error = doc.SelectSingleNode("/s:subsonic-response/s:error", ns);
			if (error != null)
				throw new WebException(error.GetAttribute("message", ""));
			return doc;
		}

		/// <summary>The artists, directories, songs or playlists that a call answers with.</summary>
		public List<NavItem> GetNavItems(string view)
		{
			XmlNamespaceManager ns;
			var doc = Call(view, out ns);
			var items = new List<NavItem>();
			foreach (XPathNavigator n in doc.Select("//s:artist | //s:child | //s:song | //s:match | //s:entry | //s:playlists/s:playlist", ns)) {
				var item = new NavItem(n.GetAttribute("title", "") != "" ? n.GetAttribute("title", "") : n.GetAttribute("name", ""), n.GetAttribute("id", ""));
				item.IsPlaylist = n.LocalName == "playlist";
				item.IsDir = n.LocalName == "artist" || item.IsPlaylist || n.GetAttribute("isDir", "") == "true";
				item.CoverArtId = n.GetAttribute("coverArt", "");
				item.Album = n.GetAttribute("album", "");
				item.Artist = n.GetAttribute("artist", "");
				item.Genre = n.GetAttribute("genre", "");
				item.Year = n.GetAttribute("year", "");
				item.ContentType = n.GetAttribute("contentType", "");
				item.Track = Number(n, "track");
				item.Duration = Number(n, "duration");
				item.BitRate = Number(n, "bitRate");
				item.Size = Number(n, "size");
				item.Uid = Guid.NewGuid().ToString();
				if (n.LocalName == "entry") {
					var parent = n.Clone();
					parent.MoveToParent();
					item.Parent = new NavItem(parent.GetAttribute("name", ""), parent.GetAttribute("id", ""), true);
				}
				items.Add(item);
			}
			return items;
		}

		static int Number(XPathNavigator n, string name)
		{
			int value;
			int.TryParse(n.GetAttribute(name, ""), out value);
			return value;
		}

		/// <summary>Asks the server to scan its music folders again.</summary>
		public void doRefreshMetaData(AppDelegate ad)
		{
			refreshWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
			refreshWorker.DoWork += delegate(object sender, DoWorkEventArgs e) {
				XmlNamespaceManager ns;
				if (!((BackgroundWorker)sender).CancellationPending)
					Call("startScan.view", out ns);
			};
			refreshWorker.RunWorkerAsync();
		}

		public void doCancelRefreshMetaData()
		{
			if (refreshWorker != null)
				refreshWorker.CancelAsync();
		}
	}
}
