/*
 * Plays a coin reward animation. The constructor creates a fixed pool of six coin objects once.
 * Each Init splits a coin amount across those objects and puts them back at the start point. Every
 * frame the owner calls Run with the elapsed seconds, and each coinsUnit pops upward while
 * growing, flies along a random cubic Bezier path to the target, then reports a counted value. Run
 * adds those values to the starting amount and fires the finish callback once the sum equals the
 * starting amount plus the added amount. Realease hides the root and drops the units, but the
 * pooled objects stay for reuse.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

//金币动画
//挂在manager上的updata里即可
public class CoinsAmt
{
    private GameObject prefab;
    public GameObject root;

    /// <summary>
    /// Pool created once in the constructor; Init reuses these objects by index, so the list must
    /// hold at least coinsNum entries.
    /// </summary>
    private List<GameObject> coinsObList;

    private Vector3 beginPos;
    private Vector3 aimPos;
    private Text coinsLabel;

    private List<coinsUnit> coinsList;
    /// <summary>
    /// Set to 6 in the constructor; the pool size, the share split in Init and the left/right
    /// grouping all derive from it.
    /// </summary>
    int coinsNum;
    /// <summary>
    /// Invoked once by Run when the animation completes and then cleared, so another call after a
    /// later Init needs SetFinishCallBack first.
    /// </summary>
    Action finishCallBack;

    int beginCoins;

    int addCoins;
    bool isFinished;

    /// <summary>
    /// Sum of the unit values from the latest Run, without beginCoins; read through GetUnitTotal.
    /// </summary>
    int totalNum;
    public CoinsAmt(GameObject _prefab, GameObject _root, Text coinLabel, Vector3 begin, Vector3 aim, Action cb = null)
    {
        coinsNum = 6;
        root = _root;
        coinsObList = new List<GameObject>();
        finishCallBack = cb;
        for (int i = 0; i < coinsNum; ++i)
        {
            GameObject tempOb = GameObject.Instantiate(_prefab);
            // worldPositionStays false keeps the prefab's local transform values under root.
            tempOb.transform.SetParent(root.transform, false);
            tempOb.SetActive(false);
            coinsObList.Add(tempOb);
        }
        prefab = _prefab;
        coinsLabel = coinLabel;
        beginPos = begin;
        aimPos = aim;
        root.SetActive(false);
        coinsList = new List<coinsUnit>();
    }

    public void SetFinishCallBack(Action cb)
    {
        finishCallBack = cb;
    }
    public void ResetLabel(Text text)
    {
        coinsLabel = text;
    }
    public void ResetPos(Vector3 begin, Vector3 aim)
    {
        beginPos = begin;
        aimPos = aim;
    }

    public void Init(int _beginCoin, int getCoin, Action cb)
    {
        root.SetActive(true);
        beginCoins = _beginCoin;
        addCoins = getCoin;
        // Splits getCoin into five equal integer shares plus a last share that takes the
        // remainder; e.g. getCoin 100 gives unitCoin 16 and lastNum 100 - 5 * 16 = 20, so the
        // shares add back to exactly 100.
        int unitCoin = getCoin / coinsNum;
        int lastNum = getCoin - (coinsNum - 1) * unitCoin;
        Vector3 force = new Vector3(0, 1, 0);
        coinsList.Clear();
        for (int i = 0; i < coinsNum - 1; ++i)
        {
            coinsObList[i].SetActive(true);
            coinsObList[i].transform.position = beginPos;
            // Coins at indexes below coinsNum / 2 (0, 1, 2) bow to the left and the rest to the
            // right; cb goes to every unit, so it runs once per coin as that coin lands.
            coinsList.Add(new coinsUnit(coinsObList[i], unitCoin, force, i < coinsNum / 2, aimPos, cb));
        }

        coinsObList[coinsNum - 1].SetActive(true);
        coinsObList[coinsNum - 1].transform.position = beginPos;
        // The last coin carries the remainder share and always bows right.
        coinsList.Add(new coinsUnit(coinsObList[coinsNum - 1], lastNum, force, false, aimPos, cb));
        isFinished = false;
    }

    //ture为结束
    public bool Run(float SecTime)
    {
        if (isFinished)
        {
            return true;
        }
        totalNum = 0;
        int no = beginCoins;
        for (int i = 0; i < coinsList.Count; ++i)
        {
            int tempNo = coinsList[i].Run(SecTime);
            no += tempNo;
            totalNum += tempNo;
        }
        // A landed unit returns its counted value and a flying one returns 0, so this equality
        // holds only once every unit reports its full share.
        isFinished = (no == beginCoins + addCoins);
        if (isFinished)
        {
            if (finishCallBack != null)
            {
                finishCallBack();
            }
            // Cleared so that the same callback cannot fire a second time.
            finishCallBack = null;
        }
        return isFinished;
    }

    /// <summary>
    /// 获取此时总数量
    /// </summary>
    /// <returns></returns>
    public int GetUnitTotal()
    {
        return totalNum;
    }

    public void Realease()
    {
        // The pooled coin objects stay under root, and a later Init reactivates them.
        coinsList.Clear();
        root.SetActive(false);
    }

    //是否已经完成
    public bool CheckIsFinished()
    {
        return isFinished;
    }
    //需要动画逻辑，故单独一个类了
    public class coinsUnit
    {
        Rigidbody2D rigibody;
        clTimerBezierCurve tbc;
        clTimerBetweenValue tbv; //金币飞行用计时器
        clTimerBetweenValue boomScale;
        GameObject obj;
        int AddCoinNum;
        bool isLeft;
        bool isStart;
        bool isFinish;
        Vector3 aimPos;
        Action callback;

        /// <summary>
        /// Upward launch speed for the pop phase; addSpeedValue = -5 / 0.4 = -12.5 per second
        /// brings it to zero after 0.4 s, the same length given to boomScale.
        /// </summary>
        float speedValue;
        float addSpeedValue;
        Vector3 speedDir;
        public coinsUnit(GameObject _obj, int _coinNum, Vector3 force, bool _isLeft, Vector3 _aimPos, Action cb)
        {
            speedDir = force;
            speedValue = 5f;
            addSpeedValue = -speedValue / 0.4f;
            
            obj = _obj;
            AddCoinNum = _coinNum;
            isLeft = _isLeft;
            isStart = false;
            isFinish = false;
            _obj.transform.localScale = Vector3.one;
            // Constructed with 0.5 s and the range 0 to this coin's share; after landing, Run
            // reports this timer's values.
            tbv = new clTimerBetweenValue(0.5f, 0, _coinNum);
            boomScale = new clTimerBetweenValue(0.4f, 1, 2);
            aimPos = _aimPos;
            callback = cb;
        }

        /// <summary>
        /// Builds the flight path from the coin's position after the pop to AimPos. tempV2 is tempV
        /// turned 90 degrees about z, a sideways direction, and left coins get positive p and pl
        /// while right coins get negative ones. Example: start (0,0,0), aim (0,10,0), left coin
        /// with p 0.2, pl 0.02 and end 0.8 gives tempV2 (-10,0,0), aimV1 (-2,2,0) and aimV2
        /// (-2,8,0).
        /// </summary>
        public void InitRun(Vector3 AimPos)
        {
            Vector3 tempV = AimPos - obj.transform.position;
            Quaternion quaternion = Quaternion.AngleAxis(90, Vector3.forward);
            Matrix4x4 matr = Matrix4x4.TRS(Vector3.zero, quaternion, Vector3.one);
            Vector3 tempV2 = matr.MultiplyVector(tempV);

            float pl = (isLeft ? 1 : -1) * UnityEngine.Random.Range(0f, 0.04f);
            float p = (isLeft ? 1 : -1) * UnityEngine.Random.Range(0, 0.25f);
            float end = UnityEngine.Random.Range(0.5f, 1.0f);
            Vector3 aimV1 = obj.transform.position + tempV.normalized * tempV.magnitude * p + tempV2 * tempV.magnitude * pl;
            Vector3 aimV2 = obj.transform.position + tempV.normalized * tempV.magnitude * end + tempV2 * tempV.magnitude * pl;
            // Each flight lasts a random 0.4 to 0.6 seconds.
            tbc = new clTimerBezierCurve(UnityEngine.Random.Range(0.4f, 0.6f), obj.transform.position, aimV1, aimV2, AimPos);
        }

        /// <summary>
        /// Advances the coin through pop, flight and counting, and returns its counted value, which
        /// stays 0 until the coin has landed.
        /// </summary>
        public int Run(float SecTime)
        {
            if (isFinish)
            {
                if (tbv.isFinished())
                {
                    return (int)tbv.mfEndValue;
                }
                else
                {
                    return (int)tbv.fRun(SecTime);
                }
            }
            else
            {
                if (!isStart)
                {
                    
                    // Pop phase: the coin moves up at the slowing speed while its scale follows
                    // boomScale; once boomScale reports finished, the path starts from wherever
                    // the coin stopped.
                    obj.transform.position = obj.transform.position + speedDir * speedValue*SecTime;
                    obj.transform.localScale = Vector3.one * boomScale.fRun(SecTime);
                    speedValue += addSpeedValue * SecTime;
                    if (boomScale.isFinished())
                    {
                        InitRun(aimPos);
                        isStart = true;
                    }
                }
                else
                {
                    Vector3 befPos = obj.transform.position;
                    Vector3 tempV3 = tbc.run(SecTime);
                    obj.transform.position = tempV3;

                    // Turns the coin so its local up axis points along the step just taken.
                    // Vector3.Angle is unsigned, and the cross product's z is -x, negative when
                    // the step goes right, which flips the angle into a clockwise turn.
                    Vector3 InsDir = tempV3 - befPos;
                    float angle = Vector3.Angle(Vector3.up, InsDir);
                    if (Vector3.Cross(Vector3.up, InsDir).z < 0)
                    {
                        angle = -angle;
                    }
                    obj.transform.eulerAngles = new Vector3(0, 0, angle);
                    // Scales from 2, the size reached at the end of the pop, back down to 1 over
                    // the flight.
                    obj.transform.localScale = Vector3.one * Mathf.Lerp(2, 1, tbc.GetRate());
                    if (tbc.isFinished())
                    {
                        isFinish = true;
                        // Hidden on landing; from the next call on, Run only reports tbv values.
                        obj.SetActive(false);
                        if (callback != null)
                        {
                            callback();
                        }
                    }
                }
            }
            return 0;
        }
    }
}
