/*
 * Runs a weapon shop screen. ModeSelected picks which of the pistol, rifle or sniper model arrays
 * is in use (1, 2 or 3), and the static indexForGun picks one model in it. Start removes ad
 * banners, hides the other panels and shows model 0. Update then, every frame, shows only the
 * selected model, fills the stat bars and price, and chooses between the equip (buy) and play
 * buttons from ownership and unlock flags kept in PlayerPrefs. GunSelectionButtons takes string
 * commands from UI buttons to cycle models, buy with the saved score, or switch panels; a purchase
 * starts a one-second confirmation that Update counts down.
 */
using UnityEngine;
using UnityEngine.UI;


public class GunSelection : MonoBehaviour
{
	/// <summary>
	/// Pistol models for mode 1. Index 0 has no ownership key and a price of 0; indexes 1 and 2 are
	/// tied to the PlayerPrefs keys "pistol1" and "pistol2".
	/// </summary>
	public GameObject[] pistol;
	public GameObject[] rifle;
	public GameObject[] sniper;
	
	/// <summary>
	/// Shared by all three modes and reset to 0 in Start and on "backTomainmeu". Update indexes the
	/// current mode's array with it directly, so it must stay below that array's length or the
	/// frame throws IndexOutOfRangeException.
	/// </summary>
	public static int indexForGun;
	/// <summary>
	/// 1 selects pistols, 2 rifles and 3 snipers. This class only reads it; any other value leaves
	/// every model, bar and button as it was.
	/// </summary>
	public static int ModeSelected;
	/// <summary>
	/// Only written by getlevelNo; nothing in this class reads it.
	/// </summary>
	private int levelnoOfGunselection;
	/// <summary>
	/// Copied from indexForGun at the end of every Update, so it lags a button press by at most one
	/// frame.
	/// </summary>
	public static int firstWeapon;
	
	public GameObject MainMenu;
	public GameObject gunselectionPanel;
	public GameObject levelSelectionPanel;
	public GameObject guns;
	public GameObject[] levelModes;
	public GameObject modesPanel;
	/// <summary>
	/// Set to 100 in Start and not otherwise touched in this class.
	/// </summary>
	public static int AmountOfAmmo;
	public Text Score;
	public Text GunPrice;	
	bool playButtonPressed;
	public GameObject btnEquip;
	public GameObject PlayButtonForGunSelection;
    
	/// <summary>
	/// Lock images: imgUnlockLevel11 shows in rifle mode while "level10" is not 1, and
	/// imgUnlockLevel31 shows in sniper mode while "level30" is not 1.
	/// </summary>
	public GameObject imgUnlockLevel11;
	public GameObject imgUnlockLevel31;

	/// <summary>
	/// The three stat bars use Image.fillAmount, a 0 to 1 fraction, so 0.35f draws the bar about a
	/// third full.
	/// </summary>
	public Image AccuracyImage;
	
	public Image clipsize;
	public Image RateOfFire;

	public GameObject PurchaseSuccessfullPanel;
	/// <summary>
	/// Seconds left before the purchase confirmation panel hides; set to 1 on each successful buy.
	/// </summary>
	float timeForPurchaseSuccessfullPanel;
	bool PurchaseSuccessfull;

