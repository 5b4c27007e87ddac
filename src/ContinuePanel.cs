using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty panel; all behaviour comes from UiContro.
/// </summary>
public class ContinuePanel : UiContro
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
