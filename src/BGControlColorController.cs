/*
 * Drives the glow shader values of the background and its Graffiti child. Setting isSuper (the Q
 * key also sets it) ramps _SwitchingMap up for about a second, then hands over to isoff, which
 * fades both materials back down; the W key flashes the Eff_ShanGuang child. setDouble sets how
 * bright the graffiti ends that fade. setCotorMove, IsdoubleOff and Double_false share
 * double_overFloat as a countdown that stops the cycle and dims the graffiti. Glow colors come
 * from ColorConfig.Instace, looked up by the ball id saved in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BGControlColorController :GameControer
{
    //霸体背景色
   public Color BaseColor;    // 0
    //霸子的基础色
    public Color tuyaBaseColor;
    //霸体高亮色
    public Color SuperColor;    // 1
    //背登颜色
    private Material BGMaterial;
    //高亮发光色
    public Color TuyaSuperColor;    // 2
    //原始发光色
    public Color TuyaBaseColor01; // 3

    public static BGControlColorController Instace;

    public bool isWhite;
    public bool isSuper;
    public bool isoff;
    public bool IsdoubleOff;


    float times = 0;
    float double_liangDu=0;
    Material TuyaMaterial;

    float touMing_flot;
    float liangDu_flot;

    GameObject eff_shanGuang;

    float times_off = 1;

    float double_overFloat = 0.5f;

    private void Awake()
    {

        
        Instace = this;
        // Reading .material gives this renderer its own material instance, so the shader values
        // set later change only this background.
        BGMaterial = GetComponent<MeshRenderer>().material;
        TuyaMaterial = getChildGame(transform, "Graffiti").GetComponent<MeshRenderer>().material;





    }

    //设置背景颜色
    public void BgControerBallData(int id)
    {
        // Ids start at 1, so id 1 reads entry 0. Only color[0] is taken here, as the glow for the
        // next super cycle, and the material goes back to BaseColor.
        SuperColor = ColorConfig.Instace.ColorCount[id - 1].color[0];
        BGMaterial.color = BaseColor;


    }

    // Start is called before the first frame update
    void Start()
    {



        SuperColor = ColorConfig.Instace.ColorCount[PlayerPrefs.GetInt(BallDataIdKey) - 1].color[0];
        TuyaSuperColor = ColorConfig.Instace.ColorCount[PlayerPrefs.GetInt(BallDataIdKey) - 1].color[1];
        tuyaBaseColor = new Color(0.5f, 0.5f, 0.5f, 1);
        BaseColor = BGMaterial.color;


        eff_shanGuang = getChildGame(transform, "Eff_ShanGuang");




    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.W))
        {
            isWhite = true;
            
        }

        if (Input.GetKeyDown(KeyCode.Q))
        {

            isSuper = true;


        }





    }

    public void effShanBaiFalse()
    {
        eff_shanGuang.SetActive(false);
    }

    private void FixedUpdate()
    {
        if (isSuper)
        {
            isoff = false;
            // In FixedUpdate, Time.deltaTime is the fixed step. _SwitchingMap reaches 1 once times
            // reaches 0.25, because Lerp clamps times*4 above 1.
            times += Time.deltaTime;
            TuyaMaterial.SetFloat("_SwitchingMap", 1);
            BGMaterial.SetFloat("_SwitchingMap", Mathf.Lerp(0, 1, times * 4f));
            TuyaMaterial.SetFloat("_Emission", 0.6f);
            touMing_flot = 1;
            liangDu_flot = 0.6f;
           BGMaterial.SetColor("_SuperColor", SuperColor);
            // After about one second, control passes to the fade-out branch below, which runs in
            // this same step.
            if (times >= 1)
            {
                isSuper = false;
                isoff = true;
                times = 0;
            }

        }

        if (isoff)
        {



            times_off -= Time.deltaTime;
            TuyaMaterial.SetFloat("_SwitchingMap", times_off);
            BGMaterial.SetFloat("_SwitchingMap", times_off);
            // Emission moves between 0.6 at the start of the fade-out and double_liangDu*3 at its
            // end.
            TuyaMaterial.SetFloat("_Emission", Mathf.Lerp(double_liangDu*3, 0.6f, times_off));
            touMing_flot = times_off;
            liangDu_flot = double_liangDu;
            
            if (times_off <= 0)
            {
                isoff = false;
                times_off = 1;
            }


        }

        if (isWhite)
        {

            eff_shanGuang.SetActive(true);
            isWhite = false;
            // Clearing the flag at once gives one flash per setting. effShanBaiFalse hides the
            // effect one second later.
            Invoke("effShanBaiFalse",1f);
        }

        if (IsdoubleOff)
        {
            // While set, this cancels the ramp and the fade on every step. Double_false also
            // counts double_overFloat down, so running both ends the countdown sooner.
            isSuper = false;
            isoff = false;
            double_overFloat -= Time.deltaTime;
            if (double_overFloat <=0)
            {
                IsdoubleOff = false;
            }
           

        }
    }

    public IEnumerator Double_false()
    {
        while (double_overFloat > 0)
        {

            // Lerp(0, x, t) is x*t. Starting at t 0.5, the graffiti drops to half its recorded
            // level, then loses a tenth of that level every 0.1 seconds.
            TuyaMaterial.SetFloat("_SwitchingMap", Mathf.Lerp(0, touMing_flot, double_overFloat));
            TuyaMaterial.SetFloat("_Emission", Mathf.Lerp(0, liangDu_flot, double_overFloat));

            double_overFloat -= 0.1f;
            yield return new WaitForSeconds(0.1f);


        }
      

    }

    //释放霸体时候的关闭
    public void SwitchingMapBG()
    {
        TuyaMaterial.SetFloat("_Emission", 0f);
        TuyaMaterial.SetFloat("_SwitchingMap", 0f);
        BGMaterial.SetFloat("_SwitchingMap", 0f);


    }

    public void setDouble(int doubleNum)
    {
        if (doubleNum >= 10)
        {
            doubleNum = 10;
        }
        // Counts above 10 are clamped. A count of 5 gives 0.2; 10 gives 0.7, so the fade ends at
        // emission 2.1; counts under 3 give a negative value.
        double_liangDu = doubleNum*0.1f - 0.3f;
    }

    public void setCotorMove()
    {
        double_overFloat = 0.5f;
        touMing_flot = 0;
        liangDu_flot = 0;

    }
}
