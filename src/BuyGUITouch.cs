/*
 * Runs the upgrade shop scene: Start looks up the GUI objects, shows the saved score, part levels
 * and durability, and records the camera position. Each physics step glides the camera in from an
 * offset and reads touches. Holding a buy button shrinks a shared select sign until it reaches
 * zero, which buys that part. A purchase spends 1000 points from the high score, raises the level,
 * saves both through the global script and recomputes durability. Touching Back loads scene 1.
 */
using UnityEngine;

public class BuyGUITouch : MonoBehaviour
{
    private GameObject iMainScore;
    
    private GameObject iEngineLevelText;
    private GameObject iBuyEngineButton;
    private GameObject iBuyEngineButton_shadow;
    
    private GameObject iSuspensionLevelText;
    private GameObject iBuySuspensionButton;
    private GameObject iBuySuspensionButton_shadow;
    
    private GameObject iTiresLevelText;
    private GameObject iBuyTiresButton;
    private GameObject iBuyTiresButton_shadow;
    
    private GameObject iBackButton;
    private GameObject iBackButton_shadow;
    
    private GameObject iSelectSign;
    /// <summary>
    /// Shared countdown for hold-to-buy on all three buttons; it starts at 1, drops 1/50 per
    /// stationary step and triggers a purchase once it is no longer positive.
    /// </summary>
    private float fSelectSize = 1.0f;

    public AudioClip iSelectedSound;
    public AudioClip iNotSelectedSound;

    private GameObject iAdMobPlugin_AdPlace;

    private GameObject iVehicleDurability;

    /// <summary>
    /// Loop index kept as a field; it is only used by the touch loop in FixedUpdate.
    /// </summary>
    private int i;
    
    /// <summary>
    /// Camera position captured in Start; the glide offsets below are added to it.
    /// </summary>
    private float cX;
    private float cY;
    private float cZ;

    /// <summary>
    /// Glide offsets shrink by 3.2% each physics step; Z starts at 9, so after 50 steps it is about
    /// 1.77 and the camera eases in along z.
    /// </summary>
    float fXNow = 0.0f;
    float fZNow = 9.0f;
    
    private void xFixedUpdate()
    {
        fXNow *= 0.968f;
        fZNow *= 0.968f;
        Camera.main.transform.position = new Vector3(cX + fXNow, cY, cZ + fZNow);
    }

    //for music volume
    private GameObject Music;
    /// <summary>
    /// Music volume for this scene, applied in Awake unless music is switched off globally.
    /// </summary>
    private float loud = 0.35f;
    //for music volume

    void Awake()
    {
        //for music volume
        Music = GameObject.Find("Music");
        SetMusicVolume(loud);
        //for music volume

        iSelectSign = GameObject.Find("SelectSign");
        // The sign stays hidden until a buy button is held, and it is fitted to the screen ratio
        // through the global helper.
        iSelectSign.GetComponent<GUITexture>().enabled = false;
        GlobalScript.SetScreenRatio(iSelectSign);
    }//Awake

    //for music volume
    void SetMusicVolume(float volume)
    {
        // Music off forces volume 0; a missing Music object is simply skipped.
        if (!GlobalScript.bMusicON) volume = 0.0f;
        if (Music)
        {
            Music.GetComponent<AudioSource>().volume = volume;
        }
    }//SetMusicVolume
    //for music volume
    
    void Start ()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // The score text shows the high score, which doubles as the currency spent below.
        iMainScore = GameObject.Find("MainScore");
        iMainScore.GetComponent<GUIText>().text = GlobalScript.iHighScore.ToString();

        iEngineLevelText = GameObject.Find("EngineLevelText");
        iEngineLevelText.GetComponent<GUIText>().text = "Level:" + GlobalScript.iEngineLevel.ToString();
        
        iBuyEngineButton = GameObject.Find("BuyEngineButton");
        iBuyEngineButton_shadow = GameObject.Find("BuyEngineButton_shadow");
        iBuyEngineButton_shadow.GetComponent<GUITexture>().enabled = false;

        iSuspensionLevelText = GameObject.Find("SuspensionLevelText");
        iSuspensionLevelText.GetComponent<GUIText>().text = "Level:" + GlobalScript.iSuspensionLevel.ToString();
        
        iBuySuspensionButton = GameObject.Find("BuySuspensionButton");
        iBuySuspensionButton_shadow = GameObject.Find("BuySuspensionButton_shadow");
        iBuySuspensionButton_shadow.GetComponent<GUITexture>().enabled = false;
        
