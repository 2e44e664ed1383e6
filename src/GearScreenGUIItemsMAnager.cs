/*
 * Runs an in-game shop where the player spends coins, stored in PlayerPrefs, on bullet packs,
 * health packs and boat paint jobs, and handles back and more-coins navigation. Start looks up the
 * on-screen labels by scene object name, fills them from the gun, health and shop components, and
 * selects the first pack of each group. OnSelectedEvent then records the chosen pack's price and
 * amount in fields; for a buy button it sets one purchase flag and calls PurchaseItem.
 * PurchaseItem deducts the price, applies and clears whichever flag is set, then calls the shop
 * component. The same class serves several screen clones, told apart by transform.name, which
 * decides whether the paint buy buttons exist and what Escape does.
 */
using UnityEngine;
using System.Collections.Generic;

public class GearScreenGUIItemsMAnager : GUIItemsManager
{
	GUIText AvialableBullet ;
	GUIText AvialableHealth ;
	GUIText CoinsAvailable ;
	GUIText CoinsAvailable2 ;
	GUIText CoinsAvailableShadow ;
	GUIText CoinsNeededForBullet ;
	GUIText CoinsNeededForHealth ;
	/// <summary>
	/// Holds the price of the highlighted bullet pack, not its index; this is the amount
	/// PurchaseItem charges when BuyBullet is pressed.
	/// </summary>
	int selectedbulletpack ;
	int selectedhealthpack ;
	/// <summary>
	/// Bullets added on a successful purchase: 50, 100, 150 or 350, set together with
	/// selectedbulletpack for packs 1 to 4.
	/// </summary>
	int PurchasedBulletCount ;
	/// <summary>
	/// Health added on a successful purchase: 25, 50 or 100 for health packs 1 to 3.
	/// </summary>
	int PurchasedhealthCount ;
	GUIText CoinsNeededForBoat1 ;
	GUIText CoinsNeededForBoat2 ;
	/// <summary>
	/// Price of the second paint of the first boat; it is set only while that paint is shown as not
	/// yet bought.
	/// </summary>
	int selectedboatpack1 ;
	/// <summary>
	/// Price of whichever paint of the second boat was last shown as not yet bought:
	/// Boat2Textures[0] or Boat2Textures[1].
	/// </summary>
	int selectedboatpack2 ;
	/// <summary>
	/// These flags tell PurchaseItem what is being bought. Each buy handler sets one just before
	/// calling it. A successful purchase clears the flag it handled, and a failed one clears all
	/// four.
	/// </summary>
	bool purchasebullet = false ;
	bool purchasehealth = false ;
	bool purchaseboat1 = false ;
	bool purchaseboat2 = false ;
	GameObject gearbuttondeactivated ;
	
	public GameObject subscreenmanager ;//for iPhone Adds
	public GUIItem _BackButton;
	/// <summary>
	/// Assigned only when this screen is GearScreen(Clone), so every use in OnSelectedEvent is
	/// wrapped in that name check.
	/// </summary>
	GameObject buyBoat1;
	GameObject buyBoat2;
	GUIItem gear1item;
	public GameObject _moreCoins;

	/// <summary>
	/// Indices 0 and 1 are the two paints of the first boat, and 2 and 3 are those of the second.
	/// The paint handlers turn the matching pair on or off to preview the choice.
	/// </summary>
	public List<GameObject> BoatPaints = new List<GameObject>();

