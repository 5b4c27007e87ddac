/*
 * Controls how the basket looks and switches gravity. Awake caches material instances for the
 * backboard, both net sides, the cage and the glow, and hides the glow. Start tints the glow by
 * the theme id saved in PlayerPrefs. ControlColor dims all five materials for a second before
 * ReductionColor restores them; GlowBasketry and OFFGlow fade the glow; raySphere sets global
 * gravity by whether a ball is near a point. Update puts the cage back at ballLocatpos every five
 * seconds.
 */
using DG.Tweening;
using UnityEngine;

public class ControlColorController :GameControer
{
    public static ControlColorController Instance;
    //legb背景版颜色
    Color normalColor = Color.white;
    //黑的
    Color darkColor = new Color(0, 0, 0, 0.7f);
    //篮板
    Material Backboard;
    //篮网正面
    Material Basketry01;
    //篮网背面
    Material Basketry02;
    //笼子
    Material Cage;
    //背后发光
    Material BasketryGlow;
    //发光
    GameObject Glow;

    public Color BasketryGlowColor;


    //筐筐遮罩
    GameObject ballFloor;

    //射线的中心点
    GameObject ray_game;

    private GameObject ballPlane;

    Cloth MY_Cloth;


    //计时器
    float ballPlaneTime;
    public Vector3 ballLocatpos;


    public float radius;

    private void Awake()
    {
        Instance = this;

        Backboard = GetComponent<MeshRenderer>().material;
        Basketry01 = transform.Find("BaskeNet/Quad").GetComponent<MeshRenderer>().material;
        Basketry02 = transform.Find("BaskeNet/frame").GetComponent<MeshRenderer>().material;
        Cage = transform.Find("BaskeNet/Plane").GetComponent<SkinnedMeshRenderer>().material;
        BasketryGlow = transform.Find("BaskeNet/Glow").GetComponent<MeshRenderer>().material;
        Glow = transform.Find("BaskeNet/Glow").gameObject;
        Glow.SetActive(false);

        ballPlane = transform.Find("BaskeNet/Plane").gameObject;
    }

    public void setmessage(SphereCollider collider)
    {
        MY_Cloth = transform.Find("BaskeNet/Plane").GetComponent<Cloth>();

        // Cloth collider slot 1 is overwritten, so the cloth must already have at least two
        // sphere-collider pairs.
        // sphereColliders hands out a copy, so the changed pairs are written back.
        ClothSphereColliderPair[] pairs = MY_Cloth.sphereColliders;
        pairs[1].first = collider;
        pairs[1].second = collider;
        MY_Cloth.sphereColliders = pairs;

        Debug.Log("执行啦");
    }

    // Start is called before the first frame update
    void Start()
    {
        ray_game = transform.Find("ray").gameObject;
        //篮球框筐Id
        BasketryGlowColor = ColorConfig.Instace.BasketryGlow[PlayerPrefs.GetInt(themeDataIdKey) - 1];
        BasketryGlow.color = BasketryGlowColor;
    }

    public void IsGlowfalse(int new_doubleHit)
    {
        // The glow is hidden only for hit counts under 2. Larger counts leave it as it is.
        if (new_doubleHit < 2)
        {
            Glow.SetActive(false);

        }
    }

    // Update is called once per frame
    void Update()
    {
        //设置球进入篮筐遮罩层
        if (ballPlane !=null)
        {

            ballPlaneTime += Time.deltaTime;
            if (ballPlaneTime > 5)
            {
                // Time past 5 seconds is dropped, and the reset happens whether or not the cage
                // has moved.
                ballPlaneTime = 0;
                ballPlane.transform.localPosition = ballLocatpos;
            }

        }

    }

    public void raySphere(Vector3 star_V3)
    {
        Collider[] colliders = Physics.OverlapSphere(star_V3, radius, 9 << LayerMask.NameToLayer("Ball"));
        if (colliders.Length > 0)
        {
            Debug.Log("重力比变小了");
            // Physics.gravity is global, so this changes every rigidbody in the scene: -10 while
            // something on the mask is within radius of the point, -100 otherwise.
            Physics.gravity = new Vector3(0, -10, 0);
        }
        else
        {
            Physics.gravity = new Vector3(0, -100, 0);


        }




    }
    //开启钻石下落时候篮筐发光
    public void GlowBasketry()
    {
        Glow.SetActive(true);
        BasketryGlow.DOFade(1, 0.2f);


    }
    //关闭钻石下落时候篮筐发光
    public void OFFGlow()
    {
        BasketryGlow.DOFade(0, 0.2f);
        Glow.SetActive(false);
    }

    public void ControlColor()
    {

        Backboard.DOColor(darkColor, 0.2f);
        Basketry01.DOColor(darkColor, 0.2f);
        Basketry02.DOColor(darkColor, 0.2f);
        Cage.DOColor(darkColor, 0.2f);
        BasketryGlow.DOColor(darkColor, 0.2f);




        Invoke("ReductionColor", 1f);
    }

    void ReductionColor()
    {

        Backboard.DOColor(normalColor, 0.2f);
        Basketry01.DOColor(normalColor, 0.2f);
        Basketry02.DOColor(normalColor, 0.2f);
        Cage.DOColor(normalColor, 0.2f);
        // The glow material goes back to the theme color, not to white.
        BasketryGlow.DOColor(BasketryGlowColor, 0.2f);



    }
}
