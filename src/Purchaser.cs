/*
 * Sets up Unity IAP with three Google Play products and turns the store's callbacks into two
 * delegate events for the game. Start runs InitializePurchasing, which registers the products and
 * begins initialization; OnInitialized later stores the controller and the Apple extension and
 * sets PayState. Pay and RestoreIap both use those stored objects, so they work only once PayState
 * is true. The BuyOrRestore flag, shared between the request methods and ProcessPurchase, decides
 * whether a processed product is reported through OnBackPay or recorded in NoComList.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using System.Collections.Generic;

public class Purchaser : MonoBehaviour, IStoreListener
{
    //  商品码Key值
    public static string kProductIDConsumable = "consumable";
    public static string kProductIDNonConsumable = "nonconsumable";
    public static string kProductIDSubscription = "subscription";
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";
    //  商品码数据
    private const string product_1 = "coin_1";
    private const string product_2 = "coin_2";
    private const string product_3 = "ads_1";
    // 代理
    public delegate void BackPayHandler(int code, string msg);
    public delegate void BackRestoreHandler(bool IsSuccess);
    private IStoreController controller;
    private IExtensionProvider extensions;
    private IAppleExtensions m_AppleExtensions;
    [System.NonSerialized]
    public bool PayState = false;       //  商店是否初始化成功
    [System.NonSerialized]
    public List<string> NoComList = new List<string>();     //  已完成购买的列表
    private int BuyOrRestore;       //  0购买，1恢复购买
    // 回调
    public BackPayHandler OnBackPay = null;               //  购买回调接口
    public BackRestoreHandler OnBackRestore = null;       //  回复购买回调接口


    // Use this for initialization
    void Start()
    {
        InitializePurchasing();
    }


    //  初始化Unity内买服务
    public void InitializePurchasing()
    {
        
        // Each product uses its own id as both the internal id and the Google Play id; coin_1 and
        // coin_2 are consumable, and ads_1 is non-consumable.
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(product_1, UnityEngine.Purchasing.ProductType.Consumable, new IDs
        {
            { product_1, GooglePlay.Name }
        });
        builder.AddProduct(product_2, UnityEngine.Purchasing.ProductType.Consumable, new IDs
        {
            { product_2, GooglePlay.Name}
        });
        builder.AddProduct(product_3, UnityEngine.Purchasing.ProductType.NonConsumable, new IDs
        {
            { product_3, GooglePlay.Name}
        });

        // Initialization finishes later, through OnInitialized or OnInitializeFailed, not before
        // this call returns.
        UnityPurchasing.Initialize(this, builder);
    }


    //  Pay接口，调用内购逻辑
    public void Pay(string payId)
    {

        BuyOrRestore = 0;
        // This needs OnInitialized to have run, because controller is assigned only there; the
        // outcome arrives later through ProcessPurchase or OnPurchaseFailed.
        controller.InitiatePurchase(payId);
    }


    //  restore接口，调用内购恢复内购逻辑
    public void RestoreIap()
    {
       

        BuyOrRestore = 1;
        // The flag stays 1 until OnTransactionsRestored resets it, so products that
        // ProcessPurchase handles in the meantime go to NoComList instead of OnBackPay.
        m_AppleExtensions.RestoreTransactions(OnTransactionsRestored);

    }


    void OnTransactionsRestored(bool success)
    {

        Debug.Log("Transactions restored.");
        BackRestore(success);
        BuyOrRestore = 0;
    }


    void BackRestore(bool IsSuccess)
    {

        if (OnBackRestore != null)
        {
            OnBackRestore(IsSuccess);
        }
    }

    void BackPay(int code, string msg)
    {
        if (OnBackPay != null)
        {
            OnBackPay(code, msg);
        }
    }


    //  Unity内购逻辑监听回调PayState接口

    // SKUU Store controller 初始化成功回调
    public void OnInitialized(IStoreController thecontroller, IExtensionProvider extensions)
    {
        controller = thecontroller;

        PayState = true;

        // Kept for RestoreIap, which starts the Apple restore through it.
        this.m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
       
    }


    // SKUU Store controller 初始化失败回调
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        PayState = false;
        //这里可以查看官方库错误码，跟据自身情况前端返回结果，聊天，论坛都可以查看常见错误
        Debug.Log("Unity:Billing failed to initialize!");
        // Only three failure reasons get their own message; any other reason gets just the generic
        // log above.
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("Unity:Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                Debug.Log("Unity:Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                Debug.Log("Unity:No products available for purchase!");
                break;
        }
    }

    // 购买失败回调
    public void OnPurchaseFailed(UnityEngine.Purchasing.Product i, PurchaseFailureReason p)
    {
        //这里可以查看官方库错误码，跟据自身情况前端返回结果，聊天，论坛都可以查看常见错误
        Debug.Log("Unity:Purchase failed: " + i.definition.id);

        Debug.Log(p);

        BackPay(1, "Purchase failed");

    }

    // 购买成功回调
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
            //  购买
            Debug.Log("Unity:Purchase OK: " + e.purchasedProduct.definition.id);

            if(BuyOrRestore == 0)
            {
                BackPay(0, e.purchasedProduct.definition.id);
            }
            else if (BuyOrRestore == 1)
            {
                //  恢复购买
                NoComList.Add(e.purchasedProduct.definition.id);

                Debug.Log("Anysdk: Restore:" + e.purchasedProduct.definition.id);
            }

            // Complete tells Unity IAP the transaction is finished, so it is not handed to
            // ProcessPurchase again; the purchase path and the restore path both return it.
            return PurchaseProcessingResult.Complete;
    }

}
