/*
 * Makes a pickup that reacts to objects tagged Ball. On contact it plays its sound, adds 10 to
 * everyJewelnum, then rises and fades before deactivating itself and clearing Is_random.
 */
using DG.Tweening;
using UnityEngine;


public class JewelMove : GameControer
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
        // A pickup turns this collider off, so turning it back on at activation lets the same
        // object be collected again.
        GetComponent<SphereCollider>().enabled = true;
 
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag =="Ball")
        {
            //碰撞金币
            Debug.Log("触发了");
            GetComponent<AudioSource>().Play();

            transform.DOMoveY(transform.position.y + 2,0.5f).OnComplete(() => {

                //游戏特效关闭
                gameObject.SetActive(false);
                //钻石镜头关闭
                Is_random = false;

            });

            transform.GetComponent<SpriteRenderer>().DOFade(0, 0.5f).OnComplete(() => {

            }) ;
            everyJewelnum += 10;
            GetComponent<SphereCollider>().enabled = false;

        }
    }
}
