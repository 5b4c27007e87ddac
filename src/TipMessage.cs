/*
 * Lazily created singleton that gives other scripts shared access to components in the scene. Each
 * property finds a GameObject by name or hierarchy path on first use, takes a component from it,
 * caches it in a field, and repeats the lookup whenever that field is null.
 */
using UnityEngine;
//一些提示用的消息通知模块，可以在涉及功能相关的UI和脚本中引用，通过此处调用其他功能暴漏的接口
public class TipMessage  
{
    private static TipMessage _instance;
    private TestAndroidCall _testAndroidCall;
    private ShopPanel _shopPanel;
    private GamePanel _gamePanel;
    private Purchaser _purchaser;

    public TipMessage()
    {

    }

    public static TipMessage Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TipMessage();
            }
            return _instance;
        }
    }

    public TestAndroidCall testAndroidCall {
        get {
            if (_testAndroidCall == null)
            {
                // GameObject.Find returns null for a missing or inactive object, so this line then
                // throws instead of returning null.
                _testAndroidCall = GameObject.Find("IxlaTorSdk").GetComponent<TestAndroidCall>();
            }
            return _testAndroidCall;
        }
    }

    public ShopPanel shopPanel
    {
        get
        {
            if (_shopPanel == null)
            {
                // The slash form searches by hierarchy path.
                _shopPanel = GameObject.Find("Canvas/ShopPanel").GetComponent<ShopPanel>();
            }
            return _shopPanel;
        }
    }

    public GamePanel gamePanel
    {
        get
        {
            if (_gamePanel == null)
            {
                _gamePanel = GameObject.Find("Canvas/GamePanel").GetComponent<GamePanel>();
            }
            return _gamePanel;
        }
    }

    public Purchaser purchaser
    {
        get
        {
            if (_purchaser == null)
            {
                // Same GameObject as testAndroidCall, but found again because each field is cached
                // separately.
                _purchaser = GameObject.Find("IxlaTorSdk").GetComponent<Purchaser>();
            }
            return _purchaser;
        }
    }
}