	void Start ()
	{
		// Clears four named AdMob banners so none of them stays over the shop screen.
		admob.Admob.Instance().removeBanner("completefail");
		admob.Admob.Instance().removeBanner("puase");
		admob.Admob.Instance().removeBanner("loadingPanel");
		admob.Admob.Instance().removeBanner("LevelsAdd");

		timeForPurchaseSuccessfullPanel=1;
		PurchaseSuccessfull=false;
		PurchaseSuccessfullPanel.SetActive(false);

		imgUnlockLevel11.SetActive(false);
		imgUnlockLevel31.SetActive(false);
		PlayButtonForGunSelection.SetActive(true);
		modesPanel.SetActive(false);
		playButtonPressed = false;
		// Adding string.Empty turns the int into its text, so the label reads "0".
		GunPrice.text = 0 + string.Empty;
		AmountOfAmmo = 100;
		MainMenu.SetActive(false);
		levelSelectionPanel.SetActive(false);
		// Each branch hides all three arrays before showing element 0 of its own mode. Hiding all
		// three matters because the objects may still be active from an earlier visit; the chosen
		// array needs at least one element.
		if (ModeSelected == 1) 
		{
			foreach(GameObject go in sniper)
			{
				go.SetActive(false);		
			}
			foreach(GameObject go in rifle)
			{
				go.SetActive(false);		
			}
			foreach(GameObject go in pistol)
			{
				go.SetActive(false);		
			}
			pistol[0].SetActive(true);
		}
		
		else if (ModeSelected == 2)
		{
			foreach(GameObject go in sniper)
			{
				go.SetActive(false);		
			}
			foreach(GameObject go in pistol)
			{
				go.SetActive(false);		
			}
			foreach(GameObject go in rifle)
			{
				go.SetActive(false);		
			}
			rifle[0].SetActive(true);
		}
		
		else if (ModeSelected == 3)
		{
			foreach(GameObject go in rifle)
			{
				go.SetActive(false);		
			}
			foreach(GameObject go in pistol)
			{
				go.SetActive(false);		
			}
			foreach(GameObject go in sniper)
			{
				go.SetActive(false);		
			}
			sniper[0].SetActive(true);
		}
		// Reset after the branch so the first Update also shows element 0.
		indexForGun = 0;			
	}
	