        iTiresLevelText = GameObject.Find("TiresLevelText");
        iTiresLevelText.GetComponent<GUIText>().text = "Level:" + GlobalScript.iTiresLevel.ToString();
        
        iBuyTiresButton = GameObject.Find("BuyTiresButton");
        iBuyTiresButton_shadow = GameObject.Find("BuyTiresButton_shadow");
        iBuyTiresButton_shadow.GetComponent<GUITexture>().enabled = false;
        
        iBackButton = GameObject.Find("BackButton");
        iBackButton_shadow = GameObject.Find("BackButton_shadow");
        iBackButton_shadow.GetComponent<GUITexture>().enabled = false;

        iAdMobPlugin_AdPlace = GameObject.Find("AdMobPlugin_AdPlace");
        // The ad placeholder texture is hidden when online and shown when offline.
        if (GlobalScript.CheckInternetConnection())
        {
            iAdMobPlugin_AdPlace.GetComponent<GUITexture>().enabled = false;
        }
        if (!GlobalScript.CheckInternetConnection())
        {
            iAdMobPlugin_AdPlace.GetComponent<GUITexture>().enabled = true;
        }

        cX = Camera.main.transform.position.x;
        cY = Camera.main.transform.position.y;
        cZ = Camera.main.transform.position.z;
        iVehicleDurability = GameObject.Find("VehicleDurability");
        // Shows the saved durability fraction times 100 with a plus sign, before any purchase in
        // this scene.
        iVehicleDurability.GetComponent<GUIText>().text = "+" + (GlobalScript.fVehicleDurability * 100).ToString() + "%";
        
    }
    
    /// <summary>
    /// Runs at the physics rate, so the glide and the hold countdown advance per physics step
    /// rather than per frame.
    /// </summary>
    void FixedUpdate()
    {
        fXNow *= 0.968f;
        fZNow *= 0.968f;
        Camera.main.transform.position = new Vector3(cX + fXNow, cY, cZ + fZNow);

        // Each touch is checked independently, so several fingers can act in the same step.
        for (i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                if (iBackButton.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
                {
                    iBackButton_shadow.GetComponent<GUITexture>().enabled = true;
                    // Loading scene 1 ends the shop; the shadow is enabled first as press
                    // feedback.
                    Application.LoadLevel(1);
                }

                // Any newly begun touch restarts the hold countdown, so a purchase needs an
                // unbroken hold.
                fSelectSize = 1.0f;
            }

            // Stationary fires every step the finger rests; the three hit tests are independent
            // and share fSelectSize, so switching buttons without lifting keeps the countdown
            // progress.
            if (Input.GetTouch(i).phase == TouchPhase.Stationary)
            {
                if (iBuyEngineButton.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
                {
                    iSelectSign.GetComponent<GUITexture>().enabled = true;
                    iBuyEngineButton_shadow.GetComponent<GUITexture>().enabled = true;
                    // From 1 in steps of 0.02 the countdown needs roughly 50 steps; float rounding
                    // may leave a tiny positive value and add one more step before the purchase
                    // fires.
                    if (fSelectSize > 0.0f)
                    {
                        fSelectSize -= (1.0f / 50.0f);
                    }
                    else
                    {
                        BuyBetterEngine();
                        fSelectSize = 1.0f;
                    }
                    iSelectSign.transform.position = new Vector3(iBuyEngineButton.transform.position.x, iBuyEngineButton.transform.position.y, iSelectSign.transform.position.z);
                    // The sign shrinks as the hold continues: its width is two thirds of the size
                    // times the screen ratio, so size 0.5 and ratio 1.5 give 0.5 by 0.5.
                    iSelectSign.GetComponent<GUITexture>().transform.localScale = new Vector3((fSelectSize - fSelectSize / 3) * GlobalScript.screenRatio, fSelectSize, 1);
                }
                if (iBuySuspensionButton.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
                {
                    iSelectSign.GetComponent<GUITexture>().enabled = true;
                    iBuySuspensionButton_shadow.GetComponent<GUITexture>().enabled = true;
                    if (fSelectSize > 0.0f)
                    {
                        fSelectSize -= (1.0f / 50.0f);
                    }
                    else
                    {
                        BuyBetterSuspension();
                        fSelectSize = 1.0f;
                    }
                    iSelectSign.transform.position = new Vector3(iBuySuspensionButton.transform.position.x, iBuySuspensionButton.transform.position.y, iSelectSign.transform.position.z);
                    iSelectSign.GetComponent<GUITexture>().transform.localScale = new Vector3((fSelectSize - fSelectSize / 3) * GlobalScript.screenRatio, fSelectSize, 1);
                }
                if (iBuyTiresButton.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
                {
                    iSelectSign.GetComponent<GUITexture>().enabled = true;
                    iBuyTiresButton_shadow.GetComponent<GUITexture>().enabled = true;
                    if (fSelectSize > 0.0f)
                    {
                        fSelectSize -= (1.0f / 50.0f);
                    }
                    else
                    {
                        BuyBetterTires();
                        fSelectSize = 1.0f;
                    }
                    iSelectSign.transform.position = new Vector3(iBuyTiresButton.transform.position.x, iBuyTiresButton.transform.position.y, iSelectSign.transform.position.z);
                    iSelectSign.GetComponent<GUITexture>().transform.localScale = new Vector3((fSelectSize - fSelectSize / 3) * GlobalScript.screenRatio, fSelectSize, 1);
                }
            }

            // Lifting any finger hides every shadow and the sign, but does not reset the
            // countdown; the next Began touch does that.
            if (Input.GetTouch(i).phase == TouchPhase.Ended)
            {
                iBuyEngineButton_shadow.GetComponent<GUITexture>().enabled = false;
                iBuySuspensionButton_shadow.GetComponent<GUITexture>().enabled = false;
                iBuyTiresButton_shadow.GetComponent<GUITexture>().enabled = false;
                iSelectSign.GetComponent<GUITexture>().enabled = false;
            }
        }//Input.touchCount
    }//FixedUpdate

    void BuyBetterEngine()
    {
        // Each part costs 1000 points; this check keeps the score from going negative here, and a
        // refusal only plays the second clip.
        if (GlobalScript.iHighScore >= 1000)
        {
            AudioSource.PlayClipAtPoint(iSelectedSound, transform.position);
            GlobalScript.iEngineLevel += 1;
            iEngineLevelText.GetComponent<GUIText>().text = "Level:" + GlobalScript.iEngineLevel.ToString();
            GlobalScript.SaveEngineLevel();

            // Score and level are saved separately through the global script, each right after it
            // changes.
            GlobalScript.iHighScore -= 1000;
            iMainScore.GetComponent<GUIText>().text = GlobalScript.iHighScore.ToString();
            GlobalScript.SaveHighScore();

            // Durability is recomputed from all three levels after every successful purchase.
            SetVehicleDurability();            
        }
        else
        {
            AudioSource.PlayClipAtPoint(iNotSelectedSound, transform.position);
        }
    }//BuyBetterEngine

    void BuyBetterSuspension()
    {
        // Same cost, check and save order as BuyBetterEngine, applied to the suspension level.
        if (GlobalScript.iHighScore >= 1000)
        {
            AudioSource.PlayClipAtPoint(iSelectedSound, transform.position);
            GlobalScript.iSuspensionLevel += 1;
            iSuspensionLevelText.GetComponent<GUIText>().text = "Level:" + GlobalScript.iSuspensionLevel.ToString();
            GlobalScript.SaveSuspensionLevel();

            GlobalScript.iHighScore -= 1000;
            iMainScore.GetComponent<GUIText>().text = GlobalScript.iHighScore.ToString();
            GlobalScript.SaveHighScore();

            SetVehicleDurability();
        }
        else
        {
            AudioSource.PlayClipAtPoint(iNotSelectedSound, transform.position);
        }
    }//BuyBetterSuspension

    void BuyBetterTires()
    {
        // Same flow as the other two buy methods, applied to the tires level.
        if (GlobalScript.iHighScore >= 1000)
        {
            AudioSource.PlayClipAtPoint(iSelectedSound, transform.position);
            GlobalScript.iTiresLevel += 1;
            iTiresLevelText.GetComponent<GUIText>().text = "Level:" + GlobalScript.iTiresLevel.ToString();
            GlobalScript.SaveTiresLevel();

            GlobalScript.iHighScore -= 1000;
            iMainScore.GetComponent<GUIText>().text = GlobalScript.iHighScore.ToString();
            GlobalScript.SaveHighScore();

            SetVehicleDurability();
        }
        else
        {
            AudioSource.PlayClipAtPoint(iNotSelectedSound, transform.position);
        }
    }//BuyBetterTires

    void SetVehicleDurability()
    {
        // Sum of the three levels divided by 1000: levels 2, 3 and 1 give 0.006, shown as +0.6%.
        GlobalScript.fVehicleDurability = (GlobalScript.iEngineLevel + GlobalScript.iSuspensionLevel + GlobalScript.iTiresLevel) / 1000f;
        iVehicleDurability.GetComponent<GUIText>().text = "+" + (GlobalScript.fVehicleDurability * 100).ToString() + "%";
    }//SetVehicleDurability
}
