/*
 * Wobbles the basket when an object tagged Ball hits it. A hit slower than 20 swings the net, and
 * a faster one swings the whole basket. Each swing is a 0.1-second rotation to rightLift and back.
 */
using DG.Tweening;
using UnityEngine;

public class RotateBasket : MonoBehaviour
{   //网
    public Transform NetTransFrom;
    //篮筐本身
    public Transform BlsdketTransfrom;

    public Vector3 rightLift;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //碰撞后的球
    public void OnCollisionEnter(Collision other)
    {
        if (other.collider && other.gameObject.tag== "Ball")
        {
            Rigidbody ball_rigibody = other.gameObject.GetComponent<Rigidbody>();
            //速度小于20时候执行
            if (ball_rigibody.velocity.magnitude < 20f)
            {

                // Two Yoyo loops go out and back. The world rotation is zeroed at the end, and
                // NetTramsfromVector also zeroes it 0.1 seconds in, at the turnaround.
                NetTransFrom.DOLocalRotate(rightLift, 0.1f, RotateMode.Fast).SetLoops(2, LoopType.Yoyo).OnComplete(() => {

                    NetTransFrom.eulerAngles = Vector3.zero;
                } );



                Invoke("NetTramsfromVector", 0.1f);



            }

            else
            {
                
                BlsdketTransfrom.DOLocalRotate(rightLift, 0.1f, RotateMode.Fast).SetLoops(2, LoopType.Yoyo).OnComplete(() => {

                    BlsdketTransfrom.eulerAngles = Vector3.zero;
                } );
            }

        }

     
    }

    public void NetTramsfromVector()
    {
        NetTransFrom.eulerAngles = Vector3.zero;
    }

}