	void Update ()
	{
		// Purchase countdown. A buy sets the timer to 1 and the flag; each frame keeps the panel
		// on and subtracts Time.deltaTime. At 60 fps, about 60 frames pass before the timer
		// reaches 0, and then the panel hides and the flag clears.
		if (PurchaseSuccessfull) {
			if (timeForPurchaseSuccessfullPanel <= 0) {
				PurchaseSuccessfullPanel.SetActive (false);
				print ("hello");
				PurchaseSuccessfull = false;
			} else {
				print ("hi");
				PurchaseSuccessfullPanel.SetActive (true);
				timeForPurchaseSuccessfullPanel -= 1 * Time.deltaTime;
			}
		}
		
		// Re-read every frame so a purchase shows its deduction at once; GetInt gives 0 when
		// "score" was never saved.
		Score.text = PlayerPrefs.GetInt("score") + string.Empty;
        
		// Only turns guns on here; "PlayTolevel" and "backTomainmeu" turn it off.
		if (gunselectionPanel.activeSelf)
		{
			guns.SetActive(true);
		}
			
		// Same hide-all-then-show-one pattern as Start, but with the current index, so "previous"
		// and rifle or sniper "Next" take effect here on the next frame.
		if (ModeSelected == 1) 
		{
			foreach(GameObject go in sniper)
			{
				go.SetActive(false);		
			}
			foreach(GameObject go in rifle)
			{
				go.SetActive(false);		
			}
			foreach(GameObject go in pistol)
			{
				go.SetActive(false);		
			}
			pistol[indexForGun].SetActive(true);		
		}
		
		else if (ModeSelected == 2) 
		{
			foreach(GameObject go in pistol)
			{
				go.SetActive(false);		
			}
			foreach(GameObject go in sniper)
			{
				go.SetActive(false);		
			}
			foreach(GameObject go in rifle)
			{
				go.SetActive(false);		
			}
			rifle[indexForGun].SetActive(true);
		}
		
		else if (ModeSelected == 3) 
		{
			foreach(GameObject go in pistol)
			{
				go.SetActive(false);		
			}
			foreach(GameObject go in rifle)
			{
				go.SetActive(false);		
			}
			foreach(GameObject go in sniper)
			{
				go.SetActive(false);		
			}
			sniper[indexForGun].SetActive(true);
		}
		
		
		//for Level01 Guns
		/////////////////////////////////////////////////
		//////////////////////////////////////accuracy
		if((ModeSelected == 1)){
			// Pistols need no unlock, so both lock images are hidden in mode 1.
			imgUnlockLevel11.SetActive(false);
			imgUnlockLevel31.SetActive(false);
			
			// Index 0 is free, so only Play shows. For the others, a stored 0 means not owned,
			// which shows Equip and hides Play until the purchase sets the key to 1.
			if(indexForGun == 0){
				//accuracy1
				AccuracyImage.fillAmount = 0.35f;
				btnEquip.SetActive(false);
				PlayButtonForGunSelection.SetActive(true);
			}

			if(indexForGun == 1){
				//accuracy2
				AccuracyImage.fillAmount = 0.65f;
				if (PlayerPrefs.GetInt ("pistol1") == 0) {
					btnEquip.SetActive (true);
					PlayButtonForGunSelection.SetActive (false);
				} else {
					btnEquip.SetActive (false);
					PlayButtonForGunSelection.SetActive (true);
				}
			}

			if(indexForGun == 2){
				//accuracy3
				AccuracyImage.fillAmount = 0.35f;
				if (PlayerPrefs.GetInt ("pistol2") == 0) {
					btnEquip.SetActive (true);
					PlayButtonForGunSelection.SetActive (false);
				} else {
					btnEquip.SetActive (false);
					PlayButtonForGunSelection.SetActive (true);
				}
			}
		}	
		else if(ModeSelected == 2){
			// Rifles are gated on "level10" being 1. Without it the lock image shows and both
			// buttons hide, so the player can neither buy nor play in this mode. Keys run "rifle0"
			// to "rifle8", matching indexForGun one to one.
			if(PlayerPrefs.GetInt("level10") == 1)
			{
				imgUnlockLevel11.SetActive(false);
				imgUnlockLevel31.SetActive(false);
				
				if(indexForGun == 0)
				{
					if (PlayerPrefs.GetInt ("rifle0") == 0) {
						btnEquip.SetActive (true);
						
						PlayButtonForGunSelection.SetActive (false);
					} else {
						btnEquip.SetActive (false);
						PlayButtonForGunSelection.SetActive (true);
					}
				}
				if(indexForGun == 1)
				{
					if (PlayerPrefs.GetInt ("rifle1") == 0) {
						btnEquip.SetActive (true);
						
						PlayButtonForGunSelection.SetActive (false);
					} else {
						btnEquip.SetActive (false);
						PlayButtonForGunSelection.SetActive (true);
					}
				}
				
				if(indexForGun == 2)
				{
					if (PlayerPrefs.GetInt ("rifle2") == 0) {
						btnEquip.SetActive (true);
						
						PlayButtonForGunSelection.SetActive (false);
					} else {
						btnEquip.SetActive (false);
						PlayButtonForGunSelection.SetActive (true);
					}
				}
				
				if(indexForGun == 3)
				{
					if (PlayerPrefs.GetInt ("rifle3") == 0) {
						btnEquip.SetActive (true);
						
						PlayButtonForGunSelection.SetActive (false);
					} else {
						btnEquip.SetActive (false);
						PlayButtonForGunSelection.SetActive (true);
					}
				}

				if(indexForGun == 4)
				{
					if (PlayerPrefs.GetInt ("rifle4") == 0) {
						btnEquip.SetActive (true);
						
						PlayButtonForGunSelection.SetActive (false);
					} else {
						btnEquip.SetActive (false);
						PlayButtonForGunSelection.SetActive (true);
					}
				}
				
				if(indexForGun == 5)
				{
					if (PlayerPrefs.GetInt ("rifle5") == 0) {
						btnEquip.SetActive (true);
						
						PlayButtonForGunSelection.SetActive (false);
					} else {
						btnEquip.SetActive (false);
						PlayButtonForGunSelection.SetActive (true);
					}
				}
				
				if(indexForGun == 6)
				{
					if (PlayerPrefs.GetInt ("rifle6") == 0) {
						btnEquip.SetActive (true);
						
						PlayButtonForGunSelection.SetActive (false);
					} else {
						btnEquip.SetActive (false);
						PlayButtonForGunSelection.SetActive (true);
					}
				}
				
				if(indexForGun == 7)
				{
					if (PlayerPrefs.GetInt ("rifle7") == 0) {
						btnEquip.SetActive (true);
						
						PlayButtonForGunSelection.SetActive (false);
					} else {
						btnEquip.SetActive (false);
						PlayButtonForGunSelection.SetActive (true);
					}
				}
				
				
				if(indexForGun == 8)
				{
					if (PlayerPrefs.GetInt ("rifle8") == 0) {
						btnEquip.SetActive (true);
						
						PlayButtonForGunSelection.SetActive (false);
					} else {
						btnEquip.SetActive (false);
						PlayButtonForGunSelection.SetActive (true);
					}
				}

				
			}
			else
			{
				imgUnlockLevel11.SetActive(true);
				imgUnlockLevel31.SetActive(false);
				btnEquip.SetActive(false);
				PlayButtonForGunSelection.SetActive(false);
			}
        }
		else if(ModeSelected == 3){
			if(PlayerPrefs.GetInt("level30") == 1)
			{
				imgUnlockLevel31.SetActive(false);
				imgUnlockLevel11.SetActive(false);
				
				// Sniper keys are offset by one from the index: index 0 checks "sniper1", and
				// index 2 checks "sniper3".
				if(indexForGun == 0)
				{
					//accuracy1
					AccuracyImage.fillAmount = 0.6f;
					if (PlayerPrefs.GetInt ("sniper1") == 0) {
						btnEquip.SetActive (true);
						
						PlayButtonForGunSelection.SetActive (false);
					} else {
						btnEquip.SetActive (false);
						PlayButtonForGunSelection.SetActive (true);
					}
				}
				
				
				if(indexForGun == 1)
				{
					//accuracy2
					AccuracyImage.fillAmount = 0.7f;
					if (PlayerPrefs.GetInt ("sniper2") == 0) {
						btnEquip.SetActive (true);
						
						PlayButtonForGunSelection.SetActive (false);
					} else {
						btnEquip.SetActive (false);
						PlayButtonForGunSelection.SetActive (true);
					}
				}
				
				if(indexForGun == 2)
				{
					//accuracy3
					AccuracyImage.fillAmount = 0.89f;
					if (PlayerPrefs.GetInt ("sniper3") == 0) {
						btnEquip.SetActive (true);
						
						PlayButtonForGunSelection.SetActive (false);
					} else {
						btnEquip.SetActive (false);
						PlayButtonForGunSelection.SetActive (true);
					}
				}
				
				
				
			}
			else
			{
				imgUnlockLevel31.SetActive(true);
				imgUnlockLevel11.SetActive(false);
				btnEquip.SetActive(false);
				PlayButtonForGunSelection.SetActive(false);
			}
		}	
		/////////////////////////////////////////////accuracy close


		/////////////////////////////////////////////////////getprice
		
		if((ModeSelected == 1)){
		if(indexForGun == 0){
				// The displayed prices must match the amounts deducted in the "playMode" case;
				// changing one needs the same change there.
				GunPrice.text = 0 + string.Empty;
				//rateOfFire1
				RateOfFire.fillAmount = 0.5f;
				clipsize.fillAmount = 0.4f;
			}
			
			if(indexForGun == 1){
				GunPrice.text = 400 + string.Empty;
				//rateOfFire2
				RateOfFire.fillAmount = 0.5f;
				clipsize.fillAmount = 0.4f;
			}
			
			if(indexForGun == 2){
				GunPrice.text = 600 + string.Empty;
				//rateOfFire3
				RateOfFire.fillAmount = 0.8f;
				clipsize.fillAmount = 0.6f;
			}
		}
		else if(ModeSelected == 2){
			if(indexForGun == 0){
				GunPrice.text = 500 + string.Empty;
				//accuracy1
				AccuracyImage.fillAmount = 0.35f;
				clipsize.fillAmount = 0.5f;
				RateOfFire.fillAmount = 0.8f;
			}
			
			if(indexForGun == 1){
				//accuracy2
				AccuracyImage.fillAmount = 0.45f;
				clipsize.fillAmount = 0.6f;
				GunPrice.text = 700 + string.Empty;
				RateOfFire.fillAmount = 0.6f;
			}
			
			if(indexForGun == 2){
				//accuracy3
				AccuracyImage.fillAmount = 0.5f;
				clipsize.fillAmount = 0.6f;
				GunPrice.text = 700 + string.Empty;
				RateOfFire.fillAmount = 0.5f;
			}
			
			
			if(indexForGun == 3){
				RateOfFire.fillAmount = 0.56f;
				AccuracyImage.fillAmount = 0.56f;
				clipsize.fillAmount = 0.6f;
				GunPrice.text = 800 + string.Empty;
			}
			
			if(indexForGun == 4){
				RateOfFire.fillAmount = 0.6f;
				AccuracyImage.fillAmount = 0.52f;
				clipsize.fillAmount = 0.8f;
				GunPrice.text = 900 + string.Empty;
			}
			
			if(indexForGun == 5){
				RateOfFire.fillAmount = 0.65f;
				AccuracyImage.fillAmount = 0.65f;
				clipsize.fillAmount = 0.56f;
				GunPrice.text = 1200 + string.Empty;
			}
			
			if(indexForGun == 6){
				RateOfFire.fillAmount = 0.67f;
				GunPrice.text = 1400 + string.Empty;
				AccuracyImage.fillAmount = 0.75f;
				clipsize.fillAmount = 0.76f;
			}
			
			if(indexForGun == 7){
				RateOfFire.fillAmount = 0.3f;
				AccuracyImage.fillAmount = 0.3f;
				clipsize.fillAmount = 0.2f;
				GunPrice.text = 600 + string.Empty;
			}
			
			if(indexForGun == 8){
				RateOfFire.fillAmount = 0.6f;
				clipsize.fillAmount = 0.4f;
				AccuracyImage.fillAmount = 0.4f;
				GunPrice.text = 800 + string.Empty;
			}
		}
		else if(ModeSelected == 3){
			
			if(indexForGun == 0){
				AccuracyImage.fillAmount = 0.45f;
				RateOfFire.fillAmount = 0.5f;
				clipsize.fillAmount = 0.3f;
				GunPrice.text = 1500 + string.Empty;
			}
			
			if(indexForGun == 1){
				AccuracyImage.fillAmount = 0.55f;
				RateOfFire.fillAmount = 0.7f;
				clipsize.fillAmount = 0.5f;
				GunPrice.text = 1800 + string.Empty;
			}
			
			if(indexForGun == 2){
				AccuracyImage.fillAmount = 0.75f;
				RateOfFire.fillAmount = 0.7f;
				clipsize.fillAmount = 0.2f;
				GunPrice.text = 2000 + string.Empty;
			}
		}
		// Mirrors the final index for other classes through the static field.
		firstWeapon = indexForGun;
		
	}

