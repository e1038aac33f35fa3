/*
 * Runs a Unity clicker game in which clicks and a per-second income build a currency balance, with
 * two shops that raise that income. Start loads the saved state from PlayerPrefs, and AddToMoney
 * is then invoked once a second to add the income. Update refreshes the text fields and writes the
 * whole state back to PlayerPrefs every frame. OnMouseDown and OnGUI change the state. OnGUI uses
 * a set of private flags to choose which menu panels to draw, and each purchase checks the saved
 * balance before it subtracts the price.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

[Serializable]
public class ClickerGame : MonoBehaviour
{
	public Transform clicks = null;
	public Text score;
	public Text YPS;
	public bool clicked;
	/// <summary>
	/// Current currency balance: it rises by one for each click on the object and by amount each
	/// second, and purchases spend from it.
	/// </summary>
	public int click;
	public int totalclicks;
	public Vector2 pos;
	public string mainMenuSceneName;
	/// <summary>
	/// Income added to click each second by AddToMoney; each purchase raises it by that tier's
	/// fixed step.
	/// </summary>
	public int amount;
	public int highscore1;
	/// <summary>
	/// Costs of the twelve shop tiers. The normal shop sells tiers 1 to 6 and the expensive shop
	/// sells tiers 7 to 12. Start and a reset set each one back to its initializer value.
	/// </summary>
	public int price = 200;
	public int price2 = 1000;
	public int price3 = 4000;
	public int price4 = 20000;
	public int price5 = 60000;
	public int price6 = 300000;
	public int price7 = 800000;
	public int price8 = 4000000;
	public int price9 = 10000000;
	public int price10 = 50000000;
	public int price11 = 120000000;
	public int price12 = 600000000;
	public GUIStyle myStyle;
	public GUIStyle style;
	public GUIStyle style1;
	public GUIStyle highs;
	public GUIStyle items;
	public float timer = 1f;
	/// <summary>
	/// Scale factor for the IMGUI menu buttons, recomputed each frame in Update.
	/// </summary>
	public float difference = 1f;
	/// <summary>
	/// Panel visibility flags toggled by OnGUI; shop panels and dialogs are drawn only while menu
	/// is true.
	/// </summary>
	private bool menu;
	private bool shop;
	private bool reset;
	private bool buy;
	private bool buy2;
	private bool highscore;
	private bool lboard;
	
	public void Start ()
	{	
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run every value here,
		// including every price, loads as 0.
		totalclicks = PlayerPrefs.GetInt("TotalClicks");
		click = PlayerPrefs.GetInt("Yeets");
		amount = PlayerPrefs.GetInt("Amount");
		price = PlayerPrefs.GetInt("Price");
		price2 = PlayerPrefs.GetInt("Price2");
		price3 = PlayerPrefs.GetInt("Price3");
		price4 = PlayerPrefs.GetInt("Price4");
		price5 = PlayerPrefs.GetInt("Price5");
		price6 = PlayerPrefs.GetInt("Price6");
		price7 = PlayerPrefs.GetInt("Price7");
		price8 = PlayerPrefs.GetInt("Price8");
		price9 = PlayerPrefs.GetInt("Price9");
		price10 = PlayerPrefs.GetInt("Price10");
		price11 = PlayerPrefs.GetInt("Price11");
		price12 = PlayerPrefs.GetInt("Price12");
		highscore1 = PlayerPrefs.GetInt("Highscore");
		// AddToMoney first runs one second after Start and then runs once every second.
		InvokeRepeating("AddToMoney",1,1);
		
		// A missing or too-low saved price, such as the 0 from a first run, is raised to the
		// tier's base cost. Otherwise the value keeps what was loaded above.
		if (price <= 199)
		{
			price = 200;
		}
		else
			price = PlayerPrefs.GetInt("Price");
		
		if (price2 <= 999)
		{
			price2 = 1000;
		}
		else
			price2 = PlayerPrefs.GetInt("Price2");
		
		if (price3 <= 3999)
		{
			price3 = 4000;
		}
		else
			price3 = PlayerPrefs.GetInt("Price3");
		
		if (price4 <= 19999)
		{
			price4= 20000;
		}
		else
			price4 = PlayerPrefs.GetInt("Price4");

		if (price5 <= 59999)
		{
			price5= 60000;
		}
		else
			price5 = PlayerPrefs.GetInt("Price5");

		if (price6 <= 299999)
		{
			price6 = 300000;
		}
		else
			price6 = PlayerPrefs.GetInt("Price6");

		if (price7 <= 799999)
		{
			price7 = 800000;
		}
		else
			price7 = PlayerPrefs.GetInt("Price7");

		if (price8 <= 3999999)
		{
			price8 = 4000000;
		}
		else
			price8 = PlayerPrefs.GetInt("Price8");

		if (price9 <= 9999999)
		{
			price9 = 10000000;
		}
		else
			price9 = PlayerPrefs.GetInt("Price9");

		if (price10 <= 49999999)
		{
			price10 = 50000000;
		}
		else
			price10 = PlayerPrefs.GetInt("Price10");

		if (price11 <= 119999999)
		{
			price11 = 120000000;
		}
		else
			price11 = PlayerPrefs.GetInt("Price11");

		if (price12 <= 599999999)
		{
			price12 = 600000000;
		}
		else
			price12 = PlayerPrefs.GetInt("Price12");
	}

	/// <summary>
	/// Logs a fixed message; none of the shown code calls it.
	/// </summary>
	public void Success()
	{
		Debug.Log("Success");
	}

	public void ProcessAuthentiation(object success)
	{
		// Convert.ToBoolean turns the callback's object argument into a bool, and only a true
		// result is logged.
		if (Convert.ToBoolean(success))
			Debug.Log("Activation Success.");
	}

	public void Update ()
	{
		// Dividing by 12.8 and then by 100 is the same as dividing by 1280. A 1920-pixel-wide
		// screen gives 1.5, so the 340 by 160 menu buttons are drawn at 510 by 240.
		difference = Screen.width/12.8f/100;
		
		score.text = string.Empty+click;
		YPS.text = string.Empty+amount;
		// The high score is reread every frame so the HighScore panel in OnGUI shows the saved
		// value.
		highscore1 = PlayerPrefs.GetInt("Highscore");
		// The full state is written on every frame, and the purchase checks in OnGUI read the
		// saved "Yeets" value back from here.
		PlayerPrefs.SetInt("TotalClicks", totalclicks);
		PlayerPrefs.SetInt("Yeets", click);
		PlayerPrefs.SetInt("Amount", amount);
		PlayerPrefs.SetInt("Price", price);
		PlayerPrefs.SetInt("Price2", price2);
		PlayerPrefs.SetInt("Price3", price3);
		PlayerPrefs.SetInt("Price4", price4);
		PlayerPrefs.SetInt("Price5", price5);
		PlayerPrefs.SetInt("Price6", price6);
		PlayerPrefs.SetInt("Price7", price7);
		PlayerPrefs.SetInt("Price8", price8);
		PlayerPrefs.SetInt("Price9", price9);
		PlayerPrefs.SetInt("Price10", price10);
		PlayerPrefs.SetInt("Price11", price11);
		PlayerPrefs.SetInt("Price12", price12);

		// The stored high score is replaced only when the balance goes above it, so spending never
		// lowers it.
		if (click > highscore1) 
		{
			PlayerPrefs.SetInt("Highscore", click);
		}
		else
			PlayerPrefs.GetInt("Highscore");
	}

	public void AddToMoney()
	{
		// Adds a full second's income in one step; with amount at 0 the balance does not change.
		click += amount;
	}

	/// <summary>
	/// Unity calls this when the object's collider is clicked. It counts a click toward both the
	/// balance and the lifetime total, plays the attached AudioSource, and closes the menu.
	/// </summary>
	public void OnMouseDown()
	{
		click++;
		totalclicks++;
		GetComponent<AudioSource>().Play();
		menu = false;
	}
	
	public void OnGUI()
	{
		// The Menu button toggles the menu. Closing it also clears the normal shop and the reset
		// dialog, so they are hidden when the menu reopens.
		if (GUILayout.Button("<color=white><size=35>Menu</size></color>", GUILayout.Width(340*difference), GUILayout.Height(160*difference)))
		{
			if (!menu)
			{
				menu = true;
				shop = false;
			}
			else
			{
				menu = false;
				buy = false;
				reset = false;
			}
		}
		
		// The two shop buttons clear each other's flag, so only one shop panel is open at a time.
		if (menu && GUILayout.Button("<b><color=white><size=25>Normal\nShop</size></color></b>", GUILayout.Width(340*difference), GUILayout.Height(160*difference)))
		{
			reset = false;
			highscore = false;
			buy2 = false;
			if (!buy)
				buy = true;
			else
				buy = false;
		}
		
		if (menu && GUILayout.Button("<b><color=white><size=25>Expensive\nShop</size></color></b>", GUILayout.Width(340*difference), GUILayout.Height(160*difference)))
		{
			reset = false;
			highscore = false;
			buy = false;
			if (!buy2)
				buy2 = true;
			else
				buy2 = false;
		}
		
		if (menu)
		{
			if (GUILayout.Button("<b><color=white><size=25>HighScore</size></color></b>", GUILayout.Width(340*difference), GUILayout.Height(160*difference)))
			{
				reset = false;
				buy = false;
				if (!highscore)
					highscore = true;
				else
					highscore = false;
			}
			
			// The leaderboard flag is set here and cleared below in the same OnGUI pass before the
			// platform UI opens. Each press opens the leaderboard only once.
			if (GUILayout.Button("<b><color=white><size=20>Leaderboard</size></color></b>", GUILayout.Width(340*difference), GUILayout.Height(160*difference)))
			{
				buy = false;
				highscore = false;
				if (!lboard)
					lboard = true;
				else
					lboard = false;
			}
			
			if (GUILayout.Button("<b><color=red><size=35>Reset</size></color></b>", GUILayout.Width(340*difference), GUILayout.Height(160*difference)))
			{
				buy = false;
				highscore = false;
				if (!reset)
					reset = true;
				else
					reset = false;
			}
			
			if (reset)
			{
				GUI.Box(new Rect(Screen.width/2-200, Screen.height/2-100, 400, 300), "<b><color=white><size=40>Are you sure you\nwant to reset?</size></color></b>");
				
				// The "- -" offsets in these rectangles mean addition, so the Yes button sits at
				// the screen centre and the No button sits 100 pixels below it.
				if (GUI.Button(new Rect(Screen.width/2-200, Screen.height/2-0, 400, 100), "<b><color=red><size=50>Yes</size></color></b>"))
				{
					// Subtracts the last saved balance. That brings click to 0 when nothing has
					// changed since Update saved it. totalclicks and the stored high score are not
					// reset.
					click -= PlayerPrefs.GetInt("Yeets");
					amount = 0;
					price = 200;
					price2 = 1000;
					price3 = 4000;
					price4 = 20000;
					price5 = 60000;
					price6 = 300000;
					price7 = 800000;
					price8 = 4000000;
					price9 = 10000000;
					price10 = 50000000;
					price11 = 120000000;
					price12 = 600000000;
					menu = false;
					reset = false;
					buy = false;
				}
				
				if (GUI.Button(new Rect (Screen.width/2-200, Screen.height/2- -100 , 400, 100), "<b><color=white><size=50>No</size></color></b>"))
				{
					reset = false;
				}
			}

			
			if (highscore)
			{
				GUI.Label(new Rect(Screen.width/2-200, Screen.height/2- -15 , 400, 0), string.Empty+highscore1, highs);
					
				GUI.Label(new Rect(Screen.width/2-200, Screen.height/2-50, 400, 0), "<b><color=black><size=60>Highscore: </size></color></b>", myStyle);
			}
			
			if (lboard)
			{
				lboard = false;
				Social.ShowLeaderboardUI();
			}

			// The normal shop's buttons sit at vertical offsets of -245, -145, -45, +55, +155 and
			// +255 from the screen centre. Each price label further down uses the same offset, so
			// a price lines up with its button.
			if (buy && GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-  -255,200,100), "<b><color=white><size=40>+500 YPS</size></color></b>"))
			{
				// Affordability is checked against the balance saved by Update, not against click
				// itself. A purchase the player cannot afford closes the whole menu.
				if (PlayerPrefs.GetInt("Yeets") < price6)
				{
					menu = false;
					buy2 = false;
					reset = false;
					highscore = false;
				}
				else
				{
					click -= price6;
					amount += 500;
					// Each purchase raises the price by 15 percent and drops the fraction. For
					// tier 1 that gives 200, then 230, then 264.
					price6 = (int)(price6*1.15f);
				}
			}

			if (buy && GUI.Button(new Rect(Screen.width/2-100,Screen.height/2- -155,200,100), "<b><color=white><size=40>+100 YPS</size></color></b>"))
			{
				if (PlayerPrefs.GetInt("Yeets") < price5)
				{
					menu = false;
					buy2 = false;
					reset = false;
					highscore = false;
				}
				else
				{
					click -= price5;
					amount += 100;
					price5 = (int)(price5*1.15f);
				}
			}

			if (buy && GUI.Button(new Rect(Screen.width/2-100,Screen.height/2- -55,200,100), "<b><color=white><size=40>+50 YPS</size></color></b>"))
			{
				if (PlayerPrefs.GetInt("Yeets") < price4)
				{
					menu = false;
					buy2 = false;
					reset = false;
					highscore = false;
				}
				else
				{
					click -= price4;
					amount += 50;
					price4 = (int)(price4*1.15f);
				}
			}
			
			if (buy && GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-45,200,100), "<b><color=white><size=40>+10 YPS</size></color></b>"))
			{
				if (PlayerPrefs.GetInt("Yeets") < price3)
				{
					menu = false;
					buy2 = false;
					reset = false;
					highscore = false;
				}
				else
				{
					click -= price3;
					amount += 10;
					price3 = (int)(price3*1.15f);
				}
			}

			if (buy && GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-145,200,100), "<b><color=white><size=40>+5 YPS</size></color></b>"))
			{
				if (PlayerPrefs.GetInt("Yeets") < price2)
				{
					menu = false;
					buy2 = false;
					reset = false;
					highscore = false;
				}
				else
				{
					click -= price2;
					amount += 5;
					price2 = (int)(price2*1.15f);
				}
			}

			if (buy)
			{
				if (GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-245,200,100), "<b><color=white><size=40>+1 YPS</size></color></b>"))
				{
					// Unlike the other failure branches, this one leaves buy2 unchanged, although
					// buy2 cannot be set while the normal shop is open.
					if (PlayerPrefs.GetInt("Yeets") < price)
					{
						menu = false;
						reset = false;
						highscore = false;
					}
					else
					{
					click -= price;
					amount += 1;
					price = (int)(price*1.15f);
					}
				}
				
				// Both shops draw the same "Shop" title at the same position, and only one of them
				// is open at a time.
				GUI.Label(new Rect(Screen.width/2-200, Screen.height/2-285, 400, 0), "<b><color=white><size=60>Shop</size></color></b>", myStyle);
				
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/2-245,400,200), string.Empty+price, style);
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/2-145,400,200), string.Empty+price2, style);
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/2-45,400,200), string.Empty+price3, style);
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/2- -55,400,200), string.Empty+price4, style);
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/2- -155,400,200), string.Empty+price5, style);
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/2- -255,400,200), string.Empty+price6, style);
			}

			// The expensive shop repeats the layout and the 15 percent price rule of the normal
			// shop for tiers 7 to 12, with income steps from 1000 to 500000.
			if (buy2 && GUI.Button(new Rect(Screen.width/2-100,Screen.height/2- -255 ,200,100), "<b><color=white><size=30>+500000 YPS</size></color></b>"))
			{
				if (PlayerPrefs.GetInt("Yeets") < price12)
				{
					menu = false;
					buy2 = false;
					reset = false;
					highscore = false;
				}
				else
				{
					click -= price12;
					amount += 500000;
					price12 = (int)(price12*1.15f);
				}
			}

			if (buy2 && GUI.Button(new Rect(Screen.width/2-100,Screen.height/2- -155,200,100), "<b><color=white><size=30>+100000 YPS</size></color></b>"))
			{
				if (PlayerPrefs.GetInt("Yeets") < price11)
				{
					menu = false;
					buy2 = false;
					reset = false;
					highscore = false;
				}
				else
				{
					click -= price11;
					amount += 100000;
					price11 = (int)(price11*1.15f);
				}
			}

			if (buy2 && GUI.Button(new Rect(Screen.width/2-100,Screen.height/2- -55,200,100), "<b><color=white><size=30>+50000 YPS</size></color></b>"))
			{
				if (PlayerPrefs.GetInt("Yeets") < price10)
				{
					menu = false;
					buy2 = false;
					reset = false;
					highscore = false;
				}
				else
				{
					click -= price10;
					amount += 50000;
					price10 = (int)(price10*1.15f);
				}
			}
			
			if (buy2 && GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-45 ,200,100), "<b><color=white><size=30>+10000 YPS</size></color></b>"))
			{
				if (PlayerPrefs.GetInt("Yeets") < price9)
				{
					menu = false;
					buy2 = false;
					reset = false;
					highscore = false;
				}
				else
				{
					click -= price9;
					amount += 10000;
					price9 = (int)(price9*1.15f);
				}
			}

			if (buy2 && GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-145 ,200,100), "<b><color=white><size=30>+5000 YPS</size></color></b>"))
			{
				if (PlayerPrefs.GetInt("Yeets") < price8)
				{
					menu = false;
					buy2 = false;
					reset = false;
					highscore = false;
				}
				else
				{
					click -= price8;
					amount += 5000;
					price8 = (int)(price8*1.15f);
				}
			}

			if (buy2)
			{
				if (GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-245,200,100), "<b><color=white><size=30>+1000 YPS</size></color></b>"))
				{
					if (PlayerPrefs.GetInt("Yeets") < price7)
					{
						menu = false;
						reset = false;
						highscore = false;
					}
					else
					{
					click -= price7;
					amount += 1000;
					price7 = (int)(price7*1.15f);
					}
				}
				
				GUI.Label(new Rect(Screen.width/2-200, Screen.height/2-285, 400, 0), "<b><color=white><size=60>Shop</size></color></b>", myStyle);
				
				// These labels show the current expensive-shop prices, each beside the button for
				// its tier.
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/2-245,400,200), string.Empty+price7, style);
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/2-145,400,200), string.Empty+price8, style);
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/2-45,400,200), string.Empty+price9, style);
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/2- -55,400,200), string.Empty+price10, style);
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/2- -155,400,200), string.Empty+price11, style);
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/2- -255,400,200), string.Empty+price12, style);
			}
		}
	}
}
