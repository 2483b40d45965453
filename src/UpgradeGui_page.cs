/*
 * Runs a car upgrade and selection screen. Start sizes each GUITexture from the screen dimensions,
 * tweens them in, sets Buy or Continue from the ownership flag at CarCount, and lays nine price
 * tiles in a 3x3 grid. After a 1.5 second delay, displaycost fills the tile prices and turns on
 * the OnGUI labels for the car's stats, coins and cost. Update handles left clicks: switching the
 * paint, rim and vinyl boards, buying, stepping to the next or previous car, and closing popups.
 * The static popupshowing flag blocks most clicks while a popup is open.
 */
using UnityEngine;
using System.Collections;

public class UpgradeGui_page : carPaint
{
	public GUITexture UpgardeTitle;
	public GUITexture UpgardeFooter;
	public GUITexture ContinueGui;
	public GUITexture BackGui;
	
	public GUITexture UpgradePaint;
	public GUITexture UpgradeRims;
	public GUITexture UpgradeVinyls;
	
	public GUITexture UpgradeNext;
	public GUITexture UpgradePrev;
	public GUITexture UpgradeBUy;
	
	public GUITexture UpgradePaintBoard;
	public GUITexture UpgradeRimBoard;
	public GUITexture UpgradeVinylBoard;
	
	public GameObject buyPopupGroup;
	public GameObject unlockpopUp;
	
	GUITexture board,close,buyButton;
	GUITexture Unlockboard,Unlockclose;
	
	public GUIStyle guiStyle; 
	public GUIStyle guiStyle2;
	public GUIStyle guiStyle3;
	
	public GUITexture[] Tiles;
	public GUITexture AvailMoney;
	public GUITexture CostMoney;
	public GUIText[] tilecost_gui ;
	public GUITexture Store1s;
	
	/// <summary>
	/// Static, so it is shared by every instance. Set true when either popup opens and cleared by
	/// that popup's close button; most click branches in Update test it first.
	/// </summary>
	public static bool popupshowing;
	
	int count=0;
	
	/// <summary>
	/// Static index used for prices and ownership flags, so it keeps its value when this scene is
	/// loaded again; Start reads it without resetting it.
	/// </summary>
	public static int CarCount=0;
	
	/// <summary>
	/// Four parallel arrays of 16 entries each, indexed by carNumm in OnGUI, so carNumm must stay
	/// within 0..15.
	/// </summary>
	string[] VehicleName=new string[]{"ThunderBolt","Max 09","Flaiyer GT3", "Glitch sport VT","yakma super MV","Tooster CT", "prime Rage v6", "Vrangler Flame","Stormer sport ZV","SubUrban Triathlon ZX", "Dangler Flame c3","Crima Blaze","Peujeot","Jorex jolt j60","Bhondazuki Ht ","Genegalli Gt A2"};
	string[] VehicleSpeeds=new string[]{"100","120","120","150","160","180","180","190", "200","200", "200", "200", "210","210","230","250"};	
	string[] VehiclePower=new string[]{"100","115","135","150","180","150","250","275", "300","325", "350", "400", "460","510","330","450"};	
	string[] VehicleWeight=new string[]{"2105","2165","3135","3150","4695","4860","5250","5275", "6405","6375", "7550", "7300", "7460","8510","10400","10450"};		
	
	public string AvailMoneystr="15000";
	
	string costMoneystr="15000";
	
	private bool showOngui;
	
	/// <summary>
	/// Click debounce flags: cleared when Next or Prev is used and set again 1.3 seconds later by
	/// enableNextbtn or enablePrevbtn.
	/// </summary>
	bool enableNext=true;
	bool enablePrev=true;
	
	public static UpgradeGui_page mee = null;
	

