/*
 * Store screen with three purchase buttons. Start hides buttons whose purchases are already
 * recorded in PlayerPrefs. Each left click starts a Google Play purchase for every visible button
 * under the pointer.
 */
using UnityEngine;

public class Store_RS : MonoBehaviour {
	
	public GUITexture Btn_Buy_NoAds,Btn_Buy_UnLckLvlnTrucks,Btn_Buy_UnLckAllTrucks;
	
	void Start () {
		
		checkLocks();
	}
	
	void Update ()
	{
		// The click position is tested against screen rects, so the texture's pixelInset must
		// match where it appears.
		if(Input.GetMouseButtonDown(0)){
			ButtonPressed(Input.mousePosition);		
		}
	}
	
	/// <summary>
	/// The three checks are independent, so overlapping rects would start several purchases from
	/// one click. Inactive buttons are skipped even if the point lies inside their rect.
	/// </summary>
	void ButtonPressed(Vector2 position)
	{
		if(Btn_Buy_NoAds.GetScreenRect().Contains(position) && Btn_Buy_NoAds.gameObject.activeInHierarchy){
			// Sku index 0 is bought by the no-ads button, 1 by the all-trucks button and 2 by the
			// levels-and-trucks button.
			GoogleIAB.purchaseProduct(IGamesInApps.Instance.allSkus[0]);
			print("Btn_Buy_NoAdds Is Released");
		}
		
		if(Btn_Buy_UnLckAllTrucks.GetScreenRect().Contains(position) && Btn_Buy_UnLckAllTrucks.gameObject.activeInHierarchy){
			GoogleIAB.purchaseProduct(IGamesInApps.Instance.allSkus[1]);
			print("Btn_Buy_UnLckAllTrucks Is Released");
		}
		
		if(Btn_Buy_UnLckLvlnTrucks.GetScreenRect().Contains(position) && Btn_Buy_UnLckLvlnTrucks.gameObject.activeInHierarchy){
			GoogleIAB.purchaseProduct(IGamesInApps.Instance.allSkus[2]);
			print("Btn_Buy_UnLckLvlnTrucks Is Released");
		}
	}
	
	/// <summary>
	/// Called from Start, so the buttons reflect PlayerPrefs as they were when the scene began.
	/// Flags are stored as the string "true"; any other value, or a missing key, counts as locked.
	/// </summary>
	void checkLocks()
	{
		if(PlayerPrefs.GetString(gameEnum.NoAds)=="true"){
			Btn_Buy_NoAds.gameObject.SetActive(false);
		}
	
		// All-trucks is hidden once the Truck2 through Truck5 keys all read "true".
		if(PlayerPrefs.GetString(gameEnum.Truck2UnLocked)=="true" && PlayerPrefs.GetString(gameEnum.Truck3UnLocked)=="true" && PlayerPrefs.GetString(gameEnum.Truck4UnLocked)=="true" && PlayerPrefs.GetString(gameEnum.Truck5UnLocked)=="true"){
			Btn_Buy_UnLckAllTrucks.gameObject.SetActive(false);
		}
		
		// This test includes the previous one plus LevelsUnlocked of at least 10. Only then is the
		// levels-and-trucks button hidden as well.
		if(PlayerPrefs.GetString(gameEnum.Truck2UnLocked)=="true" && PlayerPrefs.GetString(gameEnum.Truck3UnLocked)=="true" && PlayerPrefs.GetString(gameEnum.Truck4UnLocked)=="true" && PlayerPrefs.GetString(gameEnum.Truck5UnLocked)=="true" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=10){
			Btn_Buy_UnLckAllTrucks.gameObject.SetActive(false);
			Btn_Buy_UnLckLvlnTrucks.gameObject.SetActive(false);
		}
	}
}
