using UnityEngine;

public class EkShareController {
	

	static string fullClassName = "com.belnonor.unityshare.Bridge";
	static string mainActivityClassName = "com.unity3d.player.UnityPlayerNativeActivity";

    public static void processShare(string title, string imagePath,string url, string content,int request) {

        AndroidJavaClass jc = new AndroidJavaClass(fullClassName);

        AndroidJavaObject testJc = new AndroidJavaObject(fullClassName);



        if (jc != null) {
			jc.CallStatic ("shareAPP",title,imagePath,url, content,request);
            
        }
        jc.Dispose();
        testJc.Dispose();
    }
}