	// Use this for initialization
	void Start ()
	{
		Init();
		// In a Custom build the more-coins button is hidden.
		if(ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom && _moreCoins!=null)
		{
			_moreCoins.SetActive(false);
		}
		//--
		if(transform.name == "CoinScreen(Clone)")
		{
			// Only the coin screen creates the sub screen manager. The navigation code below looks
			// it up by its clone name, subScreenManager(Clone), to decide which manager loads the
			// next screen.
			Instantiate(subscreenmanager);
			print ("more coins screen") ;
		}
		//--
		if(GameObject.Find("LevelManager").GetComponent<LevelManager>().Levelcount>=6)
		{
			GameObject.Find("LockedBulletPack4").active =false;
		}

		// Every lookup is by exact scene object name. If one of these objects is missing,
		// GetComponent is called on null and Start throws before the rest of the screen is set up.
		AvialableBullet =  GameObject.Find("BulletAvailabe").GetComponent<GUIText>();
		AvialableHealth =  GameObject.Find("HealthAvailabe").GetComponent<GUIText>();
		CoinsAvailable =  GameObject.Find("CoinsAvailable").GetComponent<GUIText>();
		CoinsAvailable2 =  GameObject.Find("CoinsAvailable2").GetComponent<GUIText>();
		CoinsAvailableShadow = GameObject.Find("CoinsAvailableShadow").GetComponent<GUIText>();
		CoinsNeededForBullet = GameObject.Find("BulletCoins").GetComponent<GUIText>();
		CoinsNeededForHealth = GameObject.Find("HealthCoins").GetComponent<GUIText>();
		CoinsNeededForBoat1 = GameObject.Find("Paint1Coins").GetComponent<GUIText>();
		CoinsNeededForBoat2 = GameObject.Find("Paint2Coins").GetComponent<GUIText>();
		AvialableBullet.text = GameObject.Find("Guns").GetComponent<GunControlling>().bulletsLeft.ToString();
		AvialableHealth.text = GameObject.Find("HealthManager").GetComponent<HealthManaging>().CurrentHealth.ToString();
		// The coin total comes from the BoatTotalCoins key. The three coin labels always show the
		// same string, and PurchaseItem refreshes all three together.
		CoinsAvailable.text = PlayerPrefs.GetInt("BoatTotalCoins").ToString();
		CoinsAvailable2.text = CoinsAvailable.text;
		CoinsAvailableShadow.text = CoinsAvailable.text;
		// This clamps a negative totalcoins on the collision component to zero. It does not affect
		// the coin labels, which are read from PlayerPrefs.
		if( GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>().totalcoins < 0)
		{
			GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>().totalcoins = 0;
		}
		// The default selection matches the BulletPack1 handler: price CostofBullets[0] and 50
		// bullets, with tab 0 highlighted.
		CoinsNeededForBullet.text = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofBullets[0].ToString();
		selectedbulletpack = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofBullets[0];
		PurchasedBulletCount = 50;
		// The setTabButtonActive calls in this class use indices 0–3 for these bullet packs, 4–6
		// for the health packs and 7–10 for the paint jobs, following the order in which the names
		// are registered here.
		setAsTabButton("BulletPack1");
		setAsTabButton("BulletPack2");
		setAsTabButton("BulletPack3");
		setAsTabButton("BulletPack4");
		setTabButtonActive(0,true);
		setTabButtonActive(1,false);
		setTabButtonActive(2,false);
		setTabButtonActive(3,false);
		//-------------following code is for health---------------
		CoinsNeededForHealth.text = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofHealth[0].ToString();
		selectedhealthpack = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofHealth[0];
		PurchasedhealthCount = 25;
		setAsTabButton("HealthPack1");
		setAsTabButton("HealthPack2");
		setAsTabButton("HealthPack3");
		setTabButtonActive(4,true);
		setTabButtonActive(5,false);
		setTabButtonActive(6,false);
		//----------following code is for paintjobs--------------
		CoinsNeededForBoat1.text = GameObject.Find("ShopManager").GetComponent<ShopManager>().Boat1Textures[0].ToString();
		CoinsNeededForBoat2.text = GameObject.Find("ShopManager").GetComponent<ShopManager>().Boat2Textures[0].ToString();
		setAsTabButton("Paintjob1_1");
		setAsTabButton("Paintjob1_2");
		setAsTabButton("Paintjob2_1");
		setAsTabButton("Paintjob2_2");
		setTabButtonActive(7,true);
		setTabButtonActive(8,false);
		setTabButtonActive(9,false);
		setTabButtonActive(10,false);
		//--------------for iPhone Adds------------------------
		if(transform.name=="GearScreen(Clone)")
		{
			// On this clone the two paint buy buttons are cached and hidden until a paint that has
			// not been bought is selected.
			print("Gear Screen For Adds");
			buyBoat1=GameObject.Find("PaintJob1");
			buyBoat1.active=false;
			buyBoat2=GameObject.Find("PaintJob2");
			buyBoat2.active=false;
		}
		//-----------------------------------------------------

		CoinsNeededForBoat1.text=CoinsNeededForBoat2.text=string.Empty;
		checkePaintBuyStatus();
		// 350 bullets and 100 health are the caps. The "full" badges show when the current value
		// is at or above the cap, and BuyBullet and BuyHealth do nothing beyond that point.
		if(GameObject.Find("Guns").GetComponent<GunControlling>().bulletsLeft >= 350)
		{
			GameObject.Find("FullBullet").GetComponent<GUITexture>().enabled = true ;
		}
		else if(GameObject.Find("Guns").GetComponent<GunControlling>().bulletsLeft <350)
		{
			GameObject.Find("FullBullet").GetComponent<GUITexture>().enabled = false ;
		}
		if(GameObject.Find("HealthManager").GetComponent<HealthManaging>().CurrentHealth >=100)
		{
			GameObject.Find("FullHealth").GetComponent<GUITexture>().enabled = true ;
		}
		else if(GameObject.Find("HealthManager").GetComponent<HealthManaging>().CurrentHealth <100)
		{
			GameObject.Find("FullHealth").GetComponent<GUITexture>().enabled = false ;
		}
	
	}

