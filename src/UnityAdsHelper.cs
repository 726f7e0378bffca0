/*
 * Shows a video ad from the ad network; an ad watched to the end gives the game one more chance.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsHelper : MonoBehaviour
{
	public static bool isReady(string zoneID)
	{
		return Advertisement.IsReady(zoneID);
	}

	void displayAD()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = result =>
		{
			if(result == ShowResult.Finished)
			{
				GameObject.Find("Game").SendMessage("oneMoreChance");
			}
		};
		Advertisement.Show(null, options);
	}
}
