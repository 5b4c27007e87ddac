// Stand-in for the ad service (Polymer.PolyBaseApi): no ad is ready unless a test makes one ready; for running the game without Unity.
using System;
using UnityEngine;

namespace Polymer
{
    public static class PolyBaseApi
    {
        static bool rewardReady;
        static bool interstitialReady;
        static Action<bool> rewardDone;
        static bool rewardWatched;

        // Test read-outs: whether the banner was taken away, and the last event sent.
        public static bool BannerRemoved;
        public static string LastSent;

        static PolyBaseApi()
        {
            Host.OnReset += () =>
            {
                rewardReady = false;
                interstitialReady = false;
                rewardDone = null;
                BannerRemoved = false;
                LastSent = null;
            };
            Host.OnTick += deltaTime =>
            {
                Action<bool> done = rewardDone;
                rewardDone = null;
                if (done != null)
                {
                    rewardReady = rewardReady && !rewardWatched;
                    try
                    {
                        done(rewardWatched);
                    }
                    catch (Exception e)
                    {
                        Host.Errors.Add(e);
                    }
                }
            };
        }

        // Test hooks: make a rewarded video or an interstitial ready (false by default and after Host.Reset).
        public static void SetRewardReady(bool ready)
        {
            rewardReady = ready;
        }

        public static void SetInterstitialReady(bool ready)
        {
            interstitialReady = ready;
        }

        public static bool isRewardReady()
        {
            return rewardReady;
        }

        public static bool isInterstitialReady(string placement)
        {
            return interstitialReady;
        }

        // The video plays over the game: on the next frame done(true) if one was ready (used up then), else done(false).
        public static void showReward(Action<bool> done)
        {
            rewardWatched = rewardReady;
            rewardDone = done ?? (watched => { });
        }

        public static void showInterstitial(string placement)
        {
            interstitialReady = false;
        }

        public static void removeBanner()
        {
            BannerRemoved = true;
        }

        public static void sendEvent(string name)
        {
            LastSent = name;
        }

        // No login service here: done(false) at once.
        public static void loginFacebook(Action<bool> done)
        {
            if (done != null)
            {
                done(false);
            }
        }
    }
}
