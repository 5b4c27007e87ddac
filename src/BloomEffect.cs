using UnityEngine;

/// <summary>
/// Bloom on the main camera: the colour follows the current ball, the intensity rises in combo
/// (super) state.
/// </summary>
public class BloomEffect : MonoBehaviour
{
    public static BloomEffect Instance;

    public Color bloomColor;//泛光颜色

    public float normalIntensity = 1;//正常泛光强度

    public float superIntensity = 2;//连击泛光强度

    public float intensity = 1;

    public bool Is_super;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 根据球id设置泛光颜色
    /// </summary>
    /// <param name="ballId"></param>
    public void setMessage(int ballId)
    {
        bloomColor = ColorConfig.Instace.ColorCount[ballId - 1].color[3];
    }

    public void NormalSkinButtonState()
    {
        Is_super = false;
        intensity = normalIntensity;
    }

    public void SuperSkinButtonState()
    {
        Is_super = true;
        intensity = superIntensity;
    }
}
