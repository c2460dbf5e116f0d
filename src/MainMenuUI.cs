/*
 * Runs the main menu. Start resets time and audio, and decides from two saved Preferences values
 * whether to show the rate-us dialog. It shows ads and counts this visit. The button handlers open
 * dialogs and store pages, start purchases and load the level-selection scene. isMainMenuEnable
 * records whether a dialog is covering the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuUI : MonoBehaviour
{
	public GameObject mainMenu;
	public GameObject exitDial;
	public GameObject rateUsDial;
	public GameObject HelpScreen;
	bool isMainMenuEnable = false;
	
	void Start()
	{
		mainMenu.SetActive (true);
		exitDial.SetActive (false);
		rateUsDial.SetActive (false);
		HelpScreen.SetActive (false);
		isMainMenuEnable = true;
		Time.timeScale = 1.0f;
		AudioListener.pause = false;

		// RateUs counts earlier visits. Example: on the first visit (0) no dialog is shown. Once
		// rated (isRate 1), it appears on visits 7, 14 and so on. If not yet rated, it appears on
		// every later visit.
		if (Preferences.Instance.RateUs == 0) 
		{
			rateUsDial.SetActive (false);
		} 
		else if (Preferences.Instance.isRate == 1) 
		{
			if (Preferences.Instance.RateUs % 7 == 0) 
			{
				rateUsDial.SetActive (true);
				isMainMenuEnable = false;
			} else {
				rateUsDial.SetActive (false);
			}
		} 
		else 
		{
			rateUsDial.SetActive(true);
			isMainMenuEnable = false;
		}

		ConsoliAds.Instance.ShowBanner (0);
		ConsoliAds.Instance.ShowInterstitial (0);
		// Incremented after the check, so the current visit counts toward the next one.
		Preferences.Instance.RateUs++;
		
	}
	public void SendEmail()
	{
		isMainMenuEnable = true;
		rateUsDial.SetActive(false);
		string email = ConsoliAds.Instance.supportEmail;
		
		// Both parts are URL-escaped before they are placed into the mailto link.
		string subject =MyEscapeURL("Feeback");
		string body = MyEscapeURL("");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);	
	}
	
	string MyEscapeURL (string url)
	{
		// EscapeURL turns spaces into '+', which mail clients would show literally in a mailto
		// link, so each '+' is replaced by %20.
		return WWW.EscapeURL(url).Replace("+","%20");
	}
	
	void Update()
	{
		// The banner request is repeated every frame the menu is active.
		ConsoliAds.Instance.ShowBanner (0);

		// GetKey is true on every frame the key is held; the dialog is only shown, so repeating it
		// is harmless.
		if (Input.GetKey (KeyCode.Escape)) 
		{	
			exitDial.SetActive(true);
			isMainMenuEnable = false;
		}
	}
	

	public void Play()
	{
		GetComponent<AudioSource>().Play();
		Application.LoadLevel(1);
		ConsoliAds.Instance.ShowInterstitial (1);
	}
	
	public void MoreFun()
	{
		GetComponent<AudioSource>().Play();
		Application.OpenURL( ConsoliAds.Instance.MoreFunURL());
	}
	
	public void RateUs()
	{
		GetComponent<AudioSource>().Play();
		// Marks the user as having rated, which switches the rate-us dialog to once every seventh
		// visit.
		Preferences.Instance.isRate = 1;
		Application.OpenURL(ConsoliAds.Instance.RateUsURL());
	}

	public void Help()
	{
		GetComponent<AudioSource>().Play();
		HelpScreen.SetActive (true);
	}
	public void CloseHelp()
	{

		HelpScreen.SetActive (false);
		isMainMenuEnable = true;
	}
	public void Exit()
	{
		exitDial.SetActive(true);
	}
	
	public void CloseLevelSelection()
	{
		mainMenu.SetActive (true);
		ConsoliAds.Instance.ShowInterstitial (0);
	}
	
	public void NoExit()
	{
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().Play();
		exitDial.SetActive(false);
		isMainMenuEnable = true;
	}
	
	public void YesExit()
	{
		GetComponent<AudioSource>().Play();
		Application.Quit();
	}
	
	public void RateUsNow()
	{
		Preferences.Instance.isRate = 1;
		Application.OpenURL(ConsoliAds.Instance.RateUsURL());
		rateUsDial.SetActive(false);
		isMainMenuEnable = true;
	}
	
	public void RateUsLater()
	{
		rateUsDial.SetActive(false);
		isMainMenuEnable = true;
	}
	
	public void RemoveAds()
	{
		// Buys the first product configured for the billing plugin.
		PurchaseController.Instance.BuyProduct (0);
	}
	
	public void Restore()
	{
		PurchaseController.Instance.RestoreProduct ();
	}
	
	public void Open()
	{
		Debug.Log ("Inside Open");
		gameObject.GetComponent<Animator>().Play("MainMenu 1");
	}
	
	public void Close()
	{
		gameObject.GetComponent<Animator>().Play("MainMenu 2");
	}
}
