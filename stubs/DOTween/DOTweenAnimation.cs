// Small replacement for the DOTween tween library (the scene-configured animation component), for running the game without Unity.
using UnityEngine;

namespace DG.Tweening
{
    // In Unity its tween is set up in the scene editor; here it holds no tween and only keeps what was last asked of it.
    public class DOTweenAnimation : MonoBehaviour
    {
        public string lastCall;
        public bool isPlayingForward;
        public int restartCount;

        public void DORestart(bool fromHere = false)
        {
            lastCall = "DORestart";
            restartCount++;
        }

        public void DOPlayForward()
        {
            lastCall = "DOPlayForward";
            isPlayingForward = true;
        }

        public void DOPlayBackwards()
        {
            lastCall = "DOPlayBackwards";
            isPlayingForward = false;
        }
    }
}
