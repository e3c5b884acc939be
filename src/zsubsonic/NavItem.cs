using System;
using System.Xml.Serialization;

namespace zsubsonic
{
	/// <summary>
	/// Root element is NavItem with no namespace; a null root is not written as an xsi:nil element.
	/// </summary>
	[XmlRoot(ElementName="NavItem", Namespace="", IsNullable=false)]
	public class NavItem
	{			
		protected string _id;
		protected bool _isPlaylist;
		protected bool _isDir;
		protected string _coverArtId;
		protected string _title;
		protected string _album;
		protected string _artist;
		protected string _genre;
		protected string _suffix;
		protected string _contentType;
		protected string _year;
		protected int	 _bitrate;
		protected int 	_duration;
		protected int	 _track;
		protected long _size;		
		private string _uid;
		
		public NavItem ()
		{
		}
		
		public NavItem(string title)
		{
			_title = title;
		}
		
		public NavItem(string title, string id)
			:this(title)
		{
			_id = id;
		}
		
		public NavItem(string title, string id, bool isDir)
			:this(title, id)
		{
			_isDir = isDir;
		}
		
		/// <summary>
		/// Chains to the (title, id) overload rather than the three-argument one, so IsDir is
		/// assigned here as well.
		/// </summary>
		public NavItem(string title, string id, bool isDir, string coverArtId)
			:this(title, id)
		{
			_isDir = isDir;
			_coverArtId = coverArtId;
		}
		
		/// <summary>
		/// Song constructor: Id is passed as null and Uid stays unset. The year is kept as its
		/// decimal string, e.g. 1999 becomes "1999", and size is widened to long.
		/// </summary>
		public NavItem(string title, string artist, string album, string genre, string suffix, string contentType, 
					   int bitrate, int duration, int track, int year, int size)
			:this(title, null)
		{
			_artist = artist;
			_album = album;
			_genre = genre;
			_suffix = suffix;
			_contentType = contentType;
			_year = year.ToString();
			_bitrate = bitrate;
			_duration = duration;
			_track = track;
			_size = size;
		}		

		public String Id
		{
			get { return _id; }
			set { }
		}
		public bool IsPlaylist
		{
			set { }
		}
		public bool IsDir
		{
			get { return _isDir; }
			set { }
		}
		public String CoverArtId
		{
			set { }
		}
		public Int64 Size
		{
			set { }
		}
		public String Uid
		{
			get { return _uid; }
			set { }
		}
		public Int32 Track
		{
			set { }
		}
		public Int32 Duration
		{
			set { }
		}
		public Int32 BitRate
		{
			set { }
		}
		public String ContentType
		{
			set { }
		}
		public String Title
		{
			get { return _title; }
			set { }
		}
		public String Album
		{
			get { return _album; }
			set { }
		}
		public String Artist
		{
			get { return _artist; }
			set { }
		}
		public String Genre
		{
			set { }
		}
		public String Year
		{
			set { }
		}
	}
}
