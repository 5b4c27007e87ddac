/*
 * Shows saved shooting statistics read from PlayerPrefs each time the panel is enabled. Shortly
 * afterwards it raises the shared Canvas sorting order, and its return button goes back to
 * StarPanel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class RecordPanel : UiContro
{
    private Text totalNumText; //总数量
    private Text goalsNumText;//进球总数
    private Text hollowNumText;//空心球
    private Text bankNumText;//打板
    private Text flopNumText;//闷射
    private Text buzzerNumText;//计时球
    private Text doubleNumText;//二跳
    private Button ReturnButton;
    private GameObject totalText_Obj;
    private UiContro uicon;
    // Use this for initialization
    void Start()
    {

      
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    private void OnEnable()
    {
        uicon = GameObject.Find("Canvas").GetComponent<UiContro>();
        InitText();
        // Taken off before it is added again, so one click calls StarPanenelGame once.
        ReturnButton.onClick.RemoveListener(StarPanenelGame);
        ReturnButton.onClick.AddListener(StarPanenelGame);
        // Delayed by 0.01 s so the sorting order is set after this enable finishes; QuitPanel puts
        // the same Canvas back to 0.
        Invoke("uiconSortingOver", 0.01f);
    }
    /// <summary>
    /// The total text is looked up from this panel, and the per-type texts are looked up from
    /// totalText_Obj.
    /// </summary>
    public void InitText()
    {
        totalText_Obj = getChildGame(this.transform, "totalNumText");
         totalNumText = totalText_Obj.GetComponent<Text>();
         goalsNumText = getChildGame(totalText_Obj.transform, "goalsNumText").GetComponent<Text>();
         hollowNumText = getChildGame(totalText_Obj.transform, "hollowNumText").GetComponent<Text>();
         bankNumText = getChildGame(totalText_Obj.transform, "bankNumText").GetComponent<Text>();
         flopNumText = getChildGame(totalText_Obj.transform, "flopNumText").GetComponent<Text>();
         buzzerNumText = getChildGame(totalText_Obj.transform, "buzzerNumText").GetComponent<Text>();
         doubleNumText = getChildGame(totalText_Obj.transform, "doubleNumText").GetComponent<Text>();
         ReturnButton = getChildGame(this.transform, "ReturmButton").GetComponent<Button>();
         // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save shows zeros.
         totalNumText.text = PlayerPrefs.GetInt(gameNumKey).ToString();
         // Goals are the sum of the ordinary, hollow, bank, flop and buzzer counts; double jumps
         // are shown but not added in. For example, 4 + 2 + 1 + 0 + 3 gives 10.
         goalsNumText.text = (PlayerPrefs.GetInt(commonlyNumKey)+ PlayerPrefs.GetInt(hollowBallNumKey) + PlayerPrefs.GetInt(bankShotNumKey) + PlayerPrefs.GetInt(flopShotNumKey) +PlayerPrefs.GetInt(buzzerNumKey)).ToString();
         hollowNumText.text = PlayerPrefs.GetInt(hollowBallNumKey).ToString();
         bankNumText.text = PlayerPrefs.GetInt(bankShotNumKey).ToString();
         flopNumText.text = PlayerPrefs.GetInt(flopShotNumKey).ToString();
         buzzerNumText.text = PlayerPrefs.GetInt(buzzerNumKey).ToString();
         doubleNumText.text = PlayerPrefs.GetInt(doubleNumKey).ToString();
        Debug.Log(PlayerPrefs.GetInt(flopShotNumKey).ToString() + "===========PlayerPrefs.GetInt(flopShotNumKey).ToString()");
    }
    public void uiconSortingOver()
    {
        uicon.GetComponent<Canvas>().sortingOrder = 10;
    }
    public void StarPanenelGame()
    {
        uicon.PanelPoP("StarPanel");
        // Set at the same time as StarPanel is opened, as ReturnButtonOnclick in the ranking panel
        // also does.
        GameControer.Is_PlayerStar = true;
    }
}
