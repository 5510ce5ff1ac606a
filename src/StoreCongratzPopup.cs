/*
 * Fades out five seconds after appearing, then pops itself from navigation one second later.
 */
using UnityEngine;

public class StoreCongratzPopup : BasePanel
{
	// Use this for initialization
	void Start ()
	{
		Invoke("HidePopup", 5);
	}

	private void HidePopup()
	{

		gameObject.GetComponent<TweenAlpha>().PlayForward();
		Invoke("PopPanel", 1);
	}
	private void PopPanel()
	{
        GameNavigationController.Instance.PopMenu();
	}	
}
