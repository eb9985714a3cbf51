// Stand-in for the Facebook SDK (sign-in and sharing service): no network. Before Init a call answers with
// an error; after it, a share or an invite completes. Each call is logged.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
    }

    public interface IShareResult : IResult { }

    public interface IAppInviteResult : IResult { }

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    class Result : IShareResult, IAppInviteResult
    {
        public string Error { get; } = FB.initialized ? null : "FB.Init() has not been called";
        public bool Cancelled => false;
    }

    public static class FB
    {
        internal static bool initialized;

        public static void Init() => initialized = true;

        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription,
            Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback)
        {
            Debug.Log("FB.FeedShare " + link + " \"" + linkName + "\" \"" + linkDescription + "\" " + picture);
            callback(new Result());
        }

        public static class Mobile
        {
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IAppInviteResult> callback)
            {
                Debug.Log("FB.Mobile.AppInvite " + appLinkUrl + " " + previewImageUrl);
                callback(new Result());
            }
        }
    }
}
