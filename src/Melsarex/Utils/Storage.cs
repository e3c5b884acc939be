/*
 * Writes objects as XML files under one directory, one file per key; the constructor creates the
 * directory if it is missing, so SetValue can open <storagePath>/<key>.xml directly.
 */
using System;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Melsarex.Utils
{
	public class Storage
	{
		string storagePath;
		
		public Storage(string storagePath){
			this.storagePath = storagePath;
			if (!Directory.Exists(storagePath))
				Directory.CreateDirectory(storagePath);
		}
		
		public void SetValue(string key, Object objectToSerialize) {
			if (key == null){
				Console.WriteLine("Invalid KEY: " + key);
				return;
			}
			string filename = storagePath + "/" + key + ".xml";
			TextWriter writer = null;
			try
			{
				// The serializer is built from the runtime type, so a null object throws here and,
				// like any write error, is logged and swallowed.
				var serializer = new XmlSerializer(objectToSerialize.GetType());
				writer = new StreamWriter(filename);
				serializer.Serialize(writer, objectToSerialize);
			} 
			catch (Exception e) 
			{
				Logger.LogError(e);
			}
			finally 
			{
				if (writer != null) writer.Close();
			}
		}
	}
}
