using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One day of the sign-in list: claimed, claimable or locked; claiming pays the day's jewels.
/// </summary>
public class SignItem : SignInPanel
{
    private SignData data;

    // Declared so that the messages of SignInPanel and GameControer do not run for every day item.
    private void Awake()
    {
    }

    private void OnEnable()
    {
    }

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(signButtonOnclick);
    }

    void Update()
    {
    }

    public void setMessage(SignData sign)
    {
        data = sign;
        getChildGame(transform, "NumText").GetComponent<Text>().text = data.jewelNum.ToString();
        getChildGame(transform, "Signed").SetActive(data.Is_spine);
        getChildGame(transform, "Lock").SetActive(!data.Is_spine && !data.Is_enable);
        GetComponent<Button>().interactable = data.Is_enable && !data.Is_spine;
    }

    public void signButtonOnclick()
    {
        if (data.Is_spine || !data.Is_enable)
        {
            return;
        }
        GameControer.everyJewelnum = data.jewelNum;
        jewelUpdate();
        GameControer.eff_gamePanrt.GetComponent<EffMessage>().efflistPlayer("Eff_JiaJinBi", Vector3.zero);
        StringMessage.instans.addLevelNumSipnOncick(data.dayNum);
        // Entry 1 is the sign-in time: the main menu hides its sign button for the rest of the day.
        StringMessage.instans.dateTimeSatr(DateTime.Now, 1);
        // SignInPanel moves the streak on the next day only while this flag is 1.
        PlayerPrefs.SetInt(getInt_numKey, 1);
        GameObject.Find("SignInPanel").GetComponent<SignInPanel>().setMessage(PlayerPrefs.GetInt(jewelNumKey));
        setMessage(data);
    }
}
