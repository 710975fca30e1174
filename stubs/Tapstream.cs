// Stand-in for the Tapstream install-tracking SDK. No tracking server can be reached here: Create
// keeps the account and settings that the tracker was created with and says so in the log.
using UnityEngine;

public class Tapstream
{
	public class Config { }

	public static Tapstream Instance { get; private set; }

	public readonly string AccountName;
	public readonly Config Settings;

	Tapstream(string accountName, Config config)
	{
		AccountName = accountName;
		Settings = config;
	}

	public static void Create(string accountName, string developerSecret, Config config)
	{
		Instance = new Tapstream(accountName, config);
		Debug.Log("Tapstream: tracker created for " + accountName);
	}

	internal static void Reset() { Instance = null; }
}