	// Use this for initialization
	void Start ()
	{
		// Hides the first nine tiles and their cost labels until relatedToTiles decides which to
		// show; both arrays need at least nine elements.
		for(int i=0;i<=8;i++)
		{
			Tiles[i].enabled=false;
			tilecost_gui[i].enabled=false;	
		}
		
		
		mee = this;
		
		// Insets scale with the screen: at 1280x720 the title sits at y = 720/1.165 ≈ 618 and is
		// 720/7 = 102 pixels tall, using integer division.
		UpgardeTitle.pixelInset=new Rect(0,Screen.height/1.165f,Screen.width*1.2f,Screen.height/7);
		
		UpgardeFooter.pixelInset=new Rect(0,0,Screen.width*1.2f,Screen.height/5);
		
		
		ContinueGui.pixelInset=new Rect(0,0,Screen.width/8,Screen.height/15);
		
		BackGui.pixelInset=new Rect(0,0,Screen.width/13,Screen.height/15);
		
		//paint ,rims, vinyls
		
		UpgradePaint.pixelInset=new Rect(0,0,Screen.width/7,Screen.height/8);
		UpgradeRims.pixelInset=new Rect(0,0,Screen.width/7,Screen.height/8);
		UpgradeVinyls.pixelInset=new Rect(0,0,Screen.width/7,Screen.height/8);
		
		Store1s=GUIUtils.FindAndFit("Store1s");
		
		 UpgradeNext.pixelInset=new Rect(0,0,Screen.width/9,Screen.height/15);
		 UpgradePrev.pixelInset=new Rect(0,0,Screen.width/9,Screen.height/15);
		 UpgradeBUy.pixelInset=new Rect(0,0,Screen.width/9,Screen.height/15);
		
		
				//PaintBoard ,rimBoard, vinylBoard
		
		 UpgradePaintBoard.pixelInset=new Rect(0,0,Screen.width/3.5f,Screen.height/1.6f);
		 UpgradeRimBoard.pixelInset=new Rect(0,0,Screen.width/3.5f,Screen.height/1.6f);
		 UpgradeVinylBoard.pixelInset=new Rect(0,0,Screen.width/3.5f,Screen.height/1.6f);
		
		
	// avail and cost money
	
		AvailMoney.pixelInset=new Rect(0,0,Screen.width/5,Screen.height/5.8f);
		CostMoney.pixelInset=new Rect(0,0,Screen.width/5,Screen.height/5.8f);
		
		board=  GUIUtils.FindAndFit("backgroundPop");
		close=  GUIUtils.FindAndFit("cloadPopup");
		buyButton=  GUIUtils.FindAndFit("buyButton");
		
		Unlockboard=  GUIUtils.FindAndFit("unlockbackgroundPop");
		Unlockclose=  GUIUtils.FindAndFit("unlockedcloadPopup");
		
		
		buyPopupGroup.SetActive(false);
		unlockpopUp.SetActive(false);
		
		popupshowing=false;
		
		upgradetweening();
		
		// Coin and price strings get a "$" suffix; OnGUI draws these cached strings, so they must
		// be refreshed whenever coins or CarCount change.
		AvailMoneystr=MenuPage.TotalCoins+"$";
		
		costMoneystr=VehiclePrices[CarCount]+"$";
		
		// An owned car shows Continue, and an unowned car shows Buy and its cost. Next, Prev and a
		// purchase repeat the same toggle.
		if(IsVehiclesBuyed[CarCount]==1)
		{
			ContinueGui.enabled=true;
			UpgradeBUy.enabled=false;
			CostMoney.enabled=false;
		}
		else
		{
			ContinueGui.enabled=false;
			UpgradeBUy.enabled=true;
			CostMoney.enabled=true;
		}
		
		// for tiles
		
		for(int i=0;i<=2;i++)
		{
			// Fills Tiles[0..8] row by row with count as a running index. At width 1300 and height
			// 680, tile 4 (i=1, j=1) lands at (100, -100) with side 1300/17 = 76.
			for(int j=0;j<=2;j++)
			{
				Tiles[count].pixelInset=new Rect(j*((float)Screen.width/13),-i*(Screen.height/6.8f),Screen.width/17,Screen.width/17);
				count++;
				// Each tile fades in 1.7 seconds after Start, just after displaycost fires at 1.5
				// seconds.
				iTween.FadeTo(Tiles[count-1].gameObject,iTween.Hash("alpha",1,"time",1,"delay",1.7f));
			}
		}
		
		// The paint board is chosen at start. relatedToTiles reads these enabled flags to pick
		// which price list to show.
		UpgradePaintBoard.enabled=true;
		UpgradeRimBoard.enabled=false;
		UpgradeVinylBoard.enabled=false;
		
		guiStyle.fontSize=Screen.width/35;
		guiStyle2.fontSize=Screen.width/50;
		guiStyle3.fontSize=Screen.width/28;
		
		StartCoroutine("displaycost");
		
		// Next is hidden at the last entry of carPaint.mee.AllCars and Prev at the first, judged
		// by carNumm rather than CarCount.
		if(carNumm>=carPaint.mee.AllCars.Length-1)
		{
			UpgradeNext.gameObject.active=false;	
		}
		if(carNumm<=0)
		{
			UpgradePrev.gameObject.active=false;	
		}
		
		print(PlayerPrefs.GetString(gameEnum.car0)+" : enums : "+PlayerPrefs.GetString(gameEnum.car1));
	}
	
