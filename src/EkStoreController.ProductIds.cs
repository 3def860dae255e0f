/*
 * Holds the product ID strings that EkStoreController, a Unity IAP store listener, works with, as
 * static string fields shared by every instance of the class. Three public fields carry generic
 * IDs, and all the others are private, so only members of EkStoreController can read them. The
 * private IDs fall into two groups: a short list starting with "language", and a long run of
 * "xiaoxue_elementary" IDs built from a family code, a "one" or "three" segment, "ek" and a
 * two-digit suffix. Only fields are declared here; no method in this code reads or changes them.
 * Every value in the file is distinct.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public partial class EkStoreController : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// These three are the only public fields here, so any class can read them through
	/// EkStoreController without an instance. Because they are static rather than const, any code
	/// can assign them, and a read returns whatever was last stored. Their words match the
	/// Consumable, NonConsumable and Subscription members of the UnityEngine.Purchasing ProductType
	/// enum, but they are plain strings, and nothing here ties them to that enum.
	/// </summary>
	public static string kProductIDConsumable =	"consumable";
	public static string kProductIDNonConsumable = "nonconsumable";
	public static string kProductIDSubscription = "subscription";
	/// <summary>
	/// In the language group, each value is "language" followed by the lowercase form of the text
	/// after EK_PURCHASE_TYPE_ in the field name, so EK_PURCHASE_TYPE_099GIFT gives
	/// "language099gift". These fields are private and static, so they are visible only to members
	/// of EkStoreController and are shared by every instance of it.
	/// </summary>
	private static string EK_PURCHASE_TYPE_099GIFT = "language099gift";
	/// <summary>
	/// This value is a prefix of "language099gift" above, so a StartsWith or Contains test on
	/// "language099" matches both IDs, while an exact comparison keeps them apart.
	/// </summary>
	private static string EK_PURCHASE_TYPE_099 = "language099";
	private static string EK_PURCHASE_TYPE_499 = "language499";
	private static string EK_PURCHASE_TYPE_999 = "language999";
	private static string EK_PURCHASE_TYPE_1999 = "language1999";
	private static string EK_PURCHASE_TYPE_2999 = "language2999";
	private static string EK_PURCHASE_TYPE_4999 = "language4999";
	private static string EK_PURCHASE_TYPE_9999 = "language9999";
	/// <summary>
	/// This is the one language ID with no digits. The field name keeps a lowercase "ad", and the
	/// value is "language" plus "ad". Like the rest of this group it starts with "language", so any
	/// prefix test on that word takes it in along with the digit IDs.
	/// </summary>
	private static string EK_PURCHASE_TYPE_ad = "languagead";
	/// <summary>
	/// Every xiaoxue ID from here down has one shape: "xiaoxue_elementary", a family code, "one" or
	/// "three", "ek", then two digits whose first is 1 to 6 and whose second is 1 or 2. The field
	/// name is the value in upper case after EK_PURCHASE_TYPE_, so "xiaoxue_elementarybjoneek21"
	/// sits in EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK21. The BJONE family holds ten IDs:
	/// suffixes 21 and 22 here, and 31 to 62 below.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK21 = "xiaoxue_elementarybjoneek21";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK22 = "xiaoxue_elementarybjoneek22";
	
	/// <summary>
	/// The blank line above does not start a new family. These eight entries continue BJONE with
	/// suffixes 31, 32, 41, 42, 51, 52, 61 and 62, the same eight that most families in this file
	/// carry.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK31 = "xiaoxue_elementarybjoneek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK32 = "xiaoxue_elementarybjoneek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK41 = "xiaoxue_elementarybjoneek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK42 = "xiaoxue_elementarybjoneek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK51 = "xiaoxue_elementarybjoneek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK52 = "xiaoxue_elementarybjoneek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK61 = "xiaoxue_elementarybjoneek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK62 = "xiaoxue_elementarybjoneek62";

	/// <summary>
	/// BSDONE also has ten IDs, 21 and 22 and then 31 to 62, the same suffix set as BJONE. Its code
	/// "bsd" also begins the BSDTHREE family below, so the two differ only in the "one" or "three"
	/// that follows. The family of a string is everything between "xiaoxue_elementary" and "ek".
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK21 = "xiaoxue_elementarybsdoneek21";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK22 = "xiaoxue_elementarybsdoneek22";
	
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK31 = "xiaoxue_elementarybsdoneek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK32 = "xiaoxue_elementarybsdoneek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK41 = "xiaoxue_elementarybsdoneek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK42 = "xiaoxue_elementarybsdoneek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK51 = "xiaoxue_elementarybsdoneek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK52 = "xiaoxue_elementarybsdoneek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK61 = "xiaoxue_elementarybsdoneek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK62 = "xiaoxue_elementarybsdoneek62";
	
	/// <summary>
	/// BSDTHREE has the common eight suffixes, 31 through 62. Its values are two characters longer
	/// than the matching BSDONE values because "three" has two more letters than "one". For
	/// example, "xiaoxue_elementarybsdthreeek31" is two characters longer than
	/// "xiaoxue_elementarybsdoneek31".
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK31 = "xiaoxue_elementarybsdthreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK32 = "xiaoxue_elementarybsdthreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK41 = "xiaoxue_elementarybsdthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK42 = "xiaoxue_elementarybsdthreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK51 = "xiaoxue_elementarybsdthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK52 = "xiaoxue_elementarybsdthreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK61 = "xiaoxue_elementarybsdthreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK62 = "xiaoxue_elementarybsdthreeek62";
	
	/// <summary>
	/// CJTHREE carries the common eight suffixes, 31, 32, 41, 42, 51, 52, 61 and 62, with one ID
	/// for each pair of digits and no gaps.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK31 = "xiaoxue_elementarycjthreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK32 = "xiaoxue_elementarycjthreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK41 = "xiaoxue_elementarycjthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK42 = "xiaoxue_elementarycjthreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK51 = "xiaoxue_elementarycjthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK52 = "xiaoxue_elementarycjthreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK61 = "xiaoxue_elementarycjthreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK62 = "xiaoxue_elementarycjthreeek62";
	
	/// <summary>
	/// GZTHREE has the same shape as CJTHREE: eight IDs with suffixes 31 to 62. Its values differ
	/// from CJTHREE's only in the two-letter family code.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK31 = "xiaoxue_elementarygzthreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK32 = "xiaoxue_elementarygzthreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK41 = "xiaoxue_elementarygzthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK42 = "xiaoxue_elementarygzthreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK51 = "xiaoxue_elementarygzthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK52 = "xiaoxue_elementarygzthreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK61 = "xiaoxue_elementarygzthreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK62 = "xiaoxue_elementarygzthreeek62";
	
	/// <summary>
	/// HJNJYYONE is the smallest family here, with four IDs whose suffixes are 41, 42, 51 and 52.
	/// It has no entry below 41 and none from 61 up. Its code begins with "hj", as do HJQGTHREE and
	/// HJSHNJONE, so the letters after "hj" are needed to tell the three apart.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK41 = "xiaoxue_elementaryhjnjyyoneek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK42 = "xiaoxue_elementaryhjnjyyoneek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK51 = "xiaoxue_elementaryhjnjyyoneek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK52 = "xiaoxue_elementaryhjnjyyoneek52";
	
	/// <summary>
	/// HJQGTHREE is the one family ending in "three" that carries all twelve suffixes, from 11 to
	/// 62. Every other family with the full set ends its code segment in "one".
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK11 = "xiaoxue_elementaryhjqgthreeek11";
	
	/// <summary>
	/// Suffix 12 continues HJQGTHREE after the blank line. The block keeps rising order, by first
	/// digit and then by second, down to 62.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK12 = "xiaoxue_elementaryhjqgthreeek12";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK21 = "xiaoxue_elementaryhjqgthreeek21";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK22 = "xiaoxue_elementaryhjqgthreeek22";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK31 = "xiaoxue_elementaryhjqgthreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK32 = "xiaoxue_elementaryhjqgthreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK41 = "xiaoxue_elementaryhjqgthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK42 = "xiaoxue_elementaryhjqgthreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK51 = "xiaoxue_elementaryhjqgthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK52 = "xiaoxue_elementaryhjqgthreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK61 = "xiaoxue_elementaryhjqgthreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK62 = "xiaoxue_elementaryhjqgthreeek62";
	
	/// <summary>
	/// HJSHNJONE carries the common eight suffixes, 31 to 62. A value belongs to this family only
	/// when "hjshnj" is followed directly by "oneek"; the shared "hj" start alone also fits
	/// HJNJYYONE and HJQGTHREE.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK31 = "xiaoxue_elementaryhjshnjoneek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK32 = "xiaoxue_elementaryhjshnjoneek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK41 = "xiaoxue_elementaryhjshnjoneek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK42 = "xiaoxue_elementaryhjshnjoneek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK51 = "xiaoxue_elementaryhjshnjoneek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK52 = "xiaoxue_elementaryhjshnjoneek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK61 = "xiaoxue_elementaryhjshnjoneek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK62 = "xiaoxue_elementaryhjshnjoneek62";
	
	/// <summary>
	/// This family shares the "jj" code with the JJTHREE family below. Only "one" or "three" in
	/// the string separates them.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK11 = "xiaoxue_elementaryjjoneek11";
	/// <summary>
	/// JJONE runs through all twelve suffixes, 11 to 62, while JJTHREE has only 31 to 62. So IDs
	/// such as "xiaoxue_elementaryjjoneek12" have no "three" counterpart here.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK12 = "xiaoxue_elementaryjjoneek12";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK21 = "xiaoxue_elementaryjjoneek21";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK22 = "xiaoxue_elementaryjjoneek22";
	
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK31 = "xiaoxue_elementaryjjoneek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK32 = "xiaoxue_elementaryjjoneek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK41 = "xiaoxue_elementaryjjoneek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK42 = "xiaoxue_elementaryjjoneek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK51 = "xiaoxue_elementaryjjoneek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK52 = "xiaoxue_elementaryjjoneek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK61 = "xiaoxue_elementaryjjoneek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK62 = "xiaoxue_elementaryjjoneek62";
	
	/// <summary>
	/// JJTHREE has eight IDs, with suffixes 31 to 62. For each of these suffixes JJONE has a value
	/// that differs only in "three" against "one", such as "xiaoxue_elementaryjjthreeek31" and
	/// "xiaoxue_elementaryjjoneek31".
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK31 = "xiaoxue_elementaryjjthreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK32 = "xiaoxue_elementaryjjthreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK41 = "xiaoxue_elementaryjjthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK42 = "xiaoxue_elementaryjjthreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK51 = "xiaoxue_elementaryjjthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK52 = "xiaoxue_elementaryjjthreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK61 = "xiaoxue_elementaryjjthreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK62 = "xiaoxue_elementaryjjthreeek62";
	
	/// <summary>
	/// JKEECTHREE has eight IDs, with suffixes 31 to 62, listed in the same rising order as the
	/// other "three" families.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK31 = "xiaoxue_elementaryjkeecthreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK32 = "xiaoxue_elementaryjkeecthreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK41 = "xiaoxue_elementaryjkeecthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK42 = "xiaoxue_elementaryjkeecthreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK51 = "xiaoxue_elementaryjkeecthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK52 = "xiaoxue_elementaryjkeecthreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK61 = "xiaoxue_elementaryjkeecthreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK62 = "xiaoxue_elementaryjkeecthreeek62";
	
	/// <summary>
	/// LJTHREE stops at 52. It has six IDs, 31, 32, 41, 42, 51 and 52, and no value ending in 61 or
	/// 62.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK31 = "xiaoxue_elementaryljthreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK32 = "xiaoxue_elementaryljthreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK41 = "xiaoxue_elementaryljthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK42 = "xiaoxue_elementaryljthreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK51 = "xiaoxue_elementaryljthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK52 = "xiaoxue_elementaryljthreeek52";
	
	/// <summary>
	/// LSDONE keeps the paired pattern only up to 32. It has 11, 12, 21, 22, 31 and 32, then only
	/// 41, 51 and 61, for nine IDs in all. No value in this family ends in 42, 52 or 62.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK11 = "xiaoxue_elementarylsdoneek11";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK12 = "xiaoxue_elementarylsdoneek12";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK21 = "xiaoxue_elementarylsdoneek21";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK22 = "xiaoxue_elementarylsdoneek22";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK31 = "xiaoxue_elementarylsdoneek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK32 = "xiaoxue_elementarylsdoneek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK41 = "xiaoxue_elementarylsdoneek41";
	
	/// <summary>
	/// After the blank line the family goes on with 51 and 61 only. Both suffixes end in 1, unlike
	/// the pairs ending in 1 and 2 used up to 32.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK51 = "xiaoxue_elementarylsdoneek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK61 = "xiaoxue_elementarylsdoneek61";
	
	/// <summary>
	/// MJTHREE has the common eight suffixes, 31 through 62, one ID for each.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK31 = "xiaoxue_elementarymjthreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK32 = "xiaoxue_elementarymjthreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK41 = "xiaoxue_elementarymjthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK42 = "xiaoxue_elementarymjthreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK51 = "xiaoxue_elementarymjthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK52 = "xiaoxue_elementarymjthreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK61 = "xiaoxue_elementarymjthreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK62 = "xiaoxue_elementarymjthreeek62";
	
	/// <summary>
	/// RAKPTHREE holds the common eight suffixes, 31 to 62. Its code starts with "r", as do
	/// RJJTTHREE, RJPEPTHREE and RJXQDONE, but only those last three share "rj". Telling them apart
	/// needs the letters after "rj".
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK31 = "xiaoxue_elementaryrakpthreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK32 = "xiaoxue_elementaryrakpthreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK41 = "xiaoxue_elementaryrakpthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK42 = "xiaoxue_elementaryrakpthreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK51 = "xiaoxue_elementaryrakpthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK52 = "xiaoxue_elementaryrakpthreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK61 = "xiaoxue_elementaryrakpthreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK62 = "xiaoxue_elementaryrakpthreeek62";
	
	/// <summary>
	/// RJJTTHREE has eight IDs, with suffixes 31 to 62. The double "t" comes from the code "rjjt"
	/// ending in "t" just before "three", which gives "rjjtthreeek". The family code is "rjjt", not
	/// "rjj".
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK31 = "xiaoxue_elementaryrjjtthreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK32 = "xiaoxue_elementaryrjjtthreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK41 = "xiaoxue_elementaryrjjtthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK42 = "xiaoxue_elementaryrjjtthreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK51 = "xiaoxue_elementaryrjjtthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK52 = "xiaoxue_elementaryrjjtthreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK61 = "xiaoxue_elementaryrjjtthreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK62 = "xiaoxue_elementaryrjjtthreeek62";
	
	/// <summary>
	/// RJPEPTHREE has the common eight suffixes, 31 to 62, in the same rising order as every other
	/// family here.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK31 = "xiaoxue_elementaryrjpepthreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK32 = "xiaoxue_elementaryrjpepthreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK41 = "xiaoxue_elementaryrjpepthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK42 = "xiaoxue_elementaryrjpepthreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK51 = "xiaoxue_elementaryrjpepthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK52 = "xiaoxue_elementaryrjpepthreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK61 = "xiaoxue_elementaryrjpepthreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK62 = "xiaoxue_elementaryrjpepthreeek62";
	
	/// <summary>
	/// RJXQDONE covers all twelve suffixes from 11 to 62. The blank lines inside the block separate
	/// the 11, 12 and 21, 22 entries but do not change the family.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK11 = "xiaoxue_elementaryrjxqdoneek11";
	
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK12 = "xiaoxue_elementaryrjxqdoneek12";

	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK21 = "xiaoxue_elementaryrjxqdoneek21";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK22 = "xiaoxue_elementaryrjxqdoneek22";
	
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK31 = "xiaoxue_elementaryrjxqdoneek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK32 = "xiaoxue_elementaryrjxqdoneek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK41 = "xiaoxue_elementaryrjxqdoneek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK42 = "xiaoxue_elementaryrjxqdoneek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK51 = "xiaoxue_elementaryrjxqdoneek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK52 = "xiaoxue_elementaryrjxqdoneek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK61 = "xiaoxue_elementaryrjxqdoneek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK62 = "xiaoxue_elementaryrjxqdoneek62";
	
	/// <summary>
	/// SGLWONE has twelve IDs, 11 through 62, the full set. With JJONE, RJXQDONE, SWXSJONE,
	/// WYXBZONE and HJQGTHREE, it makes up the six families here that have every suffix from 11 to
	/// 62.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK11 = "xiaoxue_elementarysglwoneek11";

	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK12 = "xiaoxue_elementarysglwoneek12";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK21 = "xiaoxue_elementarysglwoneek21";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK22 = "xiaoxue_elementarysglwoneek22";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK31 = "xiaoxue_elementarysglwoneek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK32 = "xiaoxue_elementarysglwoneek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK41 = "xiaoxue_elementarysglwoneek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK42 = "xiaoxue_elementarysglwoneek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK51 = "xiaoxue_elementarysglwoneek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK52 = "xiaoxue_elementarysglwoneek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK61 = "xiaoxue_elementarysglwoneek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK62 = "xiaoxue_elementarysglwoneek62";
	
	/// <summary>
	/// SJYLTHREE has eleven IDs: 11, 12 and 21, then 31 to 62. No value ends in 22, which makes it
	/// the only family with a single entry whose first digit is 2.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK11 = "xiaoxue_elementarysjylthreeek11";

	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK12 = "xiaoxue_elementarysjylthreeek12";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK21 = "xiaoxue_elementarysjylthreeek21";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK31 = "xiaoxue_elementarysjylthreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK32 = "xiaoxue_elementarysjylthreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK41 = "xiaoxue_elementarysjylthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK42 = "xiaoxue_elementarysjylthreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK51 = "xiaoxue_elementarysjylthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK52 = "xiaoxue_elementarysjylthreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK61 = "xiaoxue_elementarysjylthreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK62 = "xiaoxue_elementarysjylthreeek62";
	
	/// <summary>
	/// SLTHREE has the common eight suffixes, 31 to 62. The blank lines split the block into pairs,
	/// but all eight belong to one family.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK31 = "xiaoxue_elementaryslthreeek31";
	
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK32 = "xiaoxue_elementaryslthreeek32";
	
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK41 = "xiaoxue_elementaryslthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK42 = "xiaoxue_elementaryslthreeek42";
	
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK51 = "xiaoxue_elementaryslthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK52 = "xiaoxue_elementaryslthreeek52";
	
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK61 = "xiaoxue_elementaryslthreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK62 = "xiaoxue_elementaryslthreeek62";
	
	/// <summary>
	/// SWXSJONE runs through all twelve suffixes, 11 to 62. Its code shares the "sw" start with
	/// SWZHONE, so the third letter is the first one that tells them apart.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK11 = "xiaoxue_elementaryswxsjoneek11";
	
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK12 = "xiaoxue_elementaryswxsjoneek12";

	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK21 = "xiaoxue_elementaryswxsjoneek21";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK22 = "xiaoxue_elementaryswxsjoneek22";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK31 = "xiaoxue_elementaryswxsjoneek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK32 = "xiaoxue_elementaryswxsjoneek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK41 = "xiaoxue_elementaryswxsjoneek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK42 = "xiaoxue_elementaryswxsjoneek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK51 = "xiaoxue_elementaryswxsjoneek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK52 = "xiaoxue_elementaryswxsjoneek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK61 = "xiaoxue_elementaryswxsjoneek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK62 = "xiaoxue_elementaryswxsjoneek62";
	
	/// <summary>
	/// This family's suffixes start at "41", like the HJNJYYONE family above.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK41 = "xiaoxue_elementaryswzhoneek41";
	/// <summary>
	/// SWZHONE has six IDs, 41 through 62. That is two more than HJNJYYONE, because it also carries
	/// 61 and 62.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK42 = "xiaoxue_elementaryswzhoneek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK51 = "xiaoxue_elementaryswzhoneek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK52 = "xiaoxue_elementaryswzhoneek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK61 = "xiaoxue_elementaryswzhoneek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK62 = "xiaoxue_elementaryswzhoneek62";
	
	/// <summary>
	/// WYJOINTHREE has eight IDs, with suffixes 31 to 62. Its code "wyjoin" begins with "wy", as do
	/// WYTHREE and WYXBZONE, so "xiaoxue_elementarywy" alone fits all three families; the letters
	/// up to "ek" decide which one a value belongs to.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK31 = "xiaoxue_elementarywyjointhreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK32 = "xiaoxue_elementarywyjointhreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK41 = "xiaoxue_elementarywyjointhreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK42 = "xiaoxue_elementarywyjointhreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK51 = "xiaoxue_elementarywyjointhreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK52 = "xiaoxue_elementarywyjointhreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK61 = "xiaoxue_elementarywyjointhreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK62 = "xiaoxue_elementarywyjointhreeek62";
	
	/// <summary>
	/// WYTHREE has eight IDs, with suffixes 31 to 62. Its family code is just "wy", so each of its
	/// values matches the WYJOINTHREE value with the same suffix except that "join" is absent
	/// before "three".
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK31 = "xiaoxue_elementarywythreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK32 = "xiaoxue_elementarywythreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK41 = "xiaoxue_elementarywythreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK42 = "xiaoxue_elementarywythreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK51 = "xiaoxue_elementarywythreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK52 = "xiaoxue_elementarywythreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK61 = "xiaoxue_elementarywythreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK62 = "xiaoxue_elementarywythreeek62";
	
	/// <summary>
	/// WYXBZONE carries all twelve suffixes, 11 to 62, and is the only "wy" family whose code
	/// segment ends in "one".
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK11 = "xiaoxue_elementarywyxbzoneek11";
	
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK12 = "xiaoxue_elementarywyxbzoneek12";

	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK21 = "xiaoxue_elementarywyxbzoneek21";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK22 = "xiaoxue_elementarywyxbzoneek22";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK31 = "xiaoxue_elementarywyxbzoneek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK32 = "xiaoxue_elementarywyxbzoneek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK41 = "xiaoxue_elementarywyxbzoneek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK42 = "xiaoxue_elementarywyxbzoneek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK51 = "xiaoxue_elementarywyxbzoneek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK52 = "xiaoxue_elementarywyxbzoneek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK61 = "xiaoxue_elementarywyxbzoneek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK62 = "xiaoxue_elementarywyxbzoneek62";
	
	/// <summary>
	/// XLTHREE has the common eight suffixes, 31 to 62. It and XSTHREE both start with "x" and end
	/// their codes in "three", so only the second letter of the code separates their values.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK31 = "xiaoxue_elementaryxlthreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK32 = "xiaoxue_elementaryxlthreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK41 = "xiaoxue_elementaryxlthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK42 = "xiaoxue_elementaryxlthreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK51 = "xiaoxue_elementaryxlthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK52 = "xiaoxue_elementaryxlthreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK61 = "xiaoxue_elementaryxlthreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK62 = "xiaoxue_elementaryxlthreeek62";
	
	/// <summary>
	/// XSTHREE has eight IDs, with suffixes 31 to 62, one per suffix in rising order.
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK31 = "xiaoxue_elementaryxsthreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK32 = "xiaoxue_elementaryxsthreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK41 = "xiaoxue_elementaryxsthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK42 = "xiaoxue_elementaryxsthreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK51 = "xiaoxue_elementaryxsthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK52 = "xiaoxue_elementaryxsthreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK61 = "xiaoxue_elementaryxsthreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK62 = "xiaoxue_elementaryxsthreeek62";
	
	/// <summary>
	/// YRTHREE, the last family, has the common eight suffixes, 31 to 62. Across the file, each
	/// xiaoxue family sorts after the one above it when whole values are compared alphabetically,
	/// from "bj" through "yr".
	/// </summary>
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK31 = "xiaoxue_elementaryyrthreeek31";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK32 = "xiaoxue_elementaryyrthreeek32";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK41 = "xiaoxue_elementaryyrthreeek41";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK42 = "xiaoxue_elementaryyrthreeek42";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK51 = "xiaoxue_elementaryyrthreeek51";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK52 = "xiaoxue_elementaryyrthreeek52";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK61 = "xiaoxue_elementaryyrthreeek61";
	private static string EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK62 = "xiaoxue_elementaryyrthreeek62";
}
