/*
 * Holds two types. MyTransForm is a component that, while the shared static flag is_text is set,
 * moves its object down and stretches it along z every frame. clTimerBezierCurve is a time-driven
 * cubic Bezier evaluator: a caller advances it by passing elapsed seconds to run or runReverse and
 * checks progress with isFinished and GetRate.
 */
using DG.Tweening;
using UnityEngine;

public class MyTransForm : MonoBehaviour
{
    public Matrix4x4 matrix;
    public Vector4 v;
    public Vector4 m;
    /// <summary>
    /// Static, so setting it starts or stops the motion on every MyTransForm at once.
    /// </summary>
    public static bool is_text = false;

    void Start()
    {
        matrix.SetTRS(transform.position, transform.rotation, transform.localScale);

    }


    /// <summary>
    /// Each call moves the object down 0.005 local units and adds 0.001 to its z scale; the steps
    /// are not scaled by frame time, so the speed follows the frame rate.
    /// </summary>
    void MyTranslate()
    {
        v = new Vector4(transform.localScale.x, transform.localScale.y, transform.localScale.z, 1);//缩放
        m = new Vector4(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z, 1);//坐标
        matrix = Matrix4x4.identity;
        matrix.m00 = 1;
        matrix.m11 = 1;
        matrix.m22 = 0.001f;

        matrix.m13 = 0.005f;

        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - matrix.m13, transform.localPosition.z);//坐标变化
        transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z + matrix.m22);//缩放变化
    }

    // Update is called once per frame
    void Update()
    {
        if (is_text == true)
        {
            MyTranslate();
        }
    }
}
#region 贝赛尔
/// <summary>
/// 三阶贝塞尔曲线
/// </summary>
public class clTimerBezierCurve
{
    public Vector3 mvBeginPoint;
    public Vector3 mvPathPoint1;
    public Vector3 mvPathPoint2;
    public Vector3 mvEndPoint;
    /// <summary>
    /// Elapsed time shared by run and runReverse; reset puts it back to 0 so the curve can be
    /// replayed.
    /// </summary>
    float mfCurTime;
    float mfAllTime;
    public bool mbIsStarted;
    public bool mbIsFinished;
    public clTimerBezierCurve(float _fTime, Vector3 _vBeginPoint, Vector3 _vPathPoint1, Vector3 _vPathPoint2, Vector3 _vEndPoint)
    {
        mvBeginPoint = _vBeginPoint;
        mvPathPoint1 = _vPathPoint1;
        mvPathPoint2 = _vPathPoint2;
        mvEndPoint = _vEndPoint;

        mbIsStarted = false;
        mbIsFinished = false;

        mfCurTime = 0;
        mfAllTime = _fTime;
    }

    public void reset()
    {
        mbIsStarted = false;
        mbIsFinished = false;
        mfCurTime = 0;
    }

    public Vector3 run(float _fSecTime)
    {
        if (mbIsFinished) return mvEndPoint;
        mfCurTime += _fSecTime;
        // Once the accumulated time reaches the duration, the result snaps to the exact end point;
        // e.g. duration 0.5 with steps of 0.2 gives t 0.4, then t 0.8, then 0.6 >= 0.5 and the end
        // point.
        if (mfCurTime >= mfAllTime)
        {
            mfCurTime = mfAllTime;
            mbIsFinished = true;
            return mvEndPoint;
        }

        float t = mfCurTime / mfAllTime;
        float mt = 1 - t;
        Vector3 v = Mathf.Pow(mt, 3) * mvBeginPoint + 3 * Mathf.Pow(mt, 2) * t * mvPathPoint1 + 3 * Mathf.Pow(t, 2) * mt * mvPathPoint2 + Mathf.Pow(t, 3) * mvEndPoint;
        return v;
    }

    /// <summary>
    /// Uses the same clock as run with the weights swapped, so t = 0 yields mvEndPoint and t = 1
    /// yields mvBeginPoint.
    /// </summary>
    public Vector3 runReverse(float _fSecTime)
    {
        if (mbIsFinished) return mvBeginPoint;
        mfCurTime += _fSecTime;
        if (mfCurTime >= mfAllTime)
        {
            mfCurTime = mfAllTime;
            mbIsFinished = true;
            return mvBeginPoint;
        }

        float t = mfCurTime / mfAllTime;
        float mt = 1 - t;
        Vector3 v = Mathf.Pow(t, 3) * mvBeginPoint + 3 * Mathf.Pow(t, 2) * mt * mvPathPoint1 + 3 * Mathf.Pow(mt, 2) * t * mvPathPoint2 + Mathf.Pow(mt, 3) * mvEndPoint;
        return v;
    }


    public bool isFinished()
    {
        return mbIsFinished;
    }

    public bool isStarted()
    {
        return mbIsStarted;
    }

    /// <summary>
    /// Progress as a fraction from 0 to 1, clamped at 1.
    /// </summary>
    public float GetRate()
    {
        if (mbIsFinished)
        {
            return 1;
        }
        float rate = mfCurTime / mfAllTime;
        if (rate > 1)
        {
            rate = 1;
        }
        return rate;
    }
}
#endregion
