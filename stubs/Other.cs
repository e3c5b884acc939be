// Stands in for iOS: MonoTouch.CoreGraphics, CoreAnimation, MessageUI and MediaPlayer, headless.
using System;
using MonoTouch.CoreGraphics;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace MonoTouch.CoreGraphics
{
	public class CGColor
	{
	}
}

namespace MonoTouch.CoreAnimation
{
	public class CALayer
	{
		public float CornerRadius;
		public float BorderWidth;
		public CGColor BorderColor;
	}

	public class CAAnimation : NSObject
	{
	}
}

namespace MonoTouch.MessageUI
{
	public class MFMailComposeViewController : UIViewController
	{
		public event EventHandler Finished;
		public string MessageBody { get; private set; }

		/// <summary>
		/// isHtml is ignored here; on iOS it tells the composer whether the body is HTML.
		/// </summary>
		public void SetMessageBody(string body, bool isHtml)
		{
			MessageBody = body;
		}
	}
}

namespace MonoTouch.MediaPlayer
{
	public enum MPMusicRepeatMode { Default, None, One, All }

	public class MPMusicPlayerController : NSObject
	{
		public static readonly MPMusicPlayerController ApplicationMusicPlayer = new MPMusicPlayerController();
		public MPMusicRepeatMode RepeatMode;
	}
}
