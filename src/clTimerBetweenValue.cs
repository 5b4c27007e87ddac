/// <summary>
/// Interpolates a float or a Vector3 between a begin and an end value as elapsed seconds are fed
/// in. The blend weight is mfCurTime divided by mfAllTime. Each run method adds the caller's delta
/// and then does one of two things: it clamps and marks the timer finished, or, when looping, it
/// wraps the time and flips mbIsForward so the output ping-pongs between the two ends. The Reverse
/// methods invert the rate so output starts from the end value. The TimeLimit methods also count
/// completed legs against mAimCircleTime and stop once that count is reached. The float and Vector3
/// paths share the same time, direction and finish fields, and the reset methods rewind that shared
/// state so one instance can be reused.
/// </summary>
public class clTimerBetweenValue
{
    public enum TE_TBV_TYPE
    {
        eFloat,
        eVector
    }

    /// <summary>
    /// Set by each constructor to record whether a float pair or a Vector3 pair was supplied.
    /// </summary>
    private TE_TBV_TYPE meType;
    /// <summary>
    /// Elapsed time within the current leg; after a run call it lies in 0..mfAllTime, and mfCurTime
    /// / mfAllTime is the interpolation rate.
    /// </summary>
    public float mfCurTime;
    private float mfAllTime;
    public float mfBeginValue;
    public float mfEndValue;
    public UnityEngine.Vector3 mvBeginValue;
    public UnityEngine.Vector3 mvEndValue;
    public bool mbIsFinished;
    public bool mbIsStarted;

    /// <summary>
    /// Incremented each time a non-looping run clamps at the end; every reset method sets it back
    /// to zero.
    /// </summary>
    public int miFinished;

    public bool mbIsLoop;
    /// <summary>
    /// When false the rate is mirrored to 1 - rate, so a looping timer travels back from end to
    /// begin on alternate legs.
    /// </summary>
    public bool mbIsForward;

    /// <summary>
    /// Number of legs the TimeLimit methods run before finishing; each wrap of mfCurTime counts as
    /// one leg, so a full there-and-back trip is two.
    /// </summary>
    public int mAimCircleTime;
    public int mCurCircleTime;

    /// <summary>
    /// Starts at time zero moving forward; the Vector3 pair keeps its default zero values.
    /// </summary>
    public clTimerBetweenValue(float _fAllTime, float _fBeginValue, float _fEndValue, bool _bLoop = false)
    {
        meType = TE_TBV_TYPE.eFloat;

        mfCurTime = 0.0f;
        mfAllTime = _fAllTime;
        mfBeginValue = _fBeginValue;
        mfEndValue = _fEndValue;
        mbIsFinished = false;
        mbIsStarted = false;

        mbIsLoop = _bLoop;
        mbIsForward = true;
    }

    /// <summary>
    /// Starts at time zero moving forward; the float pair keeps its default zero values.
    /// </summary>
    public clTimerBetweenValue(float _fAllTime, UnityEngine.Vector3 _vBeginValue, UnityEngine.Vector3 _vEndValue, bool _bLoop = false)
    {
        meType = TE_TBV_TYPE.eVector;

        mfCurTime = 0.0f;
        mfAllTime = _fAllTime;
        mvBeginValue = _vBeginValue;
        mvEndValue = _vEndValue;
        mbIsFinished = false;
        mbIsStarted = false;

        mbIsLoop = _bLoop;
        mbIsForward = true;
    }

    //設定想跑幾圈
    public void SetCircleTime(int time)
    {
        // Also clears the leg counter so the new target is counted from zero.
        mAimCircleTime = time;
        mCurCircleTime = 0;
    }

    /// <summary>
    /// Rewinds progress and direction only; the begin/end values, the duration, the loop flag and
    /// the circle target are kept.
    /// </summary>
    public void reset()
    {
        mfCurTime = 0.0f;
        mbIsFinished = false;
        mbIsStarted = false;
        miFinished = 0;

        mbIsForward = true;

        mCurCircleTime = 0;
    }

    public void resetReverseRate(float rate)
    {
        // The rate is a fraction of the duration: with mfAllTime 2 and rate 0.5, time resumes at 1
        // second, halfway through.
        mfCurTime = mfAllTime * rate;
        mbIsFinished = false;
        mbIsStarted = false;
        miFinished = 0;

        mbIsForward = true;
        mCurCircleTime = 0;
    }

    public void resetRate(float rate)
    {
        mfCurTime = mfAllTime * rate;
        mbIsFinished = false;
        mbIsStarted = false;
        miFinished = 0;

        mbIsForward = true;
        mCurCircleTime = 0;
    }

