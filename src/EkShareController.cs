/*
 * Passes share details from C# to the Java bridge's static shareAPP method through Unity's Android
 * interop, then releases the Java references.
 */
using UnityEngine;

public class EkShareController {
	

	static string fullClassName = "com.belnonor.unityshare.Bridge";
	static string mainActivityClassName = "com.unity3d.player.UnityPlayerNativeActivity";

    public static void processShare(string title, string imagePath,string url, string content,int request) {

        AndroidJavaClass bridgeClass = new AndroidJavaClass(fullClassName);

        AndroidJavaObject bridgeObject = new AndroidJavaObject(fullClassName);



        if (bridgeClass != null) {
			bridgeClass.CallStatic ("shareAPP",title,imagePath,url, content,request);
            
        }
        // Dispose releases the JNI references held by both Java wrappers once the call is done.
        bridgeClass.Dispose();
        bridgeObject.Dispose();
    }
}
