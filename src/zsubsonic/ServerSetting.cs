/*
 * Server credentials held as public string fields; the MonoTouch.Dialog attributes supply
 * captions, entry placeholders, the section header and footer, and masked password entry.
 */
using System.Xml.Serialization;
using Melsarex.Utils;
using MonoTouch.Dialog;

namespace zsubsonic
{
	public class  ServerSetting {
		 
		public ServerSetting() {
		}
		
		[Caption("Description")]
		[Section ("Server Credentials", "Example Server URL: \nhttp://demo.example:8080/subsonic")]
		[Entry ("Enter a description")]
		public string serverDescription;
		
		[Entry ("Enter the full server URL")]
		[Caption("URL")]
		public string serverUrl;

		[Entry ("Enter your username")]
		public string username;

		[Caption("Password")]
		[Password ("Enter your password")]
		public string password;
		
	}

}
