/*
 * Rating panel where the user picks a star count by clicking a star whose object name is its
 * number. Rate then sends low ratings to a feedback email and higher ones to the store page. Stars
 * are drawn by swapping empty and full textures.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel
{
	public Texture emptyStar;
	public Texture fullStar;
	List<GameObject> stars;
	public GameObject starsRoot;

	private string rateUsURL = "market://details?id=com.example.android.tattoogames";
	int currentStars = 1;
	// Use this for initialization
	void Start ()
	{
		stars = new List<GameObject>();
		// Enable fills the first count children, so the star named "3" should be the third child
		// of starsRoot.
		foreach(Transform t in starsRoot.transform)
		{
			stars.Add(t.gameObject);
		}
		
		currentStars = 1;
	}

	private void DisableAll()
	{
		foreach(GameObject go in stars)
		{
			go.GetComponent<UITexture>().mainTexture = emptyStar;
		}
	}

	private void Enable(int count)
	{
		DisableAll();
		for(int i=0; i<count;i++)
		{
			stars[i].GetComponent<UITexture>().mainTexture = fullStar;
		}
	}

	public void btnStarClicked(GameObject star)
	{
        SoundManager.Instance.PlayButtonClickSound();
		// The star's name must parse as an integer no larger than the star count; clicking "4"
		// fills stars 0 to 3.
		int count = int.Parse(star.name);
		Enable(count);
		currentStars = count;
	}

	public void btnNotNow()
	{
        SoundManager.Instance.PlayButtonClickSound();
		GoogleAnalytics.LogEvent("Feedback", "Not Now", "Button Clicked", 0);

        GameNavigationController.Instance.PopMenu();
	}

	public void btnRate()
	{
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
		// With the default of 1, pressing Rate without choosing a star sends the email; 3 or more
		// opens the store.
		if(currentStars <= 2)
		{
			GoogleAnalytics.LogEvent("Feedback", "Rate", "Email", 0);
			SendEmail();
		}
		else
		{
			GoogleAnalytics.LogEvent("Feedback", "Rate", "Store", 0);
			Application.OpenURL(rateUsURL);
		}
	}

	void SendEmail()
	{
		
		string email = "feedback@example.com";
		string subject = MyEscapeURL("Deficiencies in Tattoo Maker");
		string body = MyEscapeURL("Hello! Following is what I think can improve the game Tattoo Maker\n");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
		
	}
	
	string MyEscapeURL (string url)
	{
		// EscapeURL writes spaces as "+", which mailto does not read as a space, so they are
		// changed to %20.
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
