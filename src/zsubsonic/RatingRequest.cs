using System;
using System.Xml.Serialization;

namespace zsubsonic
{
	/// <summary>
	/// XML-serializable shape; both properties take values but expose no getters.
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
