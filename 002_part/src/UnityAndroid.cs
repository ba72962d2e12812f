/*
 * Passes requests to static methods of one Java class through Unity's Android bridge. Each wrapper
 * calls a Java method by name through the shared javaClass handle and always adds the current
 * Unity activity as the last argument. Any exception is caught and logged instead of being passed
 * on. The wrappers share no state besides that handle, may be called in any order and return
 * nothing, so callers never learn whether the Java side ran.
 */
using System;
using UnityEngine;

public class UnityAndroid
{
    /// <summary>
    /// Built when the type is initialized and shared by every wrapper below. Unity resolves the
    /// class by its fully qualified name, so it depends on that Java class being present in the
    /// Android build.
    /// </summary>
    public static AndroidJavaClass javaClass = new AndroidJavaClass("com.galrirel.unityandroid.JarClass");

    /// <summary>
    /// Reads the static currentActivity field of Unity's player class and makes a new class handle
    /// on each call, so each wrapper passes the activity that is current when it is called.
    /// </summary>
    public static AndroidJavaObject getCurrentActivity()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        return unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public static void iGVFrameworkJNI()
    {
        try
        {
            // The Java method name and its parameter list must match this string and the order of
            // the array exactly. A mismatch only shows up as an exception at call time, which the
            // catch below turns into a log line.
            UnityAndroid.javaClass.CallStatic("iGVFramework", new object[]
			{
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            // Every failure ends here and is swallowed, so execution continues as if the call had
            // succeeded.
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void postScoreJNI(string lbId, int score)
    {
        try
        {
            // The boxed int crosses as a Java primitive int, so the Java method must take a
            // String, an int and the activity, in that order.
            UnityAndroid.javaClass.CallStatic("postScore", new object[]
			{
				lbId,
				score,
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void postAchievementJNI(string achId, string achBId, int status)
    {
        try
        {
            // The argument order is two id strings, the int status, then the activity; swapping
            // achId and achBId would go unnoticed because both are strings.
            UnityAndroid.javaClass.CallStatic("postAchievement", new object[]
			{
				achId,
				achBId,
				status,
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void likeJNI(string fbId)
    {
        try
        {
            UnityAndroid.javaClass.CallStatic("like", new object[]
			{
				fbId,
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void followJNI(string twitterId)
    {
        try
        {
            UnityAndroid.javaClass.CallStatic("follow", new object[]
			{
				twitterId,
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void tweetJNI(string msg)
    {
        try
        {
            UnityAndroid.javaClass.CallStatic("tweet", new object[]
			{
				msg,
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void shareJNI(string type, string objID, string title, string desc, string caption)
    {
        try
        {
            // Five strings go across by position before the activity. Since they share one type,
            // reordering title, desc or caption here would silently mix them up on the Java side.
            UnityAndroid.javaClass.CallStatic("share", new object[]
			{
				type,
				objID,
				title,
				desc,
				caption,
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void mailJNI(string appName)
    {
        try
        {
            UnityAndroid.javaClass.CallStatic("mail", new object[]
			{
				appName,
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void purchaseItemJNI(string itemId)
    {
        try
        {
            // A purchase request that fails to reach Java is only logged, so the caller gets no
            // error to retry or report.
            UnityAndroid.javaClass.CallStatic("purchaseItem", new object[]
			{
				itemId,
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void restoreItemJNI(string itemId)
    {
        try
        {
            UnityAndroid.javaClass.CallStatic("restoreItem", new object[]
			{
				itemId,
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void showAdJNI()
    {
        try
        {
            // No ad state is kept on the C# side; each call is a fresh request to Java.
            UnityAndroid.javaClass.CallStatic("showAd", new object[]
			{
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void showBannerJNI()
    {
        try
        {
            // showBanner and hideBanner are separate calls with no visibility flag kept here, so
            // nothing on this side prevents repeated show or hide calls.
            UnityAndroid.javaClass.CallStatic("showBanner", new object[]
			{
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void hideBannerJNI()
    {
        try
        {
            UnityAndroid.javaClass.CallStatic("hideBanner", new object[]
			{
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void moregamesJNI()
    {
        try
        {
            UnityAndroid.javaClass.CallStatic("moregames", new object[]
			{
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void connectWithGoogleJNI()
    {
        try
        {
            // Unlike the other wrappers, the Java method name here keeps the JNI suffix, so the
            // Java side must declare it with that exact name.
            UnityAndroid.javaClass.CallStatic("connectWithGoogleJNI", new object[]
			{
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void submitScoreJNI(string leaderBoardId, int score)
    {
        try
        {
            // Sends the same String, int and activity layout as postScoreJNI, but to a different
            // Java method.
            UnityAndroid.javaClass.CallStatic("submitScore", new object[]
			{
				leaderBoardId,
				score,
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void saveGameStateJNI(string score)
    {
        try
        {
            // The value is a string despite the parameter name, so whatever encoding the caller
            // chose passes through unchanged.
            UnityAndroid.javaClass.CallStatic("saveGameState", new object[]
			{
				score,
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void showLeaderBoardsJNI()
    {
        try
        {
            UnityAndroid.javaClass.CallStatic("showLeaderBoards", new object[]
			{
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void showAchievementsJNI()
    {
        try
        {
            UnityAndroid.javaClass.CallStatic("showAchievements", new object[]
			{
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void unlockAchievementJNI(string achievementId)
    {
        try
        {
            // The achievement id goes across without any check, so an empty or null id reaches
            // Java as is.
            UnityAndroid.javaClass.CallStatic("unlockAchievement", new object[]
			{
				achievementId,
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }

    public static void onExitJNI()
    {
        try
        {
            // Only the activity is passed; whatever exit handling happens is left entirely to the
            // Java method.
            UnityAndroid.javaClass.CallStatic("onExit", new object[]
			{
				UnityAndroid.getCurrentActivity()
			});
        }
        catch (Exception ex)
        {
            Debug.Log("UnityAndroid is not initialized " + ex.Message);
        }
    }
}
