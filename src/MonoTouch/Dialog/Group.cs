//
// Group: describes groups of items
//
namespace MonoTouch.Dialog
{
	/// <summary>
	/// Elements that share the same Key belong to one group.
	/// </summary>
	public class Group {
		public string Key;
		
		public Group (string key)
		{
			Key = key;
		}
	}
}
