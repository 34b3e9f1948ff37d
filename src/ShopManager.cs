/*
 * Runs the gun shop. Select tracks the position in a four-step carousel that shows one gun and its
 * data, and Gun marks the gun in view for buying and selecting. Ownership flags and the coin total
 * load from PlayerPrefs. A coin purchase, a rewarded video worth 100 coins and an in-app purchase
 * that unlocks guns 2 to 4 each write back to PlayerPrefs. Selecting saves the gun number and sets
 * scene 2 behind the loading screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour,IGSSInAppPurchases
{
	
	public GameObject gunSelection,overlayCanvas,levelSelection;
	public GameObject m1911,shotGun,mp5,ak47;
	public GameObject m1911_Data,shotGun_Data,mp5_Data,ak47_Data;
	public Button Buy;

	public GameObject BuyDialogue,notEnoughCoinsDialogue,GunPurchasedDialogue;
	public GameObject NextButton,PreviousButton,SelectButton;
	private int TotalCoins;
	public Text Coins;
	private int TotalCost;
	public GameObject costObj;
	public Text Cost;
	public GameObject watchVideoButton;
	public GameObject unlockAllButton;
	public GameObject buyButton;
	/// <summary>
	/// Store product identifier sent to the purchase call and matched in PurchaseSuccessful.
	/// </summary>
	private string unlockAllGuns="com.vg.police.secret.agent.crime.gang.unlock_all_guns";
	public GameObject loading;
	/// <summary>
	/// Coin price for each gun, indexed by gun number minus 1.
	/// </summary>
	public int[] gunCostCoins;
	/// <summary>
	/// Gun runs from 1 to 4 for the gun in view. Gun1 to Gun4 are ownership flags, and Select is
	/// kept equal to Gun by Next and Previous.
	/// </summary>
	private int Gun;
	private bool Gun1,Gun2,Gun3,Gun4;
	private int Select;


	public soundManagerGamePlay soundManager;

	/// <summary>
	/// Ownership is loaded before m1911Selected because CheckBuyStatus reads Gun1. The reward event
	/// is subscribed here and removed in OnDisable.
	/// </summary>
	void OnEnable () {
		ConsoliAds.onRewardedVideoAdShownEvent += onRewardedVideoAdShown;
		NextButton.SetActive (true);
		TotalCoins =PlayerPrefs.GetInt (MyPlayerPrefs.coins, 0);
		Debug.Log("TC:"+TotalCoins);
		Coins.text = TotalCoins.ToString ();
		Cost.text = gunCostCoins[0].ToString ();
		CheckPlayerPrefs ();
		m1911Selected ();
		Select = 1;
		PreviousButton.gameObject.SetActive (false);
		UnlockAllCheck ();

	}

	void OnDisable () {
		ConsoliAds.onRewardedVideoAdShownEvent -= onRewardedVideoAdShown;
	}



	public void watchVideoButtonClicked()
	{
		soundManager.playButtonClickedSound ();
		ConsoliGSSUtills.showAd (4);
	}

	/// <summary>
	/// Adds 100 to the saved coins and saves at once, then refreshes the cached total and its
	/// label.
	/// </summary>
	public void onRewardedVideoAdShown ()
	{
		PlayerPrefs.SetInt (MyPlayerPrefs.coins, PlayerPrefs.GetInt (MyPlayerPrefs.coins, 0) + 100);
		PlayerPrefs.Save ();
		TotalCoins = PlayerPrefs.GetInt (MyPlayerPrefs.coins, 100);
		Coins.text = TotalCoins.ToString ();
	}

	public void UnlockAllCheck()
	{
		if (PlayerPrefs.GetInt (MyPlayerPrefs.gun4, 0) == 1 && PlayerPrefs.GetInt (MyPlayerPrefs.gun3, 0) == 1 && PlayerPrefs.GetInt (MyPlayerPrefs.gun2, 0) == 1) {
			unlockAllButton.SetActive (false);
		}
	}
	/// <summary>
	/// The first gun defaults to owned; the others count as owned only when their key holds 1. This
	/// method only ever sets flags to true.
	/// </summary>
	void CheckPlayerPrefs()
	{
		if (PlayerPrefs.GetInt (MyPlayerPrefs.gun1, 1) == 1 ) {
			Gun1 = true;
		}

		if (PlayerPrefs.GetInt (MyPlayerPrefs.gun2, 0) == 1) {
			Gun2 = true;
		}
		if (PlayerPrefs.GetInt (MyPlayerPrefs.gun3, 0) == 1) {
			Gun3 = true;
		}
		if (PlayerPrefs.GetInt (MyPlayerPrefs.gun4, 0) == 1) {
			Gun4 = true;
		}
	}
	/// <summary>
	/// Owned guns show Select and hide the price, while unowned guns show Buy and take their price
	/// from gunCostCoins. For an owned gun TotalCost keeps its earlier value, but its label is
	/// hidden.
	/// </summary>
	void CheckBuyStatus(bool status)
	{
		if (status == true) {
			Buy.gameObject.SetActive (false);
			SelectButton.gameObject.SetActive (true);
			costObj.SetActive (false);
		}
		else
		{
			Buy.gameObject.SetActive (true);
			SelectButton.gameObject.SetActive (false);
			costObj.SetActive (true);
			TotalCost = gunCostCoins[Gun-1];
		}
		Cost.text = TotalCost.ToString ();
	}
	/// <summary>
	/// Each select method toggles only its carousel neighbours, which works because Next and
	/// Previous move one step at a time.
	/// </summary>
	public void m1911Selected()
	{
		Gun = 1;
		CheckBuyStatus (Gun1);
		m1911.gameObject.SetActive (true);
		shotGun.gameObject.SetActive (false);
		m1911_Data.gameObject.SetActive (true);
		shotGun_Data.gameObject.SetActive (false);
	}
	public void shotGunSelected()
	{
		Gun = 2;
		CheckBuyStatus (Gun2);
		m1911.gameObject.SetActive (false);
		shotGun.gameObject.SetActive (true);
		mp5.gameObject.SetActive (false);
		m1911_Data.gameObject.SetActive (false);
		shotGun_Data.gameObject.SetActive (true);
		mp5_Data.gameObject.SetActive (false);
	}
	public void mp5Selected()
	{
		Gun = 3;
		CheckBuyStatus (Gun3);
		shotGun.gameObject.SetActive (false);
		mp5.gameObject.SetActive (true);
		ak47.gameObject.SetActive (false);
		shotGun_Data.gameObject.SetActive (false);
		mp5_Data.gameObject.SetActive (true);
		ak47_Data.gameObject.SetActive (false);
	}
	public void ak47Selected()
	{
		Gun = 4;
		CheckBuyStatus (Gun4);
		mp5.gameObject.SetActive (false);
		ak47.gameObject.SetActive (true);
		mp5_Data.gameObject.SetActive (false);
		ak47_Data.gameObject.SetActive (true);
	}
	/// <summary>
	/// Resets to the first gun, then hides every model and data panel and returns to level
	/// selection.
	/// </summary>
	public void backButtonClicked()
	{
		soundManager.playButtonClickedSound ();
		m1911Selected ();
		Select  = 1;
		PreviousButton.gameObject.SetActive (false);
		mp5_Data.SetActive (false);
		m1911_Data.SetActive (false);
		shotGun_Data.SetActive (false);
		m1911.gameObject.SetActive (false);
		shotGun.gameObject.SetActive (false);
		mp5.gameObject.SetActive (false);
		ak47.gameObject.SetActive (false);
		ak47_Data.SetActive (false);
		gunSelection.SetActive (false);
		overlayCanvas.SetActive (false);
		levelSelection.SetActive (true);
		gameObject.SetActive (false);
	}
	public void BuyClicked()
	{
		soundManager.playButtonClickedSound ();
		soundManager.dialogueBoxSound ();
		BuyDialogue.gameObject.SetActive (true);
	}
	/// <summary>
	/// Serves both dialogues: it closes the buy dialogue if that is active, otherwise the
	/// not-enough-coins dialogue, each after a 1-second animation.
	/// </summary>
	public void BuyNoClicked()
	{
		soundManager.playButtonClickedSound ();
		soundManager.dialogueBoxSound ();
		if (BuyDialogue.activeSelf) {
			BuyDialogue.GetComponent<Animation> ().Play ("buyGoneDialogue");
			Invoke ("goBuyDialogue", 1f);
		} else {
			notEnoughCoinsDialogue.GetComponent<Animation> ().Play ("notEnoughCoinsGone");
			Invoke ("byeNotMuchDialogue", 1f);
		}

	}
	public void goBuyDialogue()
	{
		BuyDialogue.gameObject.SetActive (false);
	}
	public void byeNotMuchDialogue()
	{
		notEnoughCoinsDialogue.SetActive (false);
	}
	public void byePurchaseSuccessfullDialogue()
	{
		GunPurchasedDialogue.gameObject.SetActive (false);
	}
	/// <summary>
	/// With 500 coins and a price of 300, the gun is marked owned and saved under MyPlayerPrefs.gun
	/// followed by its number, leaving 200 coins. If coins are short, the buy dialogue closes and
	/// the shortage dialogue opens. The coin total is saved either way.
	/// </summary>
	public void BuyYesClicked()
	{
		soundManager.playButtonClickedSound ();
		soundManager.dialogueBoxSound ();
		if (TotalCoins >= gunCostCoins[Gun-1]) {
			if (Gun == 2) {
				Gun2 = true;
				CheckBuyStatus (Gun2);
			} else if (Gun == 3) {
				Gun3 = true;
				CheckBuyStatus (Gun3);
			} else if (Gun == 4) {
				Gun4 = true;
				CheckBuyStatus (Gun4);
			}
			PlayerPrefs.SetInt (MyPlayerPrefs.gun + Gun, 1);
			TotalCoins -= gunCostCoins [Gun-1];
			BuyDialogue.GetComponent<Animation> ().Play ("buyGoneDialogue");
			Invoke ("goBuyDialogue", 1f);
			GunPurchasedDialogue.gameObject.SetActive (true);
		} else {
			BuyDialogue.GetComponent<Animation> ().Play ("buyGoneDialogue");
			Invoke ("goBuyDialogue", 1f);
			notEnoughCoinsDialogue.gameObject.SetActive (true);
		}
		Coins.text = TotalCoins.ToString ();
		PlayerPrefs.SetInt (MyPlayerPrefs.coins, TotalCoins);
		PlayerPrefs.Save ();
	}

	public void OkPurchasedClicked()
	{
		soundManager.playButtonClickedSound ();
		soundManager.dialogueBoxSound ();
		GunPurchasedDialogue.GetComponent<Animation> ().Play ("purchasedDialogueGone");
		Invoke ("byePurchaseSuccessfullDialogue", 1f);
	}

	/// <summary>
	/// Saves the gun in view under the key that GameHandler.setWeapon reads, then sets scene 2 and
	/// shows the loading object.
	/// </summary>
	public void SelectClicked()
	{
		soundManager.playButtonClickedSound ();
		soundManager.StopSelectionScreenMusic ();
		PlayerPrefs.SetInt (MyPlayerPrefs.gun, Gun);
		MyGameConstants.sceneToLoad = 2;
		loading.SetActive (true);
	}
	/// <summary>
	/// Moves one step right and shows that gun's price. At step 4 Next is hidden; a press there
	/// would only rewrite the label.
	/// </summary>
	public void NextClicked()
	{
		soundManager.playButtonClickedSound ();
		if (Select == 1) {
			shotGunSelected ();
			Select += 1;
			PreviousButton.gameObject.SetActive (true);
			TotalCost = gunCostCoins[1];
		} else if (Select == 2) {
			mp5Selected ();
			Select += 1;
			TotalCost = gunCostCoins [2];
		} else if (Select == 3) {
			ak47Selected ();
			Select += 1;
			NextButton.gameObject.SetActive (false);
			TotalCost = gunCostCoins [3];
		} 										
		Cost.text = TotalCost.ToString ();
	}

	/// <summary>
	/// Mirrors NextClicked: Previous is hidden at step 1, and Next reappears when leaving step 4.
	/// </summary>
	public void PreviousClicked()
	{
		soundManager.playButtonClickedSound ();
		if (Select == 2) {
			m1911Selected ();
			Select -= 1;
			PreviousButton.gameObject.SetActive (false);
			TotalCost = gunCostCoins [0];
		} else if (Select == 3) {
			shotGunSelected ();
			Select -= 1;
			TotalCost = gunCostCoins [1];
		} else if (Select == 4) {
			mp5Selected ();
			Select -= 1;
			NextButton.gameObject.SetActive (true);
			TotalCost = gunCostCoins [2];
		} 
		Cost.text = TotalCost.ToString ();

	}
	/// <summary>
	/// Marks guns 2 to 4 owned both in memory and in PlayerPrefs, and switches the current view to
	/// Select with a zero price.
	/// </summary>
	void UnlockAllUpdatePrefs() 
	{
		Gun2 = true;
		PlayerPrefs.SetInt (MyPlayerPrefs.gun2, 1);
		Gun3 = true;
		PlayerPrefs.SetInt (MyPlayerPrefs.gun3, 1);
		Gun4 = true;
		PlayerPrefs.SetInt (MyPlayerPrefs.gun4, 1);
		Buy.gameObject.SetActive (false);
		SelectButton.gameObject.SetActive (true);
		costObj.SetActive (false);
		Cost.text = "0";
		CheckPlayerPrefs ();
		unlockAllButton.SetActive (false);
	}

	/// <summary>
	/// The result comes back through PurchaseSuccessful or PurchaseCanceled, and only a matching
	/// product id unlocks the guns.
	/// </summary>
	public void UnlockAllGunsUp()
	{
		soundManager.playButtonClickedSound ();
		Debug.Log ("Going to Purchase " + unlockAllGuns);
		GSSInAppPurchases.PurchaseItem (unlockAllGuns, this);
	}
	public void PurchaseSuccessful(string id)
	{
		if (id.Equals (unlockAllGuns)) {
			UnlockAllUpdatePrefs ();
			ConsoliAds.Instance.LogScreen (ConsoliAds.Instance.productName+" => Store => Unlock All Guns Purchased");
				Debug.Log("Unlock All Guns Purchased");
		}
	}
	public void PurchaseCanceled(string id){

	}


}