	IEnumerator displaycost()
	{
		// Waits 1.5 seconds so the entry tweens can play, then fills the tiles and lets OnGUI
		// start drawing.
		yield return new WaitForSeconds(1.5f);
		relatedToTiles();
		showOngui=true;	
	}
	
	void upgradetweening()
	{
		// Entry animation. Title and footer slide to y 0, the three category buttons arrive
		// staggered with delays of 0.8, 0.5 and 0.3 seconds, and Back and Continue only fade in
		// after 8 seconds.
		iTween.MoveTo(UpgardeFooter.gameObject,iTween.Hash("y",0f,"time",0.5,"delay",0));
		iTween.MoveTo(UpgardeTitle.gameObject,iTween.Hash("y",0f,"time",0.5,"delay",0));
		iTween.MoveTo(UpgradePaint.gameObject,iTween.Hash("x",0.419962f,"time",1,"delay",0.8));
		iTween.MoveTo(UpgradeRims.gameObject,iTween.Hash("x",0.590036f,"time",1,"delay",0.5));
		iTween.MoveTo(UpgradeVinyls.gameObject,iTween.Hash("x",0.740101f,"time",1,"delay",0.3));
		iTween.MoveTo(UpgradePaintBoard.gameObject,iTween.Hash("x",0f,"time",0.5,"delay",1.2));
		iTween.FadeTo(UpgradeNext.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1f));
		iTween.FadeTo(AvailMoney.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1f));
		iTween.FadeTo(BackGui.gameObject,iTween.Hash("alpha",1,"time",1,"delay",8f));
		iTween.FadeTo(ContinueGui.gameObject,iTween.Hash("alpha",1,"time",1,"delay",8f));
		iTween.FadeTo(Store1s.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1.4f));
	}
	
	void upgradenottweening()
	{
		// Puts the same elements back at their off-screen positions and zero alpha, mostly at once
		// because time is 0.
		iTween.MoveTo(UpgardeFooter.gameObject,iTween.Hash("y",-1.99f,"time",0.5,"delay",0));
		iTween.MoveTo(UpgardeTitle.gameObject,iTween.Hash("y",0.97f,"time",0,"delay",0));
		iTween.MoveTo(UpgradePaint.gameObject,iTween.Hash("x",1.59f,"time",0,"delay",0));
		iTween.MoveTo(UpgradeRims.gameObject,iTween.Hash("x",1.57f,"time",0,"delay",0));
		iTween.MoveTo(UpgradeVinyls.gameObject,iTween.Hash("x",1.68f,"time",0,"delay",3));
		iTween.MoveTo(UpgradePaintBoard.gameObject,iTween.Hash("x",1.68f,"time",0,"delay",0));
		iTween.FadeTo(UpgradeNext.gameObject,iTween.Hash("alpha",0,"time",0,"delay",0f));
		iTween.FadeTo(AvailMoney.gameObject,iTween.Hash("alpha",0,"time",0,"delay",0f));
		iTween.FadeTo(BackGui.gameObject,iTween.Hash("alpha",0,"time",0,"delay",0f));
		iTween.FadeTo(ContinueGui.gameObject,iTween.Hash("alpha",0,"time",0,"delay",0f));
		iTween.FadeTo(Store1s.gameObject,iTween.Hash("alpha",0,"time",0,"delay",0f));
		
	}
	
	void relatedToTiles()
	{
		
		// Font size is a fiftieth of the screen width: 1280 gives 25.
		int tilecostSize=Screen.width/50;
		for(int i=0;i<=8;i++)
		{
			
			tilecost_gui[i].pixelOffset=new Vector2(Screen.width/22,Screen.height/1.54f);
			tilecost_gui[i].fontSize=tilecostSize;
			
			// Each enabled board writes its own price list and hides tiles whose bought flag is 1.
			// The checks run paint, then vinyl, then rim, so if several boards were enabled the
			// rim board would win. The click handlers enable only one at a time.
			if(UpgradePaintBoard.enabled)
			{
				tilecost_gui[i].text=ColorPrices[i]+"$";
				
				 if(IsColorBuyed[i]==1)
				{
					tilecost_gui[i].enabled=false;
					Tiles[i].enabled=false;
				}
				else
				{
					tilecost_gui[i].enabled=true;
					Tiles[i].enabled=true;
				}
			}
			
			if(UpgradeVinylBoard.enabled)
			{
				tilecost_gui[i].text=VinylsPrices[i]+"$";
				 if(IsVinylsBuyed[i]==1)
				{
					tilecost_gui[i].enabled=false;
					Tiles[i].enabled=false;
				}
				else
				{
					tilecost_gui[i].enabled=true;
					Tiles[i].enabled=true;
				}
			}
			
			if(UpgradeRimBoard.enabled)
			{
				tilecost_gui[i].text=RimPrices[i]+"$";
				 if(IsRimsBuyed[i]==1)
				{
					tilecost_gui[i].enabled=false;
					Tiles[i].enabled=false;
				}
				else
				{
					tilecost_gui[i].enabled=true;
					Tiles[i].enabled=true;
				}
			}
		}
		
	}
	void OnGUI()
	{
		// Draws nothing until displaycost has run once.
		if(!showOngui)
			return;
		
		// Stat labels are indexed by carNumm, while the cost label below uses CarCount.
		GUI.Label(new Rect(Screen.width/13,Screen.height/1.22f,Screen.width/38,Screen.width/38),VehicleName[carNumm],guiStyle);
		GUI.Label(new Rect((float)Screen.width/6,Screen.height/1.1f,Screen.width/38,Screen.width/38),"Speed :"+VehicleSpeeds[carNumm]+"km/hr",guiStyle2);
		GUI.Label(new Rect((float)Screen.width/3,Screen.height/1.1f,Screen.width/38,Screen.width/38),"Power :"+VehiclePower[carNumm]+" bhp",guiStyle2);
		GUI.Label(new Rect((float)Screen.width/2,Screen.height/1.1f,Screen.width/38,Screen.width/38),"Weight :"+VehicleWeight[carNumm]+" lbs",guiStyle2);
		
		GUI.Label(new Rect(Screen.width/1.28f,Screen.height/5.2f,Screen.width/20,Screen.width/20),AvailMoneystr,guiStyle3);
		
		// The price label shows only while the car at CarCount is unowned.
		if(IsVehiclesBuyed[CarCount]==0)
		GUI.Label(new Rect(Screen.width/2.5f,Screen.height/1.4f,Screen.width/20,Screen.width/20),costMoneystr,guiStyle);
	}
	
	
	void Update()
	{
		// Each hit test runs independently on the same click, so overlapping rectangles can
		// trigger several branches at once.
		if(Input.GetMouseButtonDown(0))
		{
		for(int i=0;i<=8;i++)
		{
			if(Tiles[i].GetScreenRect().Contains(Input.mousePosition) && !popupshowing)
			{
				// Passes the tile's GameObject name and its index 0..8 to ChangeColors.
				ChangeColors(Tiles[i].name,i);
			}
				
		}
		
		
		if(UpgradePaint.GetScreenRect().Contains(Input.mousePosition)&& !popupshowing)
		 {
			// Each category button enables one board, sets the MenuPage camera speeds and
			// reference, then refreshes the tiles for that board.
			UpgradePaintBoard.enabled=true;
			UpgradeRimBoard.enabled=false;
			UpgradeVinylBoard.enabled=false;
			
			MenuPage.mee.SpeedPos=4; 
			MenuPage.mee.SpeedRot=1.3f; 
			MenuPage.mee.CamRef=MenuPage.mee.CamRef3;
				relatedToTiles();
		 }
			
		if(UpgradeRims.GetScreenRect().Contains(Input.mousePosition)&& !popupshowing)
		 {
			UpgradePaintBoard.enabled=false;
			UpgradeRimBoard.enabled=true;
			UpgradeVinylBoard.enabled=false;
			 
			MenuPage.mee.SpeedPos=2; 
			MenuPage.mee.SpeedRot=0.8f; 
			MenuPage.mee.CamRef=MenuPage.mee.CamRef4;
				relatedToTiles();
		 }
		 
		if(Store1s.GetScreenRect().Contains(Input.mousePosition) && !popupshowing)
		 {
			 // The Store button loads "store" directly, while the popup's buy button goes through
			 // the "loading" scene.
			 Application.LoadLevel("store");
		 }
		 
		 
		if(UpgradeVinyls.GetScreenRect().Contains(Input.mousePosition)&& !popupshowing)
		 {
			UpgradePaintBoard.enabled=false;
			UpgradeRimBoard.enabled=false;
			UpgradeVinylBoard.enabled=true;
			 MenuPage.mee.SpeedPos=2;  
			 MenuPage.mee.SpeedRot=0.8f; 
			MenuPage.mee.CamRef=MenuPage.mee.CamRef5;
				relatedToTiles();
		 }
		 		 
		 // buy Button
		 
			if(UpgradeBUy.GetScreenRect().Contains(Input.mousePosition) && UpgradeBUy.enabled && !popupshowing)
			{
				// Buys only if coins cover the price and the car is unowned. With 20000 coins and
				// a price of 15000, 5000 is saved and shown. Otherwise the buy popup opens.
				if(MenuPage.TotalCoins>=VehiclePrices[CarCount]&& IsVehiclesBuyed[CarCount]==0)
				{
					
						// car bught
						
					MenuPage.TotalCoins=MenuPage.TotalCoins-VehiclePrices[CarCount];
					
					// The new total is saved to PlayerPrefs and read back, so the static total
					// matches what was stored.
					PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));
					PlayerPrefs.Save();
					
					MenuPage.TotalCoins=PlayerPrefs.GetInt(gameEnum.TotalCoins);
					
					ContinueGui.enabled=true;
					UpgradeBUy.enabled=false;
					CostMoney.enabled=false;
					// The flag is updated in memory here; the chain below stores ownership under
					// the per-car key.
					IsVehiclesBuyed[CarCount]=1;
					AvailMoneystr=MenuPage.TotalCoins+"$";
					
					
					// Marks the car as owned in PlayerPrefs, one key for each of the 16 cars.
					if(CarCount==0)
					{
						PlayerPrefs.SetString(gameEnum.car0,"true");
						print("buyed 1 car");
					}
					
					if(CarCount==1)
					{
						PlayerPrefs.SetString(gameEnum.car1,"true");
						print("buyed 2 car");	
					}
					
					if(CarCount==2)
					{
						PlayerPrefs.SetString(gameEnum.car2,"true");
						print("buyed 3 car");	
					}
					
					if(CarCount==3)
					{
						PlayerPrefs.SetString(gameEnum.car3,"true");
						print("buyed 4 car");	
					}
					
					if(CarCount==4)
					{
						PlayerPrefs.SetString(gameEnum.car4,"true");
					}
					if(CarCount==5)
					{
						PlayerPrefs.SetString(gameEnum.car5,"true");
					}
					if(CarCount==6)
					{
						PlayerPrefs.SetString(gameEnum.car6,"true");
					}
					if(CarCount==7)
					{
						PlayerPrefs.SetString(gameEnum.car7,"true");
					}
					if(CarCount==8)
					{
						PlayerPrefs.SetString(gameEnum.car8,"true");
					}
					if(CarCount==9)
					{
						PlayerPrefs.SetString(gameEnum.car9,"true");
					}
					if(CarCount==10)
					{
						PlayerPrefs.SetString(gameEnum.car10,"true");
					}
					if(CarCount==11)
					{
						PlayerPrefs.SetString(gameEnum.car11,"true");
					}
					if(CarCount==12)
					{
						PlayerPrefs.SetString(gameEnum.car12,"true");
					}
					if(CarCount==13)
					{
						PlayerPrefs.SetString(gameEnum.car13,"true");
					}
					if(CarCount==14)
					{
						PlayerPrefs.SetString(gameEnum.car14,"true");
					}
					if(CarCount==15)
					{
						PlayerPrefs.SetString(gameEnum.car15,"true");
					}
					// Opens the unlock popup and blocks other clicks until Unlockclose is pressed.
					unlockpopUp.SetActive(true);
					popupshowing=true;
				}
				else
				{
					// Reached when coins are short or the car is already owned.
					buyPopupGroup.SetActive(true);
					popupshowing=true;
				}
			}
		 
			
				// for car next
			
			if(UpgradeNext.GetScreenRect().Contains(Input.mousePosition) && enableNext && !popupshowing)
			{
				print(carNumm+" : tortavel :"+CarCount);
				// Moves forward only while CarCount is below the last AllCars index, then
				// refreshes price and Buy or Continue for the new car.
				if(CarCount<carPaint.mee.AllCars.Length-1)
				{
					CarCount++;
				
					costMoneystr=VehiclePrices[CarCount]+"$";
					if(IsVehiclesBuyed[CarCount]==1)
					{
						ContinueGui.enabled=true;
						UpgradeBUy.enabled=false;
						CostMoney.enabled=false;
					}
					else
					{
						ContinueGui.enabled=false;
						UpgradeBUy.enabled=true;
						CostMoney.enabled=true;
					}
					
					// Blocks Next for 1.3 seconds so repeated clicks cannot skip cars during the
					// transition.
					enableNext=false;
					StartCoroutine("enableNextbtn");
					
					selectNextVehicle(CarCount);
					UpgradePrev.gameObject.active=true;
					
					// selectNextVehicle runs first, so the end check here uses the carNumm value
					// it leaves behind.
					if(carNumm>=carPaint.mee.AllCars.Length-1)
					{
						UpgradeNext.gameObject.active=false;	
					}
				}
			}
			
			// for car prev
			
			if(UpgradePrev.GetScreenRect().Contains(Input.mousePosition)&& enablePrev&& !popupshowing)
			{
				print(carNumm+" : tortavel :"+CarCount);
				// Mirror of Next: stops at index 0, starts the 1.3 second debounce, and hides Prev
				// once carNumm reaches 0.
				if(CarCount>0)
				{
					CarCount--;
					enablePrev=false;
					costMoneystr=VehiclePrices[CarCount]+"$";
					if(IsVehiclesBuyed[CarCount]==1)
					{
						ContinueGui.enabled=true;
						UpgradeBUy.enabled=false;
						CostMoney.enabled=false;
					}
					else
					{
						ContinueGui.enabled=false;
						UpgradeBUy.enabled=true;
						CostMoney.enabled=true;
					}
					StartCoroutine("enablePrevbtn");
					selectPrevVehicle(CarCount);
					UpgradeNext.gameObject.active=true;
					
					if(carNumm<=0)
					{
						UpgradePrev.gameObject.active=false;	
					}
				}
			}
			
			
					//for unlockpopup
		
					if(Unlockclose.guiTexture.GetScreenRect().Contains(Input.mousePosition))
					{
						// The two close buttons do not test popupshowing, so they respond even
						// when no popup is open, and each clears the flag.
						unlockpopUp.SetActive(false);
						
						print("jalteria leave roon2");
						popupshowing=false;
					}	
		
					// for popup
		
					if(close.guiTexture.GetScreenRect().Contains(Input.mousePosition))
					{
						buyPopupGroup.SetActive(false);
						popupshowing=false;
						print("jalteria leave roon2");
					}
		
					// for popup buy button
		
					if(buyButton.guiTexture.GetScreenRect().Contains(Input.mousePosition) && popupshowing)
					{
						// Sends the loading scene on to the store, but only while a popup is
						// showing.
						Loading.levelName="store";
						Application.LoadLevel("loading");
						print("jalteria leave roon2");
					}
		 }
	}
	
		// for enable next in gap
	
	IEnumerator enableNextbtn()
	{
		// Re-arms Next 1.3 seconds after it was used.
		yield return new WaitForSeconds(1.3f);
				enableNext=true;
	}
	
	// for enable prev in gap
	
	IEnumerator enablePrevbtn()
	{
		// Re-arms Prev 1.3 seconds after it was used.
		yield return new WaitForSeconds(1.3f);
				enablePrev=true;
	}
	

}
