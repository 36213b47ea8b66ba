// Stand-in for the game's Android activity (CSJ video, banner and feed ads, WeChat, one-tap phone
// login, channel). It answers as the device would: by calling the named GameObject's method on the
// next frame, as Java's UnitySendMessage does.
using System;
using UnityEngine;

namespace com.syrodor.match
{
    public static class UnityPlayerActivity
    {
        static string videoObject;
        static string videoMethod;

        /// <summary>Whether a video ad is loaded and ready to play.</summary>
        public static bool videoLoaded;

        public static void VideoCompleteInit(string objectName, string methodName)
        {
            videoObject = objectName;
            videoMethod = methodName;
        }

        public static void InitVideoLoigc(string userId, string transId)
        {
            Console.WriteLine("[Android] video ad loaded for " + userId + " (" + transId + ")");
            videoLoaded = true;
        }

        public static bool IsVideoCanshow()
        {
            return videoLoaded;
        }

        /// <summary>Plays the loaded ad to its end: the registered callback, then CloseVideoLogic.</summary>
        public static bool OpenVideoOfCSJ()
        {
            if (!videoLoaded) return false;
            videoLoaded = false;
            Console.WriteLine("[Android] video ad played");
            Send(videoObject, videoMethod, null);
            Send(videoObject, "CloseVideoLogic", null);
            return true;
        }

        public static bool OpenBannerAdOfCSJ()
        {
            Console.WriteLine("[Android] banner ad shown");
            return true;
        }

        public static void CloseBannerAdOfCSJ()
        {
            Console.WriteLine("[Android] banner ad closed");
        }

        public static bool OpenInfoAdOfCSJ(int num, int height, int width)
        {
            Console.WriteLine("[Android] feed ad shown " + num + " on " + width + "x" + height);
            return true;
        }

        public static void CloseInfoAdOfCSJ()
        {
            Console.WriteLine("[Android] feed ad closed");
        }

        public static void sendAuthRequest()
        {
            Send("AndroidGameManager", "GetWxCode", "wx" + Guid.NewGuid().ToString("N"));
        }

        public static void preVerify()
        {
            Console.WriteLine("[Android] phone login pre-verified");
        }

        public static void LoginSecVerify()
        {
            Send("AndroidGameManager", "SetMessageSDKParam", "op" + Guid.NewGuid().ToString("N") + ",tk" + Guid.NewGuid().ToString("N") + ",CM");
        }

        public static string GetChannelId()
        {
            return "local";
        }

        static void Send(string objectName, string methodName, string message)
        {
            Host.Post(() => GameObject.Find(objectName)?.SendMessage(methodName, message));
        }
    }
}
