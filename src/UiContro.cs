using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI root on the "Canvas" object and base of every panel. The panels are the children of the
/// canvas that carry a UiContro; other children (the no-ad notice) are left alone.
/// </summary>
public class UiContro : GameControer
{
    public static int win_Int;//1：挑战胜利返回关卡页面
    public static int daily_staticInt;//1：每日挑战，0：普通关卡

    private void Start()
    {
        PanelPoP("StarPanel");
    }

    /// <summary>
    /// 显示指定界面，隐藏其他界面
    /// </summary>
    /// <param name="name"></param>
    public void PanelPoP(string name)
    {
        // Every other panel is closed before the new one opens, so its OnDisable runs first.
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject panel = transform.GetChild(i).gameObject;
            if (panel.name != name && panel.GetComponent<UiContro>() != null)
            {
                panel.SetActive(false);
            }
        }
        getChildGame(transform, name).SetActive(true);
    }

    public IEnumerator panelPopIEtor(float times, string name)
    {
        yield return new WaitForSeconds(times);
        PanelPoP(name);
    }

    /// <summary>
    /// 游戏结束，结束界面显示在游戏界面前面
    /// </summary>
    /// <returns></returns>
    public IEnumerator GameOver()
    {
        // The wait lets the caller save the best score before EndPanel reads it in OnEnable.
        yield return new WaitForSeconds(1f);
        GetComponent<Canvas>().sortingOrder = 10;
        getChildGame(transform, "EndPanel").SetActive(true);
    }

    /// <summary>
    /// 关闭结束界面后面的游戏界面
    /// </summary>
    public void HideBG()
    {
        getChildGame(transform, "GamePanel").SetActive(false);
    }

    /// <summary>
    /// 广告返回计时，GamePanel每帧调用
    /// </summary>
    public void GuangGao_ReturnTime()
    {
        // Nothing is timed here: each ad callback puts the time scale back itself.
    }

    public IEnumerator pauseCavas(int num)
    {
        yield return new WaitForSeconds(0.1f);
        GetComponent<Canvas>().sortingOrder = num;
    }

    /// <summary>
    /// 本次获得的宝石存入总数，存入后清零，每次只计一次
    /// </summary>
    public void jewelUpdate()
    {
        jewelNum = PlayerPrefs.GetInt(jewelNumKey) + everyJewelnum;
        PlayerPrefs.SetInt(jewelNumKey, jewelNum);
        everyJewelnum = 0;
    }

    /// <summary>
    /// 宝石文本递增到存储的数量
    /// </summary>
    /// <param name="num">每次增加</param>
    /// <param name="times">间隔</param>
    /// <param name="text"></param>
    /// <returns></returns>
    public IEnumerator jewelAdd(int num, float times, Text text)
    {
        int maxNum = PlayerPrefs.GetInt(jewelNumKey);
        int showNum;
        if (!int.TryParse(text.text, out showNum))
        {
            showNum = maxNum;
        }
        while (showNum < maxNum)
        {
            showNum += num;
            if (showNum > maxNum)
            {
                showNum = maxNum;
            }
            text.text = showNum.ToString();
            yield return new WaitForSeconds(times);
        }
        text.text = maxNum.ToString();
    }

    /// <summary>
    /// 没有广告提示
    /// </summary>
    /// <param name="b"></param>
    public void Advertisement_DoPlayer(bool b)
    {
        GameObject tip = getChildGame(transform, "AdvertisementTip");
        tip.SetActive(b);
        if (b)
        {
            StartCoroutine(tipFalse(tip, 2f));
        }
    }

    private IEnumerator tipFalse(GameObject tip, float times)
    {
        // Real time, so the notice also goes away over a panel that froze the game.
        yield return new WaitForSecondsRealtime(times);
        tip.SetActive(false);
    }
}
