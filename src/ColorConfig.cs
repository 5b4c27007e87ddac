/*
 * Holds color sets, ball models, sprites and basket glow colors set in the Inspector, reachable
 * through the static Instace that Awake sets.
 */
using UnityEngine;

public class ColorConfig : MonoBehaviour
{
    //---------------颜色------------
    [SerializeField]
    [Header("0：背景霸体色；1: 涂鸦超级状态发光颜色;2：霸体状态下球发光颜色；3:泛光颜色")]
    public intColor[] ColorCount;

    [SerializeField]
    [Header("球的模型")]
    public GameObject[] Game_bject;

    [Header("球的贴图")]
    public Sprite[] BallSprite;
    [Header("主题贴图")]
    public Sprite[] ranhingSptrte;

    [Header("篮筐发光色(主题ID)")]
    public Color[] BasketryGlow;
    //单例模式
    public static ColorConfig Instace;



    [System.Serializable]
    public class intColor
    {
        /// <summary>
        /// BGControlColorController reads color[0] and color[1], so each entry needs at least two
        /// colors.
        /// </summary>
        public Color[] color;
    }

    private void Awake()
    {
        
        Instace = this;
    }




}
