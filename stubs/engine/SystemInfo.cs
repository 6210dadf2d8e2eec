// Stand-in for the Unity engine: facts about this machine.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class SystemInfo
	{
		// Stable for this machine.
		public static string deviceUniqueIdentifier
		{
			get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
		}
	}
}
