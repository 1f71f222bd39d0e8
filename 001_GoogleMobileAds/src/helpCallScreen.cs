/*
 * Shows three paid helper slots whose use is stored per save file in SecurePrefs, covering used
 * slots and reddening unaffordable prices. Each buy method checks its price against
 * Manager.ELLEREX_BADGE, records the purchase, deducts and saves badges, then closes the screen
 * through Manager once two slots are used or the badges left can't pay for another.
 */
using UnityEngine;
using UnityEngine.UI;

public class helpCallScreen : MonoBehaviour {
	
	public GameObject harangSlot1;
	public GameObject harangSlot2;
	public GameObject harangSlot3;
	
	/// <summary>
	/// Count of slots used, rebuilt from SecurePrefs in OnEnable and raised by each purchase;
	/// checkIfNeedToClose closes the screen at 2.
	/// </summary>
	public int selectedInt;
	
	/// <summary>
	/// price1 and harangSlot1 belong to bato, price2 and harangSlot2 to miriam, price3 and
	/// harangSlot3 to cayatano.
	/// </summary>
	public Image price1;
	public Image price2;
	public Image price3;
	
	public static helpCallScreen instance;

	public enum UsedHelpCallCharacter{
		miramBato,
		cayatanoMiriam,
		batoCayatano
	}
	
	public UsedHelpCallCharacter helpCallCharacterUsed;
	public GameObject buttonVideoAds;
	
	private int batoPrice 		= 12;
	private int cayatanoPrice 	= 20;
	private int miriamPrice 	= 7;

	void Start () {
		instance = FindObjectOfType(typeof(helpCallScreen)) as helpCallScreen;
	}
	
	public void OnEnable (){
		
		selectedInt = 0;
		
		// This key puts saveFileName first, unlike the SecurePrefs keys below, which put it last.
		if (PlayerPrefs.GetInt(GameVars.instance.saveFileName + "cayatanoUnlocked") == 1){
			Manager.instance.cayatanoLockScreen.SetActive(false);
		}else{
			Manager.instance.cayatanoLockScreen.SetActive(true);
		}
		
		// check if characters are already used
		if (SecurePrefs.GetInt("miriamUsed" + GameVars.instance.saveFileName) == 1){
			harangSlot2.SetActive(true);
			price2.gameObject.SetActive(false);
			selectedInt+=1;
		}else{
			price2.gameObject.SetActive(true);	
			harangSlot2.SetActive(false);
		}
		
		if (SecurePrefs.GetInt("batoUsed" + GameVars.instance.saveFileName) == 1){
			harangSlot1.SetActive(true);
			price1.gameObject.SetActive(false);
			selectedInt+=1;
		}else{
			price1.gameObject.SetActive(true);
			harangSlot1.SetActive(false);
		}
		
		if (SecurePrefs.GetInt("cayatanoUsed" + GameVars.instance.saveFileName) == 1){
			harangSlot3.SetActive(true);
			price3.gameObject.SetActive(false);
			selectedInt+=1;
		}else{
			price3.gameObject.SetActive(true);
			harangSlot3.SetActive(false);
		}
		
		// Fewer than 2 badges closes the screen at once, before price colors are scheduled and
		// before the used-slot check below runs.
		if (Manager.instance.ELLEREX_BADGE < 2){
			gameObject.SetActive(false);
			return;
		}
		
		Invoke("checkIfPriceIsRed", 0.01f);
		
		// KUNG ANG ALL GIAMIT NA, SKIP THIS NAMANNN, BOOM BOOM BOOOOOOOOONG
		if ((SecurePrefs.GetInt("batoUsed" + GameVars.instance.saveFileName) == 1 && SecurePrefs.GetInt("miriamUsed" + GameVars.instance.saveFileName) == 1)
		    || (SecurePrefs.GetInt("cayatanoUsed" + GameVars.instance.saveFileName) == 1 && SecurePrefs.GetInt("miriamUsed" + GameVars.instance.saveFileName) == 1)
		    || (SecurePrefs.GetInt("cayatanoUsed" + GameVars.instance.saveFileName) == 1 && SecurePrefs.GetInt("batoUsed" + GameVars.instance.saveFileName) == 1)){
			// Reached when at least two of the three slots are used, the same limit
			// checkIfNeedToClose applies; play starts without the screen.
			gameObject.SetActive(false);
			
			GameVars.instance.startNow(true);
			print ("set 1");
			return;
		}
		
	}
	
