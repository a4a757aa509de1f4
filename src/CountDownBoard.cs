/*
 * Plays the 3-2-1-GO countdown by polling the selected level's CountDownTime every frame and
 * acting only when the value changes. Each new value squashes and fades the outgoing digit. The
 * tween's oncomplete callback (TwoIn, OneIn, GoIn) then brings in the next digit, so the visible
 * steps are chained through callbacks. After GO, timed Invokes fade it out, and FinishCountDown
 * switches to a play menu. InitCountDown runs on every enable so the board can be replayed.
 */
using UnityEngine;

public class CountDownBoard : MonoBehaviour {
    public GameObject countDownOne;
    public GameObject countDownTwo;
    public GameObject countDownThree;
    public GameObject countDownGO;

    /// <summary>
    /// Last value seen in Update. -1 matches no real countdown value, so the first value read
    /// always counts as a change.
    /// </summary>
    private int m_countDownTime = -1;
    
	// Use this for initialization
	void Start () {
        InitCountDown();
	}

    void OnEnable()
    {
        InitCountDown();
    }
	
	// Update is called once per frame
	void Update () {
        if (GameData.selectedLevel == null)
        {
            return;
        }
        // Reacting only to a change makes each step fire once, even though Update runs every
        // frame.
        if(m_countDownTime != GameData.selectedLevel.CountDownTime)
        {
            m_countDownTime = GameData.selectedLevel.CountDownTime;
            switch (m_countDownTime)
            {
                case 3:
                    // With no arguments, iTween.Stop halts every running iTween, clearing
                    // leftovers before the 3 appears.
                    iTween.Stop();
                    countDownThree.SetActive(true);

                    // ignoretimescale keeps these tweens moving even when Time.timeScale is zero.
                    iTween.ShakeScale(countDownThree, iTween.Hash("x", 4f, "y", 4f, "time", 0.2f, "ignoretimescale", true));
                    SoundManager.instance.PlayCountDown();
                    break;
                case 2:
                    // Stretches the 3 to ten times its width over 0.2 s while fading it. When the
                    // stretch ends, iTween calls TwoIn on this object. Cases 1 and 0 repeat the
                    // pattern for the next digit.
                    iTween.ScaleTo(countDownThree, iTween.Hash("x", 10f, "y", 1f, "easetype", "linear", "time", 0.2f, "oncomplete", "TwoIn", "oncompletetarget", gameObject, "ignoretimescale", true));
                    TweenAlpha.Begin(countDownThree, 0.2f, 0);
                    break;
                case 1:
                    iTween.ScaleTo(countDownTwo, iTween.Hash("x", 10f, "y", 1f, "easetype", "linear", "time", 0.2f, "oncomplete", "OneIn", "oncompletetarget", gameObject, "ignoretimescale", true));
                    TweenAlpha.Begin(countDownTwo, 0.2f, 0);
                    break;
                // Zero does not end the countdown itself; it only starts the chain GoIn, GoOut,
                // HideGo, FinishCountDown.
                case 0:
                    iTween.ScaleTo(countDownOne, iTween.Hash("x", 10f, "y", 1f, "easetype", "linear", "time", 0.2f, "oncomplete", "GoIn", "oncompletetarget", gameObject, "ignoretimescale", true));
                    TweenAlpha.Begin(countDownOne, 0.2f, 0);
                    break;
            }
        }
	}

    public void TwoIn()
    {
        countDownThree.SetActive(false);
        countDownTwo.SetActive(true);      
        iTween.ShakeScale(countDownTwo, iTween.Hash("x", 4f, "y", 4f, "time", 0.2f, "ignoretimescale", true));
        SoundManager.instance.PlayCountDown();
    }

    public void OneIn()
    {
        countDownTwo.SetActive(false);
        countDownOne.SetActive(true);
        iTween.ShakeScale(countDownOne, iTween.Hash("x", 4f, "y", 4f, "time", 0.2f, "ignoretimescale", true));
        SoundManager.instance.PlayCountDown();
    }
    public void GoIn()
    {
        countDownOne.SetActive(false);
        countDownGO.SetActive(true);
        iTween.ShakeScale(countDownGO, iTween.Hash("x", 4f, "y", 4f, "time", 0.2f, "oncomplete", "GoOut", "oncompletetarget", gameObject, "ignoretimescale", true));
        SoundManager.instance.PlayCountDownGO();
    }
    public void GoOut()
    {
        // The 1 s delay holds GO on screen. The Invoke below uses the same 1 s, so the fade in
        // HideGo runs alongside the 0.2 s squash.
        iTween.ScaleTo(countDownGO, iTween.Hash("x", 10f, "y", 1f, "easetype", "linear", "delay", 1f, "time", 0.2f, "ignoretimescale", true));
        Invoke("HideGo", 1);
    }
    public void HideGo()
    {
        TweenAlpha.Begin(countDownGO, 0.2f, 0);
        Invoke("FinishCountDown", 0.2f);
    }
    public void FinishCountDown()
    {
        SoundManager.instance.PlayGameBackGroundMusic();
        countDownGO.SetActive(false);
        MenuRootController.instance.ClearMenu();
        // Guide scenes and button mode both get the button play menu; every other case gets the
        // standard play menu.
        if (GameData.isInGuideScene)
        {
            MenuRootController.instance.ShowMenu(MenuType.BUTTON_PLAY);
        }
        else if (GameData.isButtonMode)
        {
            MenuRootController.instance.ShowMenu(MenuType.BUTTON_PLAY);
        }
        else
        {
            MenuRootController.instance.ShowMenu(MenuType.PLAY);
        }
    }

    /// <summary>
    /// Deletes any TweenAlpha left by TweenAlpha.Begin so a later fade starts again from full
    /// opacity. Cancelling the pending Invokes stops an interrupted countdown from switching menus
    /// later.
    /// </summary>
    private void InitCountDown()
    {
        m_countDownTime = -1;
        
        countDownOne.transform.localScale = Vector3.one;
        if (countDownOne.gameObject.GetComponent<TweenAlpha>() != null)
        {
            Destroy(countDownOne.gameObject.GetComponent<TweenAlpha>());
        }
        countDownOne.GetComponent<UISprite>().alpha = 1;
        countDownOne.SetActive(false);
        
        countDownTwo.transform.localScale = Vector3.one;
        if (countDownTwo.gameObject.GetComponent<TweenAlpha>() != null)
        {
            Destroy(countDownTwo.gameObject.GetComponent<TweenAlpha>());
        }
        countDownTwo.GetComponent<UISprite>().alpha = 1;
        countDownTwo.SetActive(false);
        
        countDownThree.transform.localScale = Vector3.one;
        if (countDownThree.gameObject.GetComponent<TweenAlpha>() != null)
        {
            Destroy(countDownThree.gameObject.GetComponent<TweenAlpha>());
        }
        countDownThree.GetComponent<UISprite>().alpha = 1;
        countDownThree.SetActive(false);
                
        countDownGO.transform.localScale = Vector3.one;
        if (countDownGO.gameObject.GetComponent<TweenAlpha>() != null)
        {
            Destroy(countDownGO.gameObject.GetComponent<TweenAlpha>());
        }
        countDownGO.GetComponent<UISprite>().alpha = 1;
        countDownGO.SetActive(false);

        if (IsInvoking("HideGo"))
        {
            CancelInvoke("HideGo");
        }

        if (IsInvoking("FinishCountDown"))
        {
            CancelInvoke("FinishCountDown");
        }
    }
}
