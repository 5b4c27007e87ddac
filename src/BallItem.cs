using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One ball of the shop list: chooses an unlocked ball, or opens the panel that tells how to
/// unlock a locked one.
/// </summary>
public class BallItem : ShopPanel
{
    public BallData data;
    public bool Is_choose;//当前使用的球
    private Toggle chooseToggle;

    // Declared so that ShopPanel's own OnEnable, Start and Update do not run for every list item.
    private void OnEnable()
    {
    }

    void Start()
    {
        chooseToggle = GetComponent<Toggle>();
        GetComponent<Button>().onClick.AddListener(ballButtonOnclick);
    }

    void Update()
    {
        chooseToggle.isOn = Is_choose;
    }

    /// <summary>
    /// 刷新球的解锁进度并显示
    /// </summary>
    public void setMessageData(BallData ball)
    {
        data = ball;
        ResourcesBallTrue(data.BallId);
        Is_choose = data.BallId == PlayerPrefs.GetInt(BallDataIdKey);
        getChildGame(transform, "BallSprite").GetComponent<Image>().sprite = data.sprite;
        getChildGame(transform, "Lock").SetActive(!data.IsUnLock);
        Text numText = getChildGame(transform, "NumText").GetComponent<Text>();
        numText.gameObject.SetActive(!data.IsUnLock);
        // A jewel ball shows its price, the others their progress.
        if (data.UnlockType == BallUnlockType.jewelBall)
        {
            numText.text = data.meetMax.ToString();
        }
        else
        {
            numText.text = data.beforeNum + "/" + data.meetMax;
        }
        GetComponent<Toggle>().interactable = data.IsUnLock;
    }

    public void ballButtonOnclick()
    {
        if (data.IsUnLock)
        {
            PlayerPrefs.SetInt(BallDataIdKey, data.BallId);
            Is_choose = true;
            // ShopPanel refreshes every item on its next Update, which clears the old choice.
            IsBallTheme_Updata = true;
        }
        else
        {
            ball_id = data.BallId;
            IsBallData_Themedata = true;
            int type = (int)data.UnlockType;
            GameObject shop = GameObject.Find("ShopPanel");
            // The same split as panelDoAnimation: progress, buy, task.
            string panelName = "TaskPanel";
            if (type < (int)BallUnlockType.jewelBall)
            {
                panelName = "ShowPanel";
            }
            else if (type == (int)BallUnlockType.jewelBall)
            {
                panelName = "TipPanel";
            }
            getChildGame(shop.transform, panelName).SetActive(true);
            shop.GetComponent<ShopPanel>().panelDoAnimation(type);
        }
    }
}