	public void checkIfPriceIsRed (){
		
		// Hidden first, shown if any price exceeds the badges, then hidden again when there is no
		// internet or UnityAds reports no ad ready.
		buttonVideoAds.SetActive(false);
		
		// With 10 badges, cayatano (20) and bato (12) turn red, miriam (7) stays white, and the
		// video button shows if online with an ad ready.
		if (cayatanoPrice > Manager.instance.ELLEREX_BADGE){
			buttonVideoAds.SetActive(true);
			price3.color = Color.red;
		}else{
			price3.color = Color.white;
		}
		
		if (batoPrice > Manager.instance.ELLEREX_BADGE){
			buttonVideoAds.SetActive(true);
			price1.color = Color.red;
		}else{
			price1.color = Color.white;
		}
		
		if (miriamPrice > Manager.instance.ELLEREX_BADGE){
			buttonVideoAds.SetActive(true);
			price2.color = Color.red;
		}else{
			price2.color = Color.white;
		}
		
		
		if (!Manager.instance.hasInternetConnection || !UnityAds.instance.adsIsReady()){
			buttonVideoAds.SetActive(false);
		}
		

	}
	
	public void BUY_MIRIAM_JUTSU (){
		
		// KUNG WALAY SAPAT ANG BADGES, NOTIFY PLAYER
		if (Manager.instance.ELLEREX_BADGE < miriamPrice){ 
			
			GameVars.instance.showNotEnoughBadgeNotify();
			
			return;
		}
		
		// Marks the slot used for this save file; OnEnable reads it to cover the slot and hide its
		// price.
		SecurePrefs.SetInt("miriamUsed" + GameVars.instance.saveFileName, 1);
		
		harangSlot2.SetActive(true);
		
		Manager.instance.ELLEREX_BADGE-= miriamPrice;
		
		GameVars.instance.saved_ellerexBadge();
		
		selectedInt+=1;
		
		print ("buy miriam");

		checkIfNeedToClose();

		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop, 1, false);
		
		// Closes early when the badges left can't pay for either other slot, judged by price alone
		// whether or not that slot is already used; 20 badges minus 7 leaves 13, enough for bato.
		if (Manager.instance.ELLEREX_BADGE < batoPrice && Manager.instance.ELLEREX_BADGE < cayatanoPrice){
			Manager.instance.skipHelpCallScreen();
		}
		
	}
	
	public void BUY_BATO_DELAROSA (){
		
		// KUNG WALAY SAPAT ANG BADGES, NOTIFY PLAYER
		if (Manager.instance.ELLEREX_BADGE < batoPrice){ 
			
			GameVars.instance.showNotEnoughBadgeNotify();
			
			return;
		}
		
		GameVars.instance.kakabiliLngNiBato = true;
		
		// ronaldBato.attackNow sets this key back to 0, which frees the slot on the next visit.
		SecurePrefs.SetInt("batoUsed" + GameVars.instance.saveFileName, 1);
		
		harangSlot1.SetActive(true);
		
		Manager.instance.ELLEREX_BADGE-= batoPrice;

		GameVars.instance.saved_ellerexBadge();

		selectedInt+=1;
		
		print ("buy bato");
		
		checkIfNeedToClose();
		
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop, 1, false);
		
		
		if (lorravelTools.randomInt(0, 1) == 1){
			SoundSystem.instance.playAudioClip(SoundSystem.instance.batoMenu1, 1, false);
		}else{
			SoundSystem.instance.playAudioClip(SoundSystem.instance.batoMenu2, 1, false);
		}
		
		if (Manager.instance.ELLEREX_BADGE < miriamPrice && Manager.instance.ELLEREX_BADGE < cayatanoPrice){
			Manager.instance.skipHelpCallScreen();
		}
		
	}
	
	public void BUY_CAYATANO_LASER (){
		
		// KUNG WALAY SAPAT ANG BADGES, NOTIFY PLAYER
		if (Manager.instance.ELLEREX_BADGE < cayatanoPrice){ 
			
			GameVars.instance.showNotEnoughBadgeNotify();
			
			return;
		}
		
		SecurePrefs.SetInt("cayatanoUsed" + GameVars.instance.saveFileName, 1);
		
		harangSlot3.SetActive(true);
		
		Manager.instance.ELLEREX_BADGE-= cayatanoPrice;
		
		GameVars.instance.saved_ellerexBadge();
		
		selectedInt+=1;
		
		print ("buy cayatano laser");

		checkIfNeedToClose();
		
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop, 1, false);
		
		if (Manager.instance.ELLEREX_BADGE < batoPrice && Manager.instance.ELLEREX_BADGE < miriamPrice){
			Manager.instance.skipHelpCallScreen();
		}
		
	}
	
	
	public void checkIfNeedToClose (){
		
		// Two slots is the limit per visit; OnEnable applies the same limit to slots used earlier.
		if (selectedInt >= 2){
			Manager.instance.skipHelpCallScreen();
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