	/// <summary>
	/// Dispatches a UI command string. "Next" and "previous" cycle models, "playMode" buys the
	/// shown gun, "PlayTolevel" opens level selection, and "backTomainmeu" leaves the shop. Any
	/// other string does nothing.
	/// </summary>
	public void GunSelectionButtons(string inputForNextGun)
	{
		switch(inputForNextGun)
		{
			case "Next":
		{
				if(ModeSelected == 1){
				// Steps only from an in-range index and wraps past the end. With three pistols,
				// index 2 becomes 3 and then 0.
				if (indexForGun >= 0 && indexForGun < pistol.Length) {
					//guns for 1st level
					indexForGun++;
					if (indexForGun > pistol.Length-1) {
						indexForGun = 0;
					}
					// Only mode 1 swaps the visible model immediately; modes 2 and 3 wait for
					// Update to show the new index.
					foreach (GameObject go in sniper) {
						go.SetActive (false);		
					}
					foreach (GameObject go in rifle) {
						go.SetActive (false);		
					}
					foreach (GameObject go in pistol) {
						go.SetActive (false);		
					}
					pistol [indexForGun].SetActive (true);		
		
				}
				}
			
			else if(ModeSelected == 2){
					if (indexForGun >= 0 && indexForGun < rifle.Length) {
					//second level of guns
					indexForGun++;
					if (indexForGun > rifle.Length-1) {
						indexForGun = 0;
					}
				}
			}
				else if(ModeSelected == 3){
					if (indexForGun >= 0 && indexForGun < sniper.Length) {
						//third level of guns
						indexForGun++;
						if (indexForGun > sniper.Length-1) {
							indexForGun = 0;
						}
					}
				}
		}
			
			
			break;
			
			case "playMode":
			//guns on buy purpose
			
			if(ModeSelected == 1){
                    if (indexForGun == 1)
                    {
				if (PlayerPrefs.GetInt ("pistol1") == 0) {
					// Update sets btnEquip again from ownership on the next frame, so these
					// toggles last at most one frame.
					btnEquip.SetActive (true);
                            if(PlayerPrefs.GetInt("score") >= 400)
                            {
                                PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 400);
						PlayerPrefs.SetInt ("pistol1", 1);
						timeForPurchaseSuccessfullPanel=1;
						PurchaseSuccessfull = true;
                            }
                        }
                        else
                        {
					btnEquip.SetActive (false);
						}
                    }
			
                    if (indexForGun == 2)
                    {
				if (PlayerPrefs.GetInt ("pistol2") == 0) {
					btnEquip.SetActive (true);
					
                            if(PlayerPrefs.GetInt("score") >= 600)
                            {
                                PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 600);
						PlayerPrefs.SetInt ("pistol2", 1);
						timeForPurchaseSuccessfullPanel=1;
						PurchaseSuccessfull = true;
                            }
                        }
                        else
                        {
					btnEquip.SetActive (false);
                        }
				}
                    }
       else  if(ModeSelected == 2){

				// The rifle prices 500 to 1400 match the labels Update shows for the same index.
				// Buying writes "rifle" plus the index.
				if (indexForGun == 0) {
					if (PlayerPrefs.GetInt ("rifle0") == 0) {
						if (PlayerPrefs.GetInt ("score") >= 500) {
							PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") - 500);
							PlayerPrefs.SetInt ("rifle0", 1);
							timeForPurchaseSuccessfullPanel=1;
							PurchaseSuccessfull = true;
						}
					}
				}
				else if (indexForGun == 1) {
					if (PlayerPrefs.GetInt ("rifle1") == 0) {
						if (PlayerPrefs.GetInt ("score") >= 700) {
							PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") - 700);
							PlayerPrefs.SetInt ("rifle1", 1);
							timeForPurchaseSuccessfullPanel=1;
							PurchaseSuccessfull = true;
						}
					}
				}
				else if (indexForGun == 2) {
					if (PlayerPrefs.GetInt ("rifle2") == 0) {
						if (PlayerPrefs.GetInt ("score") >= 700) {
							PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") - 700);
							PlayerPrefs.SetInt ("rifle2", 1);
							timeForPurchaseSuccessfullPanel=1;
							PurchaseSuccessfull = true;
					
						}
					}
				}
				else if (indexForGun == 3) {
					if (PlayerPrefs.GetInt ("rifle3") == 0) {
						if (PlayerPrefs.GetInt ("score") >= 800) {
							PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") - 800);
							PlayerPrefs.SetInt ("rifle3", 1);
							timeForPurchaseSuccessfullPanel=1;
							PurchaseSuccessfull = true;
						
						}
						}
					}
				else if (indexForGun == 4) {
					if (PlayerPrefs.GetInt ("rifle4") == 0) {
						if (PlayerPrefs.GetInt ("score") >= 900) {
							PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") - 900);
							PlayerPrefs.SetInt ("rifle4", 1);
							timeForPurchaseSuccessfullPanel=1;
							PurchaseSuccessfull = true;
					
						}
					}
				}
				else if (indexForGun == 5) {
					if (PlayerPrefs.GetInt ("rifle5") == 0) {
						if (PlayerPrefs.GetInt ("score") >= 1200) {
							PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") - 1200);
							PlayerPrefs.SetInt ("rifle5", 1);
							timeForPurchaseSuccessfullPanel=1;
							PurchaseSuccessfull = true;
						
						}
					}
				}
				else if (indexForGun == 6) {
					if (PlayerPrefs.GetInt ("rifle6") == 0) {
						if (PlayerPrefs.GetInt ("score") >= 1400) {
							PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") - 1400);
							PlayerPrefs.SetInt ("rifle6",1);
							timeForPurchaseSuccessfullPanel=1;
							PurchaseSuccessfull = true;
						
						}
					}
				}
				else if (indexForGun == 7) {
					if (PlayerPrefs.GetInt ("rifle7") == 0) {
						if (PlayerPrefs.GetInt ("score") >= 600) {
							PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") - 600);
							PlayerPrefs.SetInt ("rifle7", 1);
							timeForPurchaseSuccessfullPanel=1;
							PurchaseSuccessfull = true;
						
						}
					}
				}
				else if (indexForGun == 8) {
					if (PlayerPrefs.GetInt ("rifle8") == 0) {
						if (PlayerPrefs.GetInt ("score") >= 800) {
							PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") - 800);
							PlayerPrefs.SetInt ("rifle8", 1);
							timeForPurchaseSuccessfullPanel=1;
							PurchaseSuccessfull = true;
						
						}
					}
				}
			}
			else if(ModeSelected == 3){

				// Buying sniper index 0 writes "sniper1", keeping the same one-off key naming that
				// Update reads.
				if (indexForGun == 0) {
					if (PlayerPrefs.GetInt ("sniper1") == 0) {
						if (PlayerPrefs.GetInt ("score") >= 1500) {
							PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") - 1500);
							PlayerPrefs.SetInt ("sniper1", 1);
							timeForPurchaseSuccessfullPanel=1;
							PurchaseSuccessfull = true;
						
						}
					}

				}
				else if (indexForGun == 1) {
					if (PlayerPrefs.GetInt ("sniper2") == 0) {
						if (PlayerPrefs.GetInt ("score") >= 1800) {
							PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") - 1800);
							PlayerPrefs.SetInt ("sniper2", 1);
							timeForPurchaseSuccessfullPanel=1;
							PurchaseSuccessfull = true;
						
						}
					}
				}
				else if (indexForGun == 2) {
					if (PlayerPrefs.GetInt ("sniper3") == 0) {
						if (PlayerPrefs.GetInt ("score") >= 2000) {
							PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") - 2000);
							PlayerPrefs.SetInt ("sniper3", 1);
							timeForPurchaseSuccessfullPanel=1;
							PurchaseSuccessfull = true;
						
						}
					}
				}
			}
			
			
			break;
			
