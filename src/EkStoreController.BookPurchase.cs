#pragma warning disable 108,618

using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Runtime.InteropServices;

public partial class EkStoreController : MonoBehaviour, IStoreListener
{
	#region IStoreListener
	// --- IStoreListener
	
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log (string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", 
		                         product.definition.storeSpecificId, failureReason));
	}
	
	public void processPurchaseBook(string buystring, ProductMetadata metadata)
	{
		Debug.Log (buystring + " " + metadata.localizedTitle);
		if (isRestore)
		{
			// The product id is "xiaoxue_" and the book's file name without ".sqlite".
			string filename = buystring.Split('_')[1] + ".sqlite";
			string[] lessons = EkBookTitleView.getLessons(filename);
			string lwsstring = EkBookTitleView.getLessonAndWordAndSentence(filename);
			string[] UserDatabasePath = lwsstring.Split('_');
			string level = PlayerPrefs.GetString ("purchaseLevel");
			
			for (int no = 0; no < lessons.Length; no++)
			{
				// Each lesson key is "E", the restored book's id (the first field of
				// getLessonAndWordAndSentence) and the lesson index padded to three digits, so
				// lesson 7 gives "E" + book + "007".
				string lls = "E" + UserDatabasePath[0] + string.Format("{0:000}", no);
				// Keys are appended with a leading comma and never deduplicated, so restoring the
				// same book twice adds its keys again.
				level = level + "," + lls;
			}
			
			PlayerPrefs.SetString ("purchaseLevel",level);
			
			string booksname = metadata.localizedTitle;
			// Restored titles are separated by newlines, with no separator before the first one.
			if (EkPrefix.restoreAllBook.Length > 0)
			{
				EkPrefix.restoreAllBook = EkPrefix.restoreAllBook + "\n" + booksname;
			}
			else
			{
				EkPrefix.restoreAllBook = booksname;
			}
		}
		else
		{
			// A new purchase only sets this flag.
			EkPrefix.finishPayForLesson = true;
		}
	}
	#endregion
}
