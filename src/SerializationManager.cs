using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The game's saved state: each key is a file of its own under Application.persistentDataPath,
/// written with XmlSerializer for the value's type. A read gives the default when nothing was
/// saved under the key.
/// </summary>
public static class SerializationManager {

	public static void SaveFile (string key, object value) {
		Directory.CreateDirectory (Application.persistentDataPath);
		using (FileStream stream = File.Create (FilePath (key)))
			new XmlSerializer (value.GetType ()).Serialize (stream, value);
	}

	/// <summary>
	/// The saved value is read as the default's type.
	/// </summary>
	public static object ReadFileObject (string key, object defaultValue) {
		if (!File.Exists (FilePath (key)))
			return defaultValue;
		using (FileStream stream = File.OpenRead (FilePath (key)))
			return new XmlSerializer (defaultValue.GetType ()).Deserialize (stream);
	}

	public static int ReadFileInt (string key, int defaultValue = 0) {
		return (int) ReadFileObject (key, defaultValue);
	}

	public static bool ReadFileBool (string key, bool defaultValue = false) {
		return (bool) ReadFileObject (key, defaultValue);
	}

	public static string ReadFileString (string key, string defaultValue) {
		return (string) ReadFileObject (key, defaultValue);
	}

	static string FilePath (string key) {
		return Path.Combine (Application.persistentDataPath, key + ".xml");
	}
}
