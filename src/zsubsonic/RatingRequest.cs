using System;
using System.Xml.Serialization;

namespace zsubsonic
{
	/// <summary>
	/// The rating request's answer and when it was last shown, kept as XML.
	/// </summary>
	public class RatingRequest
	{
		private WillYouRateResponse willYouRate;
		
		public WillYouRateResponse WillYouRate
		{
			get { return willYouRate; }
			set { willYouRate = value; }
		}
		
		public DateTime LastShown
		{
			get; set;
		}
	}
}
