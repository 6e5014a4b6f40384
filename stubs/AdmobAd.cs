// Stands in for the ad plug-in's AdmobAd: there is no ad network; it only records and prints what it is asked.
using System;
using System.Collections.Generic;

public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();

	/// <summary>What it was asked, in order.</summary>
	public readonly List<string> requests = new List<string>();

	public static AdmobAd Instance()
	{
		return instance;
	}

	public void LoadInterstitialAd(bool isTest)
	{
		Request("LoadInterstitialAd");
	}

	public void ShowInterstitialAd()
	{
		Request("ShowInterstitialAd");
	}

	void Request(string request)
	{
		requests.Add(request);
		Console.WriteLine("AdmobAd " + request);
	}
}
