using UnityEngine;

/// <summary>
/// Effect list on "Eff_parnt": each effect is a child named after it.
/// </summary>
public class EffMessage : MonoBehaviour
{
    /// <summary>
    /// 在指定位置重新播放特效
    /// </summary>
    /// <param name="name"></param>
    /// <param name="pos"></param>
    public void efflistPlayer(string name, Vector3 pos)
    {
        GameObject eff = transform.Find(name).gameObject;
        eff.transform.position = pos;
        // Turning it off and on restarts the effect even while it is still playing.
        eff.SetActive(false);
        eff.SetActive(true);
    }
}
