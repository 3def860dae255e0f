/*
 * Grants in-game rewards when the Unity IAP store reports a finished purchase. The store calls
 * ProcessPurchase with the purchased product, the method plays a coin sound, and then it tests the
 * product id against a long if/else-if chain of id constants held elsewhere in this partial class.
 * Currency packs call saveGold with a fixed amount, and several of them also set the PlayerPrefs
 * key "removead" to "yes". One pack decrements a counter stored as text under "appgif" and calls
 * resetGif, the ad product appends a line to EkPrefix.restoreAllBook, and each remaining id is
 * passed to processPurchaseBook with the product metadata. Whichever branch runs, or none, the
 * method then sets isPurchase and returns Complete.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System;

/// <summary>
/// 商店
/// 参考:https://docs.unity3d.com/540/Documentation/ScriptReference/Purchasing.IStoreListener.html
/// Unity IAP的相关说明:https://docs.unity3d.com/Manual/UnityIAP.html
/// 商店相关问题:https://answers.unity.com/index.html
/// </summary>

public partial class EkStoreController : MonoBehaviour, IStoreListener {
    /// <summary>
    /// 处理购买完成内容
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
        // The sound plays on every call, before the id is checked, so an unrecognized product also
        // makes it. Because it comes first, it has already played even if a later step in the
        // chosen branch throws.
        EkSoundController.Sound.Coin();
        // String.Equals with StringComparison.Ordinal compares the ids character by character and
        // is case-sensitive, so "ABC" does not match "abc". The chain is tested top to bottom and
        // stops at the first match. This first test therefore costs one comparison, while an id
        // near the bottom pays for every test above it.
        if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_099GIFT, StringComparison.Ordinal)) {
            // The gift product grants 999 through saveGold, the same helper the paid packs below
            // use with other amounts. Every saveGold call in this method passes true as its first
            // argument.
            saveGold(true, 999);
            // PlayerPrefs holds this counter as text, so it is read back as a string under
            // "appgif" and converted before any arithmetic.
            String appgif = PlayerPrefs.GetString("appgif");
            // The key must already hold an integer written as decimal text. int.Parse throws on
            // anything else, and then the write, resetGif, the log, isPurchase and the return
            // below do not run.
            int x = int.Parse(appgif);
            // One gift purchase uses up one unit: a stored "3" becomes 2. No lower bound is
            // applied here, so "0" becomes -1.
            x -= 1;
            // Convert.ToString writes the number back as text, for example 2 is stored as "2", so
            // the next gift purchase parses the decremented value.
            PlayerPrefs.SetString("appgif", Convert.ToString(x));
            // resetGif runs only after the new count is saved, so any read of "appgif" it makes
            // sees the decremented value rather than the old one.
            resetGif();
            // This line is logged only after the save and resetGif have returned, so its presence
            // in the log shows that both finished for this product.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_099, StringComparison.Ordinal)) {
            // This is the first of the paid gold packs. Each pack differs in the amount passed to
            // saveGold: 602 here, then 1220, 1870, 2680, 3300, 4500 and 5480 in the branches
            // below, in that order.
            saveGold(true, 602);
            // Each gold branch logs PASS with the product id after granting, which lets the log
            // show which branch ran for a given purchase.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_499, StringComparison.Ordinal)) {
            // This pack grants 1220 and nothing else; like the 602 pack above, it leaves the
            // "removead" key untouched.
            saveGold(true, 1220);
            // Each branch has its own copy of this format string, so changing the message means
            // editing every gold branch separately.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_999, StringComparison.Ordinal)) {
            // This pack grants 1870. It is the last pack in the chain that gives currency only;
            // every larger pack below also writes the ad flag.
            saveGold(true, 1870);
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_1999, StringComparison.Ordinal)) {
            // This pack grants 2680. From this pack upward, the same purchase also writes the
            // ad-removal flag.
            saveGold(true, 2680);
            // Setting "removead" to "yes" here gives that key the same value the standalone ad
            // product writes. Unlike that product, this branch appends nothing to
            // EkPrefix.restoreAllBook.
            PlayerPrefs.SetString("removead", "yes");
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_2999, StringComparison.Ordinal)) {
            // This pack grants 3300 plus the ad flag. Writing "yes" when the key already holds
            // "yes" leaves the stored value as it was, so buying again changes only the gold.
            saveGold(true, 3300);
            // The flag is written after saveGold, so if saveGold throws, this write does not
            // happen.
            PlayerPrefs.SetString("removead", "yes");
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_4999, StringComparison.Ordinal)) {
            // This pack grants 4500 and then, as with the two packs above, writes "yes" under
            // "removead".
            saveGold(true, 4500);
            PlayerPrefs.SetString("removead", "yes");
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_9999, StringComparison.Ordinal)) {
            // This pack grants 5480 plus the ad flag, and it is the last branch in the chain that
            // calls saveGold.
            saveGold(true, 5480);
            // This is the fourth and last pack that writes the flag; the packs at 602, 1220 and
            // 1870 never do.
            PlayerPrefs.SetString("removead", "yes");
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_ad, StringComparison.Ordinal)) {
            // The ad product writes only the flag and a note for restoreAllBook. It grants no
            // currency and calls neither saveGold nor resetGif.
            PlayerPrefs.SetString("removead", "yes");
            // restoreAllBook collects one line per granted item. When it already has text, a
            // newline is inserted first so the entries stay on separate lines. Length is read
            // directly, so the field must hold a string, not null, when this runs.
            if (EkPrefix.restoreAllBook.Length > 0){
                // For example, if restoreAllBook holds "X", the result is "X", then a newline,
                // then this text.
                EkPrefix.restoreAllBook += "\n永久去除广告";
            }else{
                // When the field is empty, the text is assigned without a leading newline, so the
                // result never starts with a blank line.
                EkPrefix.restoreAllBook = "永久去除广告";
            }
            // This branch logs a plain message instead of the PASS format, so searching the log
            // for PASS does not find ad purchases.
            Debug.Log("removead ok");
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK21, StringComparison.Ordinal)) {
            // From here on, each branch passes the constant it just matched, together with the
            // product's metadata, to processPurchaseBook. The metadata is Unity IAP's
            // ProductMetadata, which holds the store's localized title, description and price. The
            // _BJONEEK series covers suffixes 21, 22, 31, 32, 41, 42, 51, 52, 61 and 62.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK21, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK22, StringComparison.Ordinal)) {
            // The comparison above and the argument here must name the same constant. If they were
            // edited apart, a purchase of one id would be processed as another.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK22, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK31, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK21, StringComparison.Ordinal)) {
            // The _BSDONEEK series covers the same ten suffixes as _BJONEEK, 21 through 62. Book
            // branches grant no gold and do not touch "removead"; apart from the shared sound,
            // isPurchase and return, the processPurchaseBook call is their whole effect here.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK21, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK22, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK22, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK31, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK31, StringComparison.Ordinal)) {
            // The _BSDTHREEEK series has eight ids, 31, 32, 41, 42, 51, 52, 61 and 62. The chain
            // depends on every constant having a distinct value: if two constants held the same
            // string, only the earlier branch could ever run.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK31, StringComparison.Ordinal)) {
            // The _CJTHREEEK series covers 31 through 62. The series appear in order of their
            // names. Position matters only for cost: each branch above is one more string check
            // for every call that reaches this point.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK31, StringComparison.Ordinal)) {
            // The _GZTHREEEK series covers 31 through 62. processPurchaseBook returns before
            // isPurchase is set and Complete is returned, so an exception thrown inside it skips
            // both.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK41, StringComparison.Ordinal)) {
            // The _HJNJYYONEEK series is the shortest, with only 41, 42, 51 and 52. Any other
            // suffix of this series reaches the final else and is only logged as unrecognized.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK11, StringComparison.Ordinal)) {
            // The _HJQGTHREEEK series has twelve ids, 11, 12, 21, 22, 31, 32, 41, 42, 51, 52, 61
            // and 62. Each test is a separate String.Equals call, so this series adds up to twelve
            // comparisons before the ids further down are reached.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK11, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK12, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK12, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK21, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK21, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK22, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK22, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK31, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK31, StringComparison.Ordinal)) {
            // The _HJSHNJONEEK series covers 31 through 62. Matching uses definition.id, Unity
            // IAP's store-independent product id, not storeSpecificId, so one constant covers the
            // product whichever store Unity IAP is using.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK11, StringComparison.Ordinal)) {
            // The _JJONEEK series runs the full twelve suffixes from 11 to 62. The metadata
            // argument is the same property read in every branch, so processPurchaseBook always
            // receives the metadata of the product actually delivered, not of some other id.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK11, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK12, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK12, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK21, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK21, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK22, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK22, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK31, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK31, StringComparison.Ordinal)) {
            // The _JJTHREEEK series covers 31 through 62. Book branches write no log line in this
            // method, so the log alone does not show which book id was handled unless
            // processPurchaseBook logs it.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK31, StringComparison.Ordinal)) {
            // The _JKEECTHREEEK series covers 31 through 62. A new id needs its own else-if placed
            // before the final else; without one, its purchases reach the unrecognized-product log
            // and nothing is processed for them here.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK31, StringComparison.Ordinal)) {
            // The _LJTHREEEK series has six ids: 31, 32, 41, 42, 51 and 52. There is no 61 or 62
            // branch, so such ids fall through to the final else.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK11, StringComparison.Ordinal)) {
            // The _LSDONEEK series has nine ids: 11, 12, 21, 22, 31, 32, 41, 51 and 61. There is
            // no 42, 52 or 62 branch, so those ids reach the final else.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK11, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK12, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK12, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK21, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK21, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK22, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK22, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK31, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK31, StringComparison.Ordinal)) {
            // The _MJTHREEEK series covers 31 through 62. args.purchasedProduct.definition.id is
            // read again for every test, but the same product is examined throughout the call, so
            // every test compares against the same id.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK31, StringComparison.Ordinal)) {
            // The _RAKPTHREEEK series covers 31 through 62. Unity IAP can call ProcessPurchase
            // again for a transaction that was not completed, and on some stores a restore
            // delivers owned products through this same method, so a book id can arrive here more
            // than once.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK31, StringComparison.Ordinal)) {
            // The _RJJTTHREEEK series covers 31 through 62. The metadata object is handed over as
            // it is; the values it carries are filled in by Unity IAP from the store's product
            // catalogue.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK31, StringComparison.Ordinal)) {
            // The _RJPEPTHREEEK series covers 31 through 62. The constant is passed instead of the
            // product id, but the two strings are equal under the ordinal test that just matched,
            // so processPurchaseBook receives the same text either way.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK11, StringComparison.Ordinal)) {
            // The _RJXQDONEEK series has all twelve suffixes, 11 through 62. The other series with
            // the full twelve are _HJQGTHREEEK, _JJONEEK, _SGLWONEEK, _SWXSJONEEK and _WYXBZONEEK.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK11, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK12, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK12, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK21, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK21, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK22, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK22, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK31, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK11, StringComparison.Ordinal)) {
            // The _SGLWONEEK series covers 11 through 62. The coin sound at the top has already
            // played before control reaches any of these calls, so audio feedback comes before any
            // book handling.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK11, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK12, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK12, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK21, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK21, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK22, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK22, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK31, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK11, StringComparison.Ordinal)) {
            // The _SJYLTHREEEK series has eleven ids: 11, 12, 21, 31, 32, 41, 42, 51, 52, 61 and
            // 62. There is no 22 branch, so that id reaches the final else.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK11, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK12, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK12, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK21, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK21, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK31, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK31, StringComparison.Ordinal)) {
            // The _SLTHREEEK series covers 31 through 62. Book branches write nothing to
            // PlayerPrefs in this method; anything they store is written inside
            // processPurchaseBook.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK11, StringComparison.Ordinal)) {
            // The _SWXSJONEEK series runs 11 through 62. The work per call grows with the position
            // of the matched id in the chain, so ids this far down are reached only after every
            // test above has failed.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK11, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK12, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK12, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK21, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK21, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK22, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK22, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK31, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK41, StringComparison.Ordinal)) {
            // The _SWZHONEEK series has six ids: 41, 42, 51, 52, 61 and 62. Lower suffixes of this
            // series are not matched and fall through to the final else.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK31, StringComparison.Ordinal)) {
            // The _WYJOINTHREEEK series covers 31 through 62. In each branch the constant appears
            // twice, once in the test and once as the argument, and the two must change together.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK31, StringComparison.Ordinal)) {
            // The _WYTHREEEK series covers 31 through 62. An ordinal test needs the whole string
            // to be equal, so a shared beginning between two constants does not cause one branch
            // to match the other's id.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK11, StringComparison.Ordinal)) {
            // The _WYXBZONEEK series runs all twelve suffixes, 11 through 62. It is the last full
            // twelve-id series before the final three eight-id series.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK11, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK12, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK12, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK21, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK21, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK22, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK22, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK31, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK31, StringComparison.Ordinal)) {
            // The _XLTHREEEK series covers 31 through 62. Ordinal comparison applies no culture
            // rules, so the device language or region cannot change which branch matches.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK31, StringComparison.Ordinal)) {
            // The _XSTHREEEK series covers 31 through 62. Under Ordinal every character counts,
            // including spaces, so an id with a trailing space matches none of these constants.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK62, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK62, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK31, StringComparison.Ordinal)) {
            // The _YRTHREEEK series, 31 through 62, is the last group of the chain.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK31, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK32, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK32, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK41, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK41, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK42, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK42, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK51, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK51, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK52, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK52, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK61, StringComparison.Ordinal)) {
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK61, args.purchasedProduct.metadata);
        } else if (String.Equals(args.purchasedProduct.definition.id, EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK62, StringComparison.Ordinal)) {
            // This is the last book branch. An id that matched none of the tests above goes to the
            // else below, which only logs it.
            processPurchaseBook(EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK62, args.purchasedProduct.metadata);
        } else {
            // 不是以上购买时间调用
            Debug.Log(String.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
        // This line runs after every path through the chain, including the unrecognized one. It is
        // set to true whether or not an id matched, so it alone cannot tell which branch ran.
        isPurchase = true;
        // Complete tells Unity IAP that the transaction is finished and need not be delivered
        // again; returning Pending would keep it open until a later ConfirmPendingPurchase.
        // Complete is returned for unmatched ids as well.
        return PurchaseProcessingResult.Complete;
        
    }
}
