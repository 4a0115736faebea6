/*
 * Runs the market screen. It keeps the coin balance stored in PlayerPrefs under "Coins" and shows
 * a confirmation panel for the picked item. A purchase deducts the cost, marks the item as owned
 * and has RobotMarket put it on the robot. OpenPanel must run before BuyElement, because it stores
 * the cost, the element object and its name, which BuyElement then uses. The element's GameObject
 * name serves both as its ownership key in PlayerPrefs and as the item code that RobotMarket
 * parses.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MarketManager : MonoBehaviour {


    public static MarketManager Instance;

    public GameObject goPanel;
    public GameObject goCostElement;
    GameObject goBuyElement;

    public Sprite spYesYellow;
    public Sprite spYesGrey;

    public Image imYes;
    public Text tCostElement;
    public Text tCoins;
    public Image imObjectImage;

    string sLetterObject;
    string sNameElement;
    int iIndexObjectSkin;

    int iCostElement;
    int iCoins;

    public GameObject goScreenshot;

    void Start () 
    {
        Instance = this;

        iCoins = PlayerPrefs.GetInt("Coins", 0);

        tCoins.text = iCoins.ToString();

        // The flag is used once: the sound plays and the flag is cleared, so it does not play
        // again the next time the market opens.
        if( Game_Version.bBuyCoins == true ) 
        { 
            AudioManager.play( "BuyElement");
            Game_Version.bBuyCoins = false;
        }
	}

	void Update () {
	
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GoBack();
        }

	}
    
    public void OpenPanel(Sprite spSprite, int iCost, GameObject goBuy)
    {
        goScreenshot.SetActive(false);

        imYes.sprite = spYesYellow;

        tCostElement.text = iCost.ToString();

        iCostElement = iCost;
        goBuyElement = goBuy;
        sNameElement = goBuy.name;

        imObjectImage.sprite = spSprite;

        // Only the button look changes here; BuyElement checks the balance again on its own. For
        // example, 300 coins against a cost of 500 gives the grey sprite.
        if(iCoins < iCostElement)
        {
            imYes.sprite = spYesGrey;
        }

        // Shows the item on the robot before it is bought; CancelPanel undoes this through
        // PutClothes.
        RobotMarket.Instance.TryClothes(sNameElement);


        goPanel.SetActive(true);
    }

    public void BuyElement()
    {
        if (iCoins >= iCostElement)
        {
            AudioManager.play("BuyElement");

            // For example, 1200 coins minus a cost of 500 leaves 700, which is saved right away.
            iCoins = iCoins - iCostElement;
            PlayerPrefs.SetInt("Coins", iCoins);

            // Ownership is recorded as 1 under the element's name, such as "H03".
            PlayerPrefs.SetInt(sNameElement, 1);

            RobotMarket.Instance.AddClothes(sNameElement);

            goPanel.SetActive(false);

            tCoins.text = iCoins.ToString();

            goBuyElement.GetComponent<MarketElement>().UnlockElement();

            goScreenshot.SetActive(true);

            if ( GoogleAnalyticsV3.instance != null ) { GoogleAnalyticsV3.instance.LogEvent("Market", "Items", sNameElement, iCostElement);}
        }
        else
        {
            AudioManager.play("ButtonClac");
            // Not enough coins: the cost display shakes instead of the purchase going through.
            goCostElement.GetComponent<MoveCoins>().ShakeCoins();
        }
    }

    public void BuyCoinsPackOne()
    {
        AudioManager.play("ButtonClac");
        Soomla.Store.StoreInventory.BuyItem(Soomla.Store.STRAssets.COINS_PACK_ONE_ID); 
    }

    public void BuyCoinsPackTwo()
    {
        AudioManager.play("ButtonClac");
        Soomla.Store.StoreInventory.BuyItem(Soomla.Store.STRAssets.COINS_PACK_TWO_ID); 
    }
    

    public void CancelPanel()
    {
        AudioManager.play("ButtonClac");

        RobotMarket.Instance.PutClothes();
        goPanel.SetActive(false);

        goScreenshot.SetActive(true);
    }

    public void GoBack()
    {
        AudioManager.play("ButtonClac");
        
        // Returns to the scene saved under "LastWorld", or to "Title" if nothing was saved.
        string LevelMenu = PlayerPrefs.GetString("LastWorld", "Title");

        StartCoroutine(ChangeLevel(LevelMenu));

    }

    public void GoScreenshot()
    {
        if ( GoogleAnalyticsV3.instance != null ) { GoogleAnalyticsV3.instance.LogEvent("Buttons", "Screenshot", "Market", 0);}

        AudioManager.play("ButtonClac");
        Application.LoadLevel("ScreenShot");
    }

    public static IEnumerator ChangeLevel(string Level)
    {
        // Sets the time scale back to 1, since WaitForSeconds runs on scaled time and would never
        // finish while the game is paused at scale 0.
        Time.timeScale = 1f;
        float FadeTime = GameObject.Find("_MarketManager").GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(FadeTime);
        Application.LoadLevel(Level);
    }

    public void DeleteData()
    {
        PlayerPrefs.DeleteAll();
        // Reloads the current scene so every script reads the cleared preferences again.
        StartCoroutine(ChangeLevel(Application.loadedLevelName));
    }

    public void MoreMoney()
    {
        // Reads the saved balance again before adding 1000, so the stored value and the shown
        // value stay the same.
        iCoins = PlayerPrefs.GetInt("Coins", 0);
        iCoins = iCoins + 1000;
        PlayerPrefs.SetInt("Coins", iCoins);

        tCoins.text = iCoins.ToString();
    }
}
