using System;
using UnityEngine;
using Polymer;

/// <summary>
/// Bridge to the ad service on "IxlaTorSdk": a watched rewarded video is handed on by vidoType.
/// </summary>
public class TestAndroidCall : MonoBehaviour
{
    public static VidoType vidoType;//看广告的类型

    public static string shopADSToken = "shop_ads";//去广告
    public static string shopCois1Token = "shop_coins1";//3000宝石
    public static string shopCois2Token = "shop_coins2";//12000宝石

    /// <summary>
    /// 播放激励视频
    /// </summary>
    public void PlayerReward()
    {
        // With no video ready nothing is shown; the callers show the no-ad notice themselves.
        if (PolyBaseApi.isRewardReady())
        {
            PolyBaseApi.showReward(RewardBack);
        }
    }

    private void RewardBack(bool watched)
    {
        if (!watched)
        {
            return;
        }
        switch (vidoType)
        {
            case VidoType.GameOver:
                TipMessage.Instance.gamePanel.IsPlayerGuangGao();
                break;
            case VidoType.GameTwo:
                TipMessage.Instance.gamePanel.winPanelButtonTwoOnclick();
                break;
            case VidoType.ShopTwo:
                TipMessage.Instance.shopPanel.GuangGaoADDJewel();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 播放插页广告
    /// </summary>
    public void PlayerIntertitial()
    {
        PolyBaseApi.showInterstitial("inter_video");
    }

    public void removeBanner()
    {
        PolyBaseApi.removeBanner();
    }

    /// <summary>
    /// 发送统计事件
    /// </summary>
    /// <param name="token"></param>
    public void send(string token)
    {
        PolyBaseApi.sendEvent(token);
    }

    public void logFaceBook(Action success, Action fail)
    {
        PolyBaseApi.loginFacebook(delegate (bool b)
        {
            if (b)
            {
                if (success != null)
                {
                    success();
                }
            }
            else if (fail != null)
            {
                fail();
            }
        });
    }
}
