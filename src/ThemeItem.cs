using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One theme of the shop list: chooses an unlocked theme, or opens the buy panel for a locked one.
/// </summary>
public class ThemeItem : ShopPanel
{
    public ThemesData data;
    public bool IsCools;//当前使用的主题
    private Toggle chooseToggle;

    // Declared so that ShopPanel's own OnEnable, Start and Update do not run for every list item.
    private void OnEnable()
    {
    }

    void Start()
    {
        chooseToggle = GetComponent<Toggle>();
        GetComponent<Button>().onClick.AddListener(themeButtonOnclick);
    }

    void Update()
    {
        chooseToggle.isOn = IsCools;
    }

    public void SetMessage(ThemesData theme)
    {
        data = theme;
        IsCools = data.ThemesId == PlayerPrefs.GetInt(themeDataIdKey);
        getChildGame(transform, "Lock").SetActive(!data.IsUnlock);
        Text numText = getChildGame(transform, "NumText").GetComponent<Text>();
        numText.gameObject.SetActive(!data.IsUnlock);
        numText.text = data.jewelNum.ToString();
        GetComponent<Toggle>().interactable = data.IsUnlock;
    }

    public void setSprite(Sprite sprite)
    {
        getChildGame(transform, "ThemeSprite").GetComponent<Image>().sprite = sprite;
    }

    public void themeButtonOnclick()
    {
        if (data.IsUnlock)
        {
            PlayerPrefs.SetInt(themeDataIdKey, data.ThemesId);
            IsCools = true;
            IsBallTheme_Updata = true;
        }
        else
        {
            theme_id = data.ThemesId;
            IsBallData_Themedata = false;
            GameObject shop = GameObject.Find("ShopPanel");
            getChildGame(shop.transform, "TipPanel").SetActive(true);
            shop.GetComponent<ShopPanel>().panelDoAnimation((int)BallUnlockType.jewelBall);
        }
    }
}