	/// <summary>
	/// Highlights paint tab 7 to 10 for a stored selectedBoat of 0 to 3. Any other value leaves the
	/// tabs as they were, and the BoatPaints previews are not touched.
	/// </summary>
	public void checkePaintBuyStatus()
	{
		switch (PlayerPrefs.GetInt("selectedBoat"))
		{
		case 0:
			setTabButtonActive(7,true);
			setTabButtonActive(8,false);
			setTabButtonActive(9,false);
			setTabButtonActive(10,false);
			break;
		case 1:
			setTabButtonActive(7,false);
			setTabButtonActive(8,true);
			setTabButtonActive(9,false);
			setTabButtonActive(10,false);
			break;
		case 2:
			setTabButtonActive(7,false);
			setTabButtonActive(8,false);
			setTabButtonActive(9,true);
			setTabButtonActive(10,false);
			break;
		case 3:
			setTabButtonActive(7,false);
			setTabButtonActive(8,false);
			setTabButtonActive(9,false);
			setTabButtonActive(10,true);
			break;
		default:
			break;
		}
	}
	
	#region implemented abstract members of GUIItemsManager
	
	public override void OnSelectedEvent (GUIItem item)
	{
		// Clicks are ignored until the manager is Settled and has a screen manager. Each item name
		// is tested in its own if, so a click is checked against every name, but only one of them
		// matches.
		if(meState==eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager!=null)
		{
			Debug.Log ("----- In Derived class event handle : "+item.name);
			
			if(SoundManager.SfxCondition)
			{
				AudioSource.PlayClipAtPoint(_screenManager.buttonClick,Vector3.zero);
			}
			//---for iPhone Adds----
			if(item.name == "MoreCoins")
			{
				print("more coins button clicked");
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
				if(GameObject.Find("subScreenManager(Clone)") == null)
				{
					_screenManager.LoadScreen("CoinScreen");
				}
				else
				{
					print("more coins");
					GameObject.Find("subScreenManager(Clone)").GetComponent<ScreenManager>().LoadScreen("CoinScreen");
				}
			}
			else if(item.name == "BackFromCoinsButton")
			{
				print("back from coins button");
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
				if(GameObject.Find("subScreenManager(Clone)") == null)
				{
					GameObject.Find("CoinsSubScreen(Clone)").GetComponent<ScreenManager>().closeScreenManager();
					_screenManager.LoadScreen("GearScreen");
				}
				else
				{
					GameObject.Find("CoinsSubScreen(Clone)").GetComponent<ScreenManager>().closeScreenManager();
					GameObject.Find("subScreenManager(Clone)").GetComponent<ScreenManager>().LoadScreen("GearScreen 1");
				}
			}
			//----------------------

			if(item.name == "Gear")
			{
				print ("pause gear") ;
				print ("back to main menu from shop") ;
				_screenManager.LoadScreen("Mainmenu");
			}
			if(item.name == "Gear2")
			{
				Debug.Log("i gear 2");
				if(_screenManager.subScreenDelegate != null)
				{
					// Gear2 does not navigate by itself; the owning screen manager's delegate, if
					// one is set, decides what happens.
					_screenManager.subScreenDelegate(item);
				}
			}
			//----------------Following code is for bullets-------------------	
			if(item.name == "BulletPack1")
			{
				setTabButtonActive(0,true);
				setTabButtonActive(1,false);
				setTabButtonActive(2,false);
				setTabButtonActive(3,false);
				CoinsNeededForBullet.text = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofBullets[0].ToString();
				selectedbulletpack = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofBullets[0];
				PurchasedBulletCount = 50;
				
			}
			if(item.name == "BulletPack2")
			{
				setTabButtonActive(0,false);
				setTabButtonActive(1,true);
				setTabButtonActive(2,false);
				setTabButtonActive(3,false);
				CoinsNeededForBullet.text = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofBullets[1].ToString();
				selectedbulletpack = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofBullets[1];
				PurchasedBulletCount = 100;
			}
			if(item.name == "BulletPack3")
			{
				setTabButtonActive(0,false);
				setTabButtonActive(1,false);
				setTabButtonActive(2,true);
				setTabButtonActive(3,false);
				CoinsNeededForBullet.text = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofBullets[2].ToString();
				selectedbulletpack = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofBullets[2];
				PurchasedBulletCount = 150;
			}
			if(item.name == "BulletPack4")
			{
				// Below level 6 the click is ignored, so the previously selected pack stays active
				// and keeps its price.
				if(GameObject.Find("LevelManager").GetComponent<LevelManager>().Levelcount >=6)
				{
					setTabButtonActive(0,false);
					setTabButtonActive(1,false);
					setTabButtonActive(2,false);
					setTabButtonActive(3,true);
					CoinsNeededForBullet.text = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofBullets[3].ToString();
					selectedbulletpack = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofBullets[3];
					PurchasedBulletCount = 350;
				}
			}
			if(item.name == "BuyBullet")
			{
				// A purchase is allowed only below the 350 cap. PurchaseItem adds the whole pack
				// and then clips the result: with 300 bullets, a 100 pack gives 400, which is cut
				// to 350, and the full price is still charged.
				if(GameObject.Find("Guns").GetComponent<GunControlling>().bulletsLeft < 350)
				{
					purchasebullet = true;
					PurchaseItem(selectedbulletpack);
					GameObject.Find("Guns").GetComponent<GunControlling>().checkbullet = true ;
					GameObject.Find("FullBullet").GetComponent<GUITexture>().enabled = false ;
				}
				else
				{
					GameObject.Find("FullBullet").GetComponent<GUITexture>().enabled = true ;
				}
			}
			//-----------following code is for health---------------
			if(item.name == "HealthPack1")
			{
				setTabButtonActive(4,true);
				setTabButtonActive(5,false);
				setTabButtonActive(6,false);
				CoinsNeededForHealth.text = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofHealth[0].ToString();
				selectedhealthpack = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofHealth[0];
				PurchasedhealthCount = 25;
				
			}
			if(item.name == "HealthPack2")
			{
				setTabButtonActive(4,false);
				setTabButtonActive(5,true);
				setTabButtonActive(6,false);
				CoinsNeededForHealth.text = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofHealth[1].ToString();
				selectedhealthpack = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofHealth[1];
				PurchasedhealthCount = 50;
			}
			if(item.name == "HealthPack3")
			{
				setTabButtonActive(4,false);
				setTabButtonActive(5,false);
				setTabButtonActive(6,true);
				CoinsNeededForHealth.text = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofHealth[2].ToString();
				selectedhealthpack = GameObject.Find("ShopManager").GetComponent<ShopManager>().CostofHealth[2];
				PurchasedhealthCount = 100;

			}
			if(item.name == "BuyHealth")
			{
				// Works the same way for health with a cap of 100: at 90 health, a 25 pack brings
				// it to 115, which is clipped to 100.
				if(GameObject.Find("HealthManager").GetComponent<HealthManaging>().CurrentHealth < 100)
				{
					purchasehealth = true;
					PurchaseItem(selectedhealthpack);
					
					GameObject.Find("FullHealth").GetComponent<GUITexture>().enabled = false ;
				}
				else
				{
					GameObject.Find("FullHealth").GetComponent<GUITexture>().enabled = true ;
				}
			}
			//----following code is for paint jobs------
			if(item.name == "Paintjob1_1")
			{

				setTabButtonActive(7,true);
				setTabButtonActive(8,false);
				setTabButtonActive(9,false);
				setTabButtonActive(10,false);
					
				BoatPaints[0].SetActiveRecursively(true);
				BoatPaints[1].SetActiveRecursively(false);
				CoinsNeededForBoat1.text=CoinsNeededForBoat2.text=string.Empty;
				if(transform.name=="GearScreen(Clone)")
				{
					buyBoat1.active=false;
					buyBoat2.active=false;
				}
				PlayerPrefs.SetInt("selectedBoat" , 0);
				Debug.Log("Boat1 selected");
			}
			if(item.name == "Paintjob1_2")
			{
				
				setTabButtonActive(7,false);
				setTabButtonActive(8,true);
				setTabButtonActive(9,false);
				setTabButtonActive(10,false);
				BoatPaints[0].SetActiveRecursively(false);
				BoatPaints[1].SetActiveRecursively(true);
				CoinsNeededForBoat2.text = string.Empty;
				// BoatPaint2 being 0 means this paint has not been bought. The handler then shows
				// its price and enables the buy button. Once it is bought, the paint becomes the
				// selected boat (1). The preview switches in both cases.
				if(PlayerPrefs.GetInt("BoatPaint2") == 0)
				{
					CoinsNeededForBoat1.text = GameObject.Find("ShopManager").GetComponent<ShopManager>().Boat1Textures[1].ToString();
					selectedboatpack1 = GameObject.Find("ShopManager").GetComponent<ShopManager>().Boat1Textures[1];
					if(transform.name=="GearScreen(Clone)")
					{
						buyBoat1.active=true;
						buyBoat2.active=false;
					}
				}
				else
				{
					PlayerPrefs.SetInt("selectedBoat" , 1);
					Debug.Log("Boat2 selected");
					CoinsNeededForBoat1.text = string.Empty;
					if(transform.name=="GearScreen(Clone)")
					{
						buyBoat1.active=false;
						buyBoat2.active=false;
					}
				}
			}
			if(item.name == "PaintJob1")
			{
				// Charges the price stored by the Paintjob1_2 handler. If that handler never ran,
				// selectedboatpack1 is still 0, and the purchase goes through for free.
				purchaseboat1 = true ;
				PurchaseItem(selectedboatpack1);
			}
			if(item.name == "Paintjob2_1")
			{
				setTabButtonActive(7,false);
				setTabButtonActive(8,false);
				setTabButtonActive(9,true);
				setTabButtonActive(10,false);
				BoatPaints[2].SetActiveRecursively(true);
				BoatPaints[3].SetActiveRecursively(false);
				CoinsNeededForBoat1.text = string.Empty;
				// Works like Paintjob1_2, using ownership key BoatPaint3, price Boat2Textures[0]
				// and selectedBoat 2.
				if(PlayerPrefs.GetInt("BoatPaint3") == 0 )
				{
					CoinsNeededForBoat2.text = GameObject.Find("ShopManager").GetComponent<ShopManager>().Boat2Textures[0].ToString();
					selectedboatpack2 = GameObject.Find("ShopManager").GetComponent<ShopManager>().Boat2Textures[0];
					if(transform.name=="GearScreen(Clone)")
					{
						buyBoat1.active=false;
						buyBoat2.active=true;
					}
				}
				else
				{
					PlayerPrefs.SetInt("selectedBoat" , 2);
					Debug.Log("Boat3 selected");
					CoinsNeededForBoat2.text = string.Empty;
					if(transform.name=="GearScreen(Clone)")
					{
						buyBoat1.active=false;
						buyBoat2.active=false;
					}
				}	
			}
			if(item.name == "Paintjob2_2")
			{
				setTabButtonActive(7,false);
				setTabButtonActive(8,false);
				setTabButtonActive(9,false);
				setTabButtonActive(10,true);
				BoatPaints[2].SetActiveRecursively(false);
				BoatPaints[3].SetActiveRecursively(true);
				CoinsNeededForBoat1.text = string.Empty;
				// Works like Paintjob2_1, using ownership key BoatPaint4, price Boat2Textures[1]
				// and selectedBoat 3.
				if(PlayerPrefs.GetInt("BoatPaint4") == 0)
				{
					CoinsNeededForBoat2.text = GameObject.Find("ShopManager").GetComponent<ShopManager>().Boat2Textures[1].ToString();
					selectedboatpack2 = GameObject.Find("ShopManager").GetComponent<ShopManager>().Boat2Textures[1];
					if(transform.name=="GearScreen(Clone)")
					{
						buyBoat1.active=false;
						buyBoat2.active=true;
					}
				}
				else
				{
					PlayerPrefs.SetInt("selectedBoat" , 3);
					Debug.Log("Boat4 selected");
					CoinsNeededForBoat2.text = string.Empty;
					if(transform.name=="GearScreen(Clone)")
					{
						buyBoat1.active=false;
						buyBoat2.active=false;
					}
				}
			}
			if(item.name == "PaintJob2")
			{
				purchaseboat2 = true;
				PurchaseItem(selectedboatpack2);
			}
		}
	}
	
