/*
 * Pops up a quit/return dialog that animates its two buttons in each time it is enabled, then
 * freezes game time after 0.3 s. Quitting closes the application. Returning restores time and
 * plays the buttons out. After 0.3 s it hides the panel and resets the shared Canvas sorting order
 * to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class QuitPanel : UiContro
{
    private Button quitButton;
    private Button returnButton;
    private DOTweenAnimation quitButtonAnmation;
    private DOTweenAnimation returnButtonAnmation;
    private UiContro uicon;
    private string panelName; //要打开的界面名称
    /// <summary>
    /// Start runs once, after the first OnEnable, so the buttons are already cached and each
    /// listener is added only once.
    /// </summary>
    private void Start()
    {

        quitButton.onClick.AddListener(quitButtonOnclick);
        returnButton.onClick.AddListener(ReturnButtoOnClick);
    }
    private void OnEnable()
    {
        uicon =GameObject.Find("Canvas").GetComponent<UiContro>();
        quitButton = getChildGame(transform,"QuitButton").GetComponent<Button>();
        returnButton = getChildGame(transform, "ReturnButton").GetComponent<Button>();
        // Turned back on here because gameFalse turns it off when the panel closes.
        returnButton.enabled = true;
        quitButtonAnmation = quitButton.transform.GetComponent<DOTweenAnimation>();
        returnButtonAnmation = returnButton.transform.GetComponent<DOTweenAnimation>();
        quitButtonAnmation.DORestart(true);
        returnButtonAnmation.DORestart(true);
        quitButtonAnmation.DOPlayForward();
        returnButtonAnmation.DOPlayForward();
        // Waits 0.3 s so the pop-in tweens can play before the time scale is set to 0.
        StartCoroutine(timeScaleZero(0.3f, 0));
    }
    public void quitButtonOnclick()
    {
        OnClickExitBtn();
    }
    public void ReturnButtoOnClick()
    {
        Time.timeScale = 1;
        // A return within the 0.3 s pop-in also stops the pending freeze.
        StopAllCoroutines();
        quitButtonAnmation.DOPlayBackwards();
        returnButtonAnmation.DOPlayBackwards();
        StartCoroutine(gameFalse(0.3f));
    }
    private IEnumerator gameFalse(float time)
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
        uicon.GetComponent<Canvas>().sortingOrder = 0;
        returnButton.enabled = false;
    }
    private IEnumerator timeScaleZero(float time ,int timeSclce)
    {
        yield return new WaitForSeconds(time);
        Time.timeScale = timeSclce;
    }

    private void OnClickExitBtn()
    {
        Application.Quit();
    }
}
