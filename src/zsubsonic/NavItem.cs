/*
 * Data record for one browse entry, a song, directory or playlist, that XmlSerializer writes as a
 * NavItem element with no namespace. Public properties wrap protected backing fields, and the
 * constructors chain from title to id to directory flag and cover art. Children, Parent and Name
 * are excluded from XML, so the tree links are not saved with the item.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace zsubsonic
{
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
		
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to create items while reading.
		/// </summary>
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
		/// Chains to the two-argument constructor, not the three-argument one, so it sets _isDir
		/// itself.
		/// </summary>
		public NavItem(string title, string id, bool isDir, string coverArtId)
			:this(title, id)
		{
			_isDir = isDir;
			_coverArtId = coverArtId;
		}
		
		/// <summary>
		/// Song constructor: Id stays null, year is stored as text, so 1999 becomes "1999", and the
		/// int size widens to long.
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
			set { _id = value; }
		}
		public bool IsPlaylist
		{
			get { return _isPlaylist; }
			set { _isPlaylist = value; }
		}
		public bool IsDir
		{
			get { return _isDir; }
			set { _isDir = value; }
		}
		public String CoverArtId
		{
			get { return _coverArtId; }
			set { _coverArtId = value; }
		}
		public Int64 Size
		{
			get { return _size; }
			set { _size = value; }
		}
		public String Uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		public Int32 Track
		{
			get { return _track; }
			set { _track = value; }
		}
		public Int32 Duration
		{
			get { return _duration; }
			set { _duration = value; }
		}
		public Int32 BitRate
		{
			get { return _bitrate; }
			set { _bitrate = value; }
		}
		public String ContentType
		{
			get { return _contentType; }
			set { _contentType = value; }
		}
		public String Title
		{
			get { return _title; }
			set { _title = value; }
		}
		public String Album
		{
			get { return _album; }
			set { _album = value; }
		}
		public String Artist
		{
			get { return _artist; }
			set { _artist = value; }
		}
		public String Genre
		{
			get { return _genre; }
			set { _genre = value; }
		}
		public String Year
		{
			get { return _year; }
			set { _year = value; }
		}
		/// <summary>
		/// Has no XmlIgnore, so the play state is written and read with the rest of the item.
		/// </summary>
		public AppDelegate.PlayState PlayState { get; set; }
		[XmlIgnore]
		public String Name
		{
			get { return _title; }
		}
		[XmlIgnore]
		public List<NavItem> Children { get; set; } = new List<NavItem>();
		/// <summary>
		/// Points back up the tree; ignoring it keeps the serializer from following a child back to
		/// its parent.
		/// </summary>
		[XmlIgnore]
		public NavItem Parent { get; set; }
	}
}
