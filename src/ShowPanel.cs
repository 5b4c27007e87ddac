/*
 * Shows progress toward unlocking the ball chosen through the static ball_id inherited from
 * ShopPanel. On each enable, message reads that ball's sprite, beforeNum, meetMax and unlock text
 * into the panel, so the panel always reflects whatever the shop last stored in ball_id.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowPanel : ShopPanel {
    private Image BallSprite;
    private Slider slider;
    private Text showText;
	// Use this for initialization

    private void OnEnable()
    {
        Debug.Log("执行了======================");
        message();
    }
    void Start () {
    
        BallSprite = getChildGame(transform, "BallSprite").GetComponent<Image>();
        slider = getChildGame(transform, "ShowSlider").GetComponent<Slider>();
        showText = getChildGame(transform, "tip").GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {
        
    }

    public void message()
    {
        // The components are looked up again here because OnEnable runs before Start, so on the
        // first enable the fields from Start are still unset.
        BallSprite = getChildGame(transform, "BallSprite").GetComponent<Image>();
        slider = getChildGame(transform, "ShowSlider").GetComponent<Slider>();
        showText = getChildGame(transform, "tip").GetComponent<Text>();
        slider.maxValue = ResourcesBall(ball_id).meetMax;
        BallSprite.sprite = ResourcesBall(ball_id).sprite;

        // Clamps the slider to the goal. Example: beforeNum 12 and meetMax 10 give a value of 10.
        if (ResourcesBall(ball_id).beforeNum < ResourcesBall(ball_id).meetMax)
        {
            slider.value = ResourcesBall(ball_id).beforeNum;
        }
        else
        {
            slider.value = ResourcesBall(ball_id).meetMax;
            
        }

        // Any of the three Chinese system languages gets BallUnLock; every other language gets
        // EnglishBallUnlovk.
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional||Application.systemLanguage==SystemLanguage.Chinese)
        {
            showText.text = ResourcesBall(ball_id).BallUnLock;
        }
        else
        {
            showText.text= ResourcesBall(ball_id).EnglishBallUnlovk;
        }
    }
}