	#endregion
	
	/// <summary>
	/// Succeeds when the price is no more than the stored total; an equal amount is enough. For
	/// example, 500 coins minus a price of 120 leaves 380, which is written back and shown. A price
	/// above the total changes nothing and clears every purchase flag.
	/// </summary>
	public void PurchaseItem(int requiredcoin)
	{
		if(requiredcoin <= PlayerPrefs.GetInt("BoatTotalCoins"))
		{
			PlayerPrefs.SetInt("BoatTotalCoins",(PlayerPrefs.GetInt("BoatTotalCoins") - requiredcoin));
			CoinsAvailable.text = PlayerPrefs.GetInt("BoatTotalCoins").ToString() ;
			CoinsAvailable2.text = CoinsAvailable.text;
			CoinsAvailableShadow.text = CoinsAvailable.text;
			if(purchasebullet)
			{
				// Bullets are clamped at 350 and saved under BoatRemainingBullets. Health below is
				// clamped at 100 but not saved to PlayerPrefs here.
				GameObject.Find("Guns").GetComponent<GunControlling>().bulletsLeft = GameObject.Find("Guns").GetComponent<GunControlling>().bulletsLeft + PurchasedBulletCount ;
				if(GameObject.Find("Guns").GetComponent<GunControlling>().bulletsLeft > 350)
				{
					GameObject.Find("Guns").GetComponent<GunControlling>().bulletsLeft = 350 ;
				}
				PlayerPrefs.SetInt("BoatRemainingBullets",GameObject.Find("Guns").GetComponent<GunControlling>().bulletsLeft ) ;
				AvialableBullet.text = GameObject.Find("Guns").GetComponent<GunControlling>().bulletsLeft.ToString();
				purchasebullet = false ;
			}
			if(purchasehealth)
			{
				GameObject.Find("HealthManager").GetComponent<HealthManaging>().CurrentHealth = GameObject.Find("HealthManager").GetComponent<HealthManaging>().CurrentHealth + PurchasedhealthCount ;
				if(GameObject.Find("HealthManager").GetComponent<HealthManaging>().CurrentHealth > 100)
				{
					GameObject.Find("HealthManager").GetComponent<HealthManaging>().CurrentHealth = 100 ;
				}
				AvialableHealth.text = GameObject.Find("HealthManager").GetComponent<HealthManaging>().CurrentHealth.ToString();
				purchasehealth = false ;
			}
			// Buying the first boat's paid paint marks BoatPaint2 as owned and selects boat 1.
			// Later clicks on Paintjob1_2 then take the owned branch.
			if(purchaseboat1)
			{
				purchaseboat1 = false ;
				PlayerPrefs.SetInt("selectedBoat" , 1);
				Debug.Log("Boat2 selected");
				PlayerPrefs.SetInt("BoatPaint2",1);
				buyBoat1.active=false;
				buyBoat2.active=false;
				CoinsNeededForBoat1.text = string.Empty;
			}	
			if(purchaseboat2)
			{
				purchaseboat2 = false ;
				// The paint that was bought is worked out from the price label text. A label that
				// equals Boat2Textures[0] as a string counts as BoatPaint3 and boat 2; any other
				// text counts as BoatPaint4 and boat 3.
				if(CoinsNeededForBoat2.text == GameObject.Find("ShopManager").GetComponent<ShopManager>().Boat2Textures[0].ToString())
				{
					PlayerPrefs.SetInt("selectedBoat" , 2);
					Debug.Log("Boat3 selected");
					PlayerPrefs.SetInt("BoatPaint3",1);
				}
				else
				{
					PlayerPrefs.SetInt("selectedBoat" , 3);
					Debug.Log("Boat4 selected");
					PlayerPrefs.SetInt("BoatPaint4",1);
				}
				buyBoat1.active=false;
				buyBoat2.active=false;
				CoinsNeededForBoat2.text = string.Empty;
			}
			// Called only after a successful purchase, once the coins and items above have been
			// updated.
			GameObject.Find("ShopManager").GetComponent<ShopManager>().DataFromDevice(false) ;
		}
		else
		{
			Debug.Log("Out of Coins") ;
			purchasebullet = purchasehealth = purchaseboat1 = purchaseboat2 = false ;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape acts as the back action, and only while the manager is Settled. The screen
		// clone's name picks the target: the main menu, the owning manager's delegate (given
		// _BackButton as though it had been clicked), or the same return path as
		// BackFromCoinsButton.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(meState==eGUI_ITEMS_MANAGER_STATE.Settled)
			{
				if(transform.name == "GearScreen(Clone)")
				{
					print("gear clone");
					_screenManager.LoadScreen("Mainmenu");
				}
				else if(transform.name == "GearScreen 1(Clone)")
				{
					print("Gear 1");
					if(_screenManager.subScreenDelegate != null)
					{
						_screenManager.subScreenDelegate(_BackButton);
					}
				}
				//-----for iPhone Adds-------
				else if(transform.name == "CoinScreen(Clone)")
				{
					print("more coins Back");
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
					if(GameObject.Find("subScreenManager(Clone)") == null)
					{
						Debug.Log("in if");
						GameObject.Find("CoinsSubScreen(Clone)").GetComponent<ScreenManager>().closeScreenManager();
						_screenManager.LoadScreen("GearScreen");
						print("GearScreen loaded");
					}
					else
					{
						GameObject.Find("CoinsSubScreen(Clone)").GetComponent<ScreenManager>().closeScreenManager();
						GameObject.Find("subScreenManager(Clone)").GetComponent<ScreenManager>().LoadScreen("GearScreen 1");
						print("GearScreen_1 loaded");
					}
				}
				//-------------------------
			}
		}
	}
}
