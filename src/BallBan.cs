/*
 * Each frame, this object is placed at lanBan's x plus the num offset, with y fixed at -9 and z
 * fixed at 15; it stays where it is while lanBan is unset.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class BallBan : GameControer
{
    public static BallBan BanllInstans;//单例
    private DOTweenAnimation BallAnimation;

    public  GameObject lanBan;
    public  int num;

    void Start()
    {
        
    }
    void Update()
    {
        if( lanBan != null)
        {
            transform.position = new Vector3(lanBan.transform.position.x + num, -9, 15f);

        }
        

    }
}