			case "PlayTolevel":
			//switch to levels
			
			MainMenu.SetActive(false);
			gunselectionPanel.SetActive(false);
			
			levelSelectionPanel.SetActive(true);
			guns.SetActive(false);
			break;
			
			case "previous":
			if (ModeSelected == 1) {
				// Steps back and wraps at the start. For example, index 0 becomes -1 and is then
				// replaced by Length - 1, so with nine rifles it lands on 8.
				if (indexForGun > -1 && indexForGun < pistol.Length) {
					//gun for level 1
					
					indexForGun--;
					if (indexForGun == -1) {
						indexForGun = pistol.Length - 1;
					}
				}
			} else if (ModeSelected == 2) {
				if (indexForGun > -1 && indexForGun < rifle.Length) {
					//gun selection for 2nd level
					indexForGun--;
					if (indexForGun == -1) {
						indexForGun = rifle.Length - 1;
					}
					}
				} else if (ModeSelected == 3) {
					if (indexForGun > -1 && indexForGun < sniper.Length) {
						//guns selection for 3rd level
						indexForGun--;
						if (indexForGun == -1) {
							indexForGun = sniper.Length - 1;
						}
					}
				}
				
				break;
			
			case "backTomainmeu":
				// Removes the "MainMenu" banner before leaving the shop.
				admob.Admob.Instance().removeBanner ("MainMenu");
		
			// Reset so the next mode starts at a model that every non-empty array has.
			indexForGun = 0;
			guns.SetActive(false);
			gunselectionPanel.SetActive(false);
			MainMenu.SetActive(false);
			levelSelectionPanel.SetActive(true);
			modesPanel.SetActive(true);
			// Hides every levelModes entry while the modes panel and level selection are shown.
			foreach(GameObject go in levelModes){
				go.SetActive(false);
			}
			break;
		}
	}
	public void getlevelNo(int levelno)
	{
		// Stores the level number passed in by a caller.
		levelnoOfGunselection = levelno;
	}
}