    public void resetTime(float time)
    {
        // Only the duration changes; mfCurTime keeps its value, so the current rate shifts to
        // mfCurTime over the new duration.
        mfAllTime = time;
    }

    public void resetVector(UnityEngine.Vector3 begin, UnityEngine.Vector3 end)
    {
        mvBeginValue = begin;
        mvEndValue = end;
        // reset() runs after the new pair is stored so interpolation restarts from time zero.
        reset();
    }

    public void resetFloat(float begin, float end)
    {
        mfBeginValue = begin;
        mfEndValue = end;
        reset();
    }

    //執行是否已經碰觸到時間上限
    public float fRunTimeLimit(float _fSecTime)
    {
        // Once finished, no time is added; which stored value comes back depends on mbIsForward at
        // the moment it stopped.
        if (mbIsFinished)
        {
            if (!mbIsForward)
            {
                return mfEndValue;
            }

            return mfBeginValue;
        }

        mfCurTime += _fSecTime;
        if (mfCurTime >= mfAllTime)
        {
            if (mbIsLoop)
            {
                // The loop consumes whole durations, so a large delta can skip several legs at
                // once. For example, with mfAllTime 1 and mfCurTime 2.5 it wraps twice to 0.5, and
                // the direction flips twice, ending forward.
                while (true)
                {
                    if (mfCurTime >= mfAllTime)
                    {
                        mfCurTime -= mfAllTime;
                        mbIsForward = !mbIsForward;
                        mCurCircleTime++;

                        //迴圈到達一定次數
                        if (mCurCircleTime >= mAimCircleTime)
                        {
                            // Reaching the target leg count stops the timer; setting mfCurTime to
                            // 0 lets the loop exit on its next check.
                            mbIsFinished = true;
                            mfCurTime = 0;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else
            {
                // Without looping, time is clamped to the full duration so the rate is exactly 1.
                mfCurTime = mfAllTime;
                mbIsFinished = true;
                miFinished++;
            }
        }

        // With begin 10, end 20 and a rate of 0.25, a forward leg gives 12.5, while a backward leg
        // uses 0.75 and gives 17.5.
        float fRate = mfCurTime / mfAllTime;
        if (!mbIsForward)
        {
            fRate = 1.0f - fRate;
        }

        float fValue = mfBeginValue + (mfEndValue - mfBeginValue) * fRate;
        return fValue;
    }

    /// <summary>
    /// Steps time like fRunTimeLimit, but legs are not counted here, so a looping timer never
    /// finishes.
    /// </summary>
    public float fRun(float _fSecTime)
    {
        if (mbIsFinished)
        {
            // Finishing only happens in the non-looping branch, where the clamped rate of 1 has
            // already produced the end value.
            return mfEndValue;
        }

        mfCurTime += _fSecTime;

        if (mfCurTime >= mfAllTime)
        {
            if (mbIsLoop)
            {
                while (true)
                {

                    if (mfCurTime >= mfAllTime)
                    {

                        mfCurTime -= mfAllTime;
                        mbIsForward = !mbIsForward;

                    }
                    else
                    {
                        break;
                    }
                }

            }
            else
            {
                mfCurTime = mfAllTime;
                mbIsFinished = true;
                miFinished++;
            }
        }

        float fRate = mfCurTime / mfAllTime;
        if (!mbIsForward)
        {
            fRate = 1.0f - fRate;
        }

        float fValue = mfBeginValue + (mfEndValue - mfBeginValue) * fRate;
        return fValue;
    }

    /// <summary>
    /// Pure lookup that leaves time state untouched; a rate outside 0..1 extrapolates past the
    /// ends.
    /// </summary>
    public float fGetValueByRate(float rate)
    {
        return mfBeginValue + (mfEndValue - mfBeginValue) * rate;
    }

    /// <summary>
    /// Steps time like fRun, but the rate is flipped before the direction check, so a fresh timer
    /// starts at the end value and moves toward the begin value.
    /// </summary>
    public float fRunReverse(float _fSecTime)
    {
        if (mbIsFinished)
        {
            // A non-looping reverse run finishes at rate 0, which is the begin value.
            return mfBeginValue;
        }

        mfCurTime += _fSecTime;

        if (mfCurTime >= mfAllTime)
        {
            if (mbIsLoop)
            {
                while (true)
                {

                    if (mfCurTime >= mfAllTime)
                    {

                        mfCurTime -= mfAllTime;
                        mbIsForward = !mbIsForward;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else
            {
                mfCurTime = mfAllTime;
                mbIsFinished = true;
                miFinished++;
            }
        }

        float fRate = mfCurTime / mfAllTime;

        //調整成檯面l值
        fRate = 1.0f - fRate;

        if (!mbIsForward)
        {
            fRate = 1.0f - fRate;
        }

        float fValue = mfBeginValue + (mfEndValue - mfBeginValue) * fRate;
        return fValue;
    }

    /// <summary>
    /// Vector3 counterpart of fRunTimeLimit, with the same leg counting against mAimCircleTime.
    /// </summary>
    public UnityEngine.Vector3 vRunTimeLimit(float _fSecTime)
    {
        if (mbIsFinished)
        {
            if (!mbIsForward)
            {
                return mvEndValue;
            }

            return mvBeginValue;
        }

        mfCurTime += _fSecTime;

        if (mfCurTime >= mfAllTime)
        {
            if (mbIsLoop)
            {
                while (true)
                {
                    if (mfCurTime >= mfAllTime)
                    {

                        mfCurTime -= mfAllTime;
                        mbIsForward = !mbIsForward;

                        mCurCircleTime++;

                        if (mCurCircleTime >= mAimCircleTime)
                        {
                            mfCurTime = 0;
                            mbIsFinished = true;
                        }

                    }
                    else
                    {
                        break;
                    }

                }

            }
            else
            {
                mfCurTime = mfAllTime;
                mbIsFinished = true;
                miFinished++;
            }
        }

        float fRate = mfCurTime / mfAllTime;
        if (!mbIsForward)
        {
            fRate = 1.0f - fRate;
        }

        UnityEngine.Vector3 vValue = mvBeginValue + (mvEndValue - mvBeginValue) * fRate;
        return vValue;
    }

    /// <summary>
    /// Vector3 counterpart of fRun; a looping timer keeps ping-ponging without a leg limit.
    /// </summary>
    public UnityEngine.Vector3 vRun(float _fSecTime)
    {
        if (mbIsFinished)
        {
            return mvEndValue;
        }

        mfCurTime += _fSecTime;

        if (mfCurTime >= mfAllTime)
        {
            if (mbIsLoop)
            {
                while (true)
                {

                    if (mfCurTime >= mfAllTime)
                    {

                        mfCurTime -= mfAllTime;
                        mbIsForward = !mbIsForward;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else
            {
                mfCurTime = mfAllTime;
                mbIsFinished = true;
                miFinished++;
            }
        }

        float fRate = mfCurTime / mfAllTime;

        if (!mbIsForward)
        {
            fRate = 1.0f - fRate;
        }

        UnityEngine.Vector3 vValue = mvBeginValue + (mvEndValue - mvBeginValue) * fRate;
        return vValue;
    }

    /// <summary>
    /// Vector3 lookup by rate; it does not advance or read the timer's progress.
    /// </summary>
    public UnityEngine.Vector3 VGetValueByRate(float rate)
    {
        return mvBeginValue + (mvEndValue - mvBeginValue) * rate;
    }

    /// <summary>
    /// Vector3 counterpart of fRunReverse, starting from the end vector.
    /// </summary>
    public UnityEngine.Vector3 vRunReverse(float _fSecTime)
    {
        if (mbIsFinished)
        {
            return mvBeginValue;
        }

        mfCurTime += _fSecTime;

        if (mfCurTime >= mfAllTime)
        {
            if (mbIsLoop)
            {
                while (true)
                {

                    if (mfCurTime >= mfAllTime)
                    {

                        mfCurTime -= mfAllTime;
                        mbIsForward = !mbIsForward;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else
            {
                mfCurTime = mfAllTime;
                mbIsFinished = true;
                miFinished++;
            }
        }

        float fRate = mfCurTime / mfAllTime;

        //調整成檯面l值
        fRate = 1.0f - fRate;

        if (!mbIsForward)
        {
            fRate = 1.0f - fRate;
        }

        UnityEngine.Vector3 vValue = mvBeginValue + (mvEndValue - mvBeginValue) * fRate;
        return vValue;
    }

    public bool isFinished()
    {
        return mbIsFinished;
    }
    public bool isHaveStart()
    {
        return mbIsStarted;
    }

    /// <summary>
    /// Reports progress without advancing time; a finished timer reports 1 whatever its direction.
    /// </summary>
    public float getRate()
    {
        if (mbIsFinished)
        {
            return 1.0f;
        }

        float fRate = mfCurTime / mfAllTime;

        if (fRate > 1.0f) fRate = 1.0f;  //避免數值發生錯誤

        // Mirrored like the run methods, so a backward leg reports falling progress.
        if (!mbIsForward)
        {
            fRate = 1.0f - fRate;
        }
        return fRate;
    }
}
