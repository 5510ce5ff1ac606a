/*
 * Shows the name and picture that the triggering panel left in InAppPurchases, fades out after
 * five seconds, then pops itself from navigation one second later.
 */
using UnityEngine;

public class CongratzPopup : BasePanel
{
    public UITexture imageHolder;
    public UILabel imageName; 

	private void Start()
	{
        imageName.text = InAppPurchases.Instance.itemToUnlockText;
        imageHolder.mainTexture = InAppPurchases.Instance.itemToUnlockTexture;
        imageHolder.MakePixelPerfect(); 
        // Textures taller than 290 are scaled down to 290 high, keeping their aspect ratio.
        if (InAppPurchases.Instance.itemToUnlockTexture.height > 290)
        {
            imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
            imageHolder.height = 290;
        }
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
