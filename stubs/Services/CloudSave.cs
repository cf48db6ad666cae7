// Stand-in for the cloud saved-games service: bytes by name, kept in a folder under
// persistentDataPath instead of on a server.
using System;
using System.IO;
using UnityEngine;

namespace Services
{
	public static class CloudSave
	{
		static string PathOf(string name)
		{
			return System.IO.Path.Combine(Application.persistentDataPath, "cloud", name);
		}
		public static void Save(string name, byte[] data, Action<bool> done)
		{
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(PathOf(name)));
			File.WriteAllBytes(PathOf(name), data);
			done(true);
		}
		/// <summary>An empty array where nothing was saved under that name or it can't be read.</summary>
		public static void Load(string name, Action<bool, byte[]> done)
		{
			byte[] data;
			try
			{
				data = File.Exists(PathOf(name)) ? File.ReadAllBytes(PathOf(name)) : new byte[0];
			}
			catch(IOException)
			{
				done(false, new byte[0]);
				return;
			}
			done(true, data);
		}
	}
}
