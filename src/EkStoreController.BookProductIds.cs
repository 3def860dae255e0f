/*
 * Turns the file name of one .sqlite data file into a purchase identifier string through one fixed
 * lookup, getSqliteOfPurchaseId. The name must match a case label exactly, character for
 * character. On a match the method returns the value held in the class member named
 * EK_PURCHASE_TYPE_XIAOXUE_ followed by the file name in upper case without its .sqlite extension.
 * Any other input, null included, yields string.Empty. The method keeps no state and writes
 * nothing, so calling it does not depend on any earlier call in the class, which is a
 * MonoBehaviour implementing Unity IAP's IStoreListener.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System.Security.Cryptography;
    using UnityEngine.UI;
    using UnityEngine.Advertisements;

public partial class EkStoreController : MonoBehaviour, IStoreListener {
    /// <summary>
    /// Looks up sqlitename in a hard-coded list of exact file names and returns the matching
    /// purchase identifier. A C# string switch compares ordinally and case-sensitively, with no
    /// trimming or path handling. So 'elementaryjjoneek11.sqlite' matches, while
    /// 'ElementaryJJONEEK11.sqlite', 'elementaryjjoneek11' and 'books/elementaryjjoneek11.sqlite'
    /// all return string.Empty. A caller holding a full path must pass only the bare file name to
    /// get a match.
    /// </summary>
    public string getSqliteOfPurchaseId(string sqlitename){
    	// Starts empty, but every branch below, default included, assigns it again. The returned
    	// value therefore always comes from exactly one branch.
    	string purchase_id=string.Empty;
    	// Each label is a distinct string constant, and each branch ends in break because C#
    	// forbids fall-through. Label order has no effect on the result, so a new label can go
    	// anywhere, but repeating an existing label would not compile. A new data file needs both
    	// a label here and a matching EK_PURCHASE_TYPE_XIAOXUE_ member, because nothing derives
    	// the identifier from the name. A null sqlitename matches no label and reaches default
    	// rather than throwing.
    	switch(sqlitename){
			   		// Ten names, suffixes 21 to 62. 'elementarybjoneek52.sqlite' returns
			   		// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK52, whose name is the file name in
			   		// upper case without the extension; every label in this switch follows that
			   		// rule.
			   		case "elementarybjoneek21.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK21;
						break;
					case "elementarybjoneek22.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK22;
						break;
					case "elementarybjoneek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK31;
						break;
					case "elementarybjoneek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK32;
						break;
					case "elementarybjoneek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK41;
						break;
					case "elementarybjoneek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK42;
						break;
					case "elementarybjoneek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK51;
						break;
					case "elementarybjoneek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK52;
						break;
					case "elementarybjoneek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK61;
						break;
					case "elementarybjoneek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBJONEEK62;
						break;
					// Ten more names, suffixes 21 to 62. These keys differ from the family above
					// only in 'bsd' versus 'bj', so 'elementarybsdoneek31.sqlite' and
					// 'elementarybjoneek31.sqlite' are separate labels that return separate
					// members.
					case "elementarybsdoneek21.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK21;
						break;
					case "elementarybsdoneek22.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK22;
						break;
					case "elementarybsdoneek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK31;
						break;
					case "elementarybsdoneek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK32;
						break;
					case "elementarybsdoneek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK41;
						break;
					case "elementarybsdoneek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK42;
						break;
					case "elementarybsdoneek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK51;
						break;
					case "elementarybsdoneek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK52;
						break;
					case "elementarybsdoneek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK61;
						break;
					case "elementarybsdoneek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDONEEK62;
						break;
					// Eight names, 31 to 62. 'elementarybsdthreeek41.sqlite' returns
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK41, and the 'three' infix keeps
					// it apart from 'elementarybsdoneek41.sqlite' in the family above.
					case "elementarybsdthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK31;
						break;
					case "elementarybsdthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK32;
						break;
					case "elementarybsdthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK41;
						break;
					case "elementarybsdthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK42;
						break;
					case "elementarybsdthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK51;
						break;
					case "elementarybsdthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK52;
						break;
					case "elementarybsdthreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK61;
						break;
					case "elementarybsdthreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYBSDTHREEEK62;
						break;
					// Eight names, 31 to 62. For 'elementarycjthreeek62.sqlite' the switch returns
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK62, but the same name with a
					// stray space or a capital letter lands in default instead.
					case "elementarycjthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK31;
						break;
					case "elementarycjthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK32;
						break;
					case "elementarycjthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK41;
						break;
					case "elementarycjthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK42;
						break;
					case "elementarycjthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK51;
						break;
					case "elementarycjthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK52;
						break;
					case "elementarycjthreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK61;
						break;
					case "elementarycjthreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYCJTHREEEK62;
						break;
					// Eight names, 31 to 62, and 'elementarygzthreeek42.sqlite' yields the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK42 member. The two-digit suffix
					// is part of the exact key, so 'elementarygzthreeek4.sqlite' or
					// 'elementarygzthreeek420.sqlite' matches nothing.
					case "elementarygzthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK31;
						break;
					case "elementarygzthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK32;
						break;
					case "elementarygzthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK41;
						break;
					case "elementarygzthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK42;
						break;
					case "elementarygzthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK51;
						break;
					case "elementarygzthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK52;
						break;
					case "elementarygzthreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK61;
						break;
					case "elementarygzthreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYGZTHREEEK62;
						break;
					// Four names in this family, suffixes 41, 42, 51 and 52.
					// 'elementaryhjnjyyoneek51.sqlite' returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK51 member, and any other
					// suffix on the same stem returns string.Empty.
					case "elementaryhjnjyyoneek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK41;
						break;
					case "elementaryhjnjyyoneek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK42;
						break;
					case "elementaryhjnjyyoneek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK51;
						break;
					case "elementaryhjnjyyoneek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJNJYYONEEK52;
						break;
					// Twelve names, suffixes 11 through 62. 'elementaryhjqgthreeek12.sqlite'
					// returns EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK12.
					case "elementaryhjqgthreeek11.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK11;
						break;
					case "elementaryhjqgthreeek12.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK12;
						break;
					case "elementaryhjqgthreeek21.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK21;
						break;
					case "elementaryhjqgthreeek22.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK22;
						break;
					case "elementaryhjqgthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK31;
						break;
					case "elementaryhjqgthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK32;
						break;
					case "elementaryhjqgthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK41;
						break;
					case "elementaryhjqgthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK42;
						break;
					case "elementaryhjqgthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK51;
						break;
					case "elementaryhjqgthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK52;
						break;
					case "elementaryhjqgthreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK61;
						break;
					case "elementaryhjqgthreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJQGTHREEEK62;
						break;
					// Eight names, 31 to 62. Tracing 'elementaryhjshnjoneek32.sqlite' stops at
					// this family's second label and returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK32 member.
					case "elementaryhjshnjoneek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK31;
						break;
					case "elementaryhjshnjoneek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK32;
						break;
					case "elementaryhjshnjoneek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK41;
						break;
					case "elementaryhjshnjoneek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK42;
						break;
					case "elementaryhjshnjoneek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK51;
						break;
					case "elementaryhjshnjoneek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK52;
						break;
					case "elementaryhjshnjoneek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK61;
						break;
					case "elementaryhjshnjoneek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYHJSHNJONEEK62;
						break;
					// Twelve names, 11 to 62, and 'elementaryjjoneek61.sqlite' returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK61 member. The
					// 'elementaryjjthreeek' names just below form a different family with their
					// own members.
					case "elementaryjjoneek11.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK11;
						break;
					case "elementaryjjoneek12.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK12;
						break;
					case "elementaryjjoneek21.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK21;
						break;
					case "elementaryjjoneek22.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK22;
						break;
					case "elementaryjjoneek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK31;
						break;
					case "elementaryjjoneek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK32;
						break;
					case "elementaryjjoneek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK41;
						break;
					case "elementaryjjoneek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK42;
						break;
					case "elementaryjjoneek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK51;
						break;
					case "elementaryjjoneek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK52;
						break;
					case "elementaryjjoneek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK61;
						break;
					case "elementaryjjoneek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJONEEK62;
						break;
					// Eight names, 31 to 62, kept distinct from the jjoneek family even at equal
					// suffixes. 'elementaryjjthreeek31.sqlite' and 'elementaryjjoneek31.sqlite'
					// return two different members.
					case "elementaryjjthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK31;
						break;
					case "elementaryjjthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK32;
						break;
					case "elementaryjjthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK41;
						break;
					case "elementaryjjthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK42;
						break;
					case "elementaryjjthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK51;
						break;
					case "elementaryjjthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK52;
						break;
					case "elementaryjjthreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK61;
						break;
					case "elementaryjjthreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJJTHREEEK62;
						break;
					// Eight names, 31 to 62. By the same upper-casing rule,
					// 'elementaryjkeecthreeek51.sqlite' returns
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK51.
					case "elementaryjkeecthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK31;
						break;
					case "elementaryjkeecthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK32;
						break;
					case "elementaryjkeecthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK41;
						break;
					case "elementaryjkeecthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK42;
						break;
					case "elementaryjkeecthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK51;
						break;
					case "elementaryjkeecthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK52;
						break;
					case "elementaryjkeecthreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK61;
						break;
					case "elementaryjkeecthreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYJKEECTHREEEK62;
						break;
					// Six names in this family, suffixes 31 to 52. 'elementaryljthreeek42.sqlite'
					// returns the EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK42 member, and a
					// suffix outside the six listed goes to default.
					case "elementaryljthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK31;
						break;
					case "elementaryljthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK32;
						break;
					case "elementaryljthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK41;
						break;
					case "elementaryljthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK42;
						break;
					case "elementaryljthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK51;
						break;
					case "elementaryljthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLJTHREEEK52;
						break;
					
					// Nine names, with suffixes 11, 12, 21, 22, 31, 32, 41, 51 and 61.
					// 'elementarylsdoneek51.sqlite' returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK51 member; any suffix on this
					// stem that is not in that list returns string.Empty.
					case "elementarylsdoneek11.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK11;
						break;
					case "elementarylsdoneek12.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK12;
						break;
					case "elementarylsdoneek21.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK21;
						break;
					case "elementarylsdoneek22.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK22;
						break;
					case "elementarylsdoneek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK31;
						break;
					case "elementarylsdoneek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK32;
						break;
					case "elementarylsdoneek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK41;
						break;
					
					case "elementarylsdoneek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK51;
						break;
					
					case "elementarylsdoneek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYLSDONEEK61;
						break;
					// Eight names, 31 to 62. 'elementarymjthreeek52.sqlite' maps to the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK52 member.
					case "elementarymjthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK31;
						break;
					case "elementarymjthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK32;
						break;
					case "elementarymjthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK41;
						break;
					case "elementarymjthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK42;
						break;
					case "elementarymjthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK51;
						break;
					case "elementarymjthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK52;
						break;
					case "elementarymjthreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK61;
						break;
					case "elementarymjthreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYMJTHREEEK62;
						break;
					// Eight names, 31 to 62. 'elementaryrakpthreeek61.sqlite' maps to the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK61 member.
					case "elementaryrakpthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK31;
						break;
					case "elementaryrakpthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK32;
						break;
					case "elementaryrakpthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK41;
						break;
					case "elementaryrakpthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK42;
						break;
					case "elementaryrakpthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK51;
						break;
					case "elementaryrakpthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK52;
						break;
					case "elementaryrakpthreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK61;
						break;
					case "elementaryrakpthreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRAKPTHREEEK62;
						break;
					// Eight names, 31 to 62. If a data file in this range, such as
					// 'elementaryrjjtthreeek41.sqlite', is renamed while its label here stays the
					// same, the new name resolves to string.Empty.
					case "elementaryrjjtthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK31;
						break;
					case "elementaryrjjtthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK32;
						break;
					case "elementaryrjjtthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK41;
						break;
					case "elementaryrjjtthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK42;
						break;
					case "elementaryrjjtthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK51;
						break;
					case "elementaryrjjtthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK52;
						break;
					case "elementaryrjjtthreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK61;
						break;
					case "elementaryrjjtthreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJJTTHREEEK62;
						break;
					// Eight names, 31 to 62. 'elementaryrjpepthreeek32.sqlite' returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK32 member.
					case "elementaryrjpepthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK31;
						break;
					case "elementaryrjpepthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK32;
						break;
					case "elementaryrjpepthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK41;
						break;
					case "elementaryrjpepthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK42;
						break;
					case "elementaryrjpepthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK51;
						break;
					case "elementaryrjpepthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK52;
						break;
					case "elementaryrjpepthreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK61;
						break;
					case "elementaryrjpepthreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJPEPTHREEEK62;
						break;
					// Twelve names, 11 to 62. 'elementaryrjxqdoneek22.sqlite' returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK22 member.
					case "elementaryrjxqdoneek11.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK11;
						break;
					case "elementaryrjxqdoneek12.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK12;
						break;
					case "elementaryrjxqdoneek21.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK21;
						break;
					case "elementaryrjxqdoneek22.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK22;
						break;
					case "elementaryrjxqdoneek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK31;
						break;
					case "elementaryrjxqdoneek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK32;
						break;
					case "elementaryrjxqdoneek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK41;
						break;
					case "elementaryrjxqdoneek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK42;
						break;
					case "elementaryrjxqdoneek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK51;
						break;
					case "elementaryrjxqdoneek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK52;
						break;
					case "elementaryrjxqdoneek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK61;
						break;
					case "elementaryrjxqdoneek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYRJXQDONEEK62;
						break;
					// Twelve names, 11 to 62. 'elementarysglwoneek42.sqlite' returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK42 member.
					case "elementarysglwoneek11.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK11;
						break;
					case "elementarysglwoneek12.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK12;
						break;
					case "elementarysglwoneek21.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK21;
						break;
					case "elementarysglwoneek22.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK22;
						break;
					case "elementarysglwoneek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK31;
						break;
					case "elementarysglwoneek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK32;
						break;
					case "elementarysglwoneek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK41;
						break;
					case "elementarysglwoneek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK42;
						break;
					case "elementarysglwoneek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK51;
						break;
					case "elementarysglwoneek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK52;
						break;
					case "elementarysglwoneek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK61;
						break;
					case "elementarysglwoneek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSGLWONEEK62;
						break;
					// Eleven names, with suffixes 11, 12, 21 and 31 through 62.
					// 'elementarysjylthreeek21.sqlite' returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK21 member, and other suffixes
					// on this stem reach default.
					case "elementarysjylthreeek11.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK11;
						break;
					case "elementarysjylthreeek12.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK12;
						break;
					case "elementarysjylthreeek21.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK21;
						break;
					case "elementarysjylthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK31;
						break;
					case "elementarysjylthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK32;
						break;
					case "elementarysjylthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK41;
						break;
					case "elementarysjylthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK42;
						break;
					case "elementarysjylthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK51;
						break;
					case "elementarysjylthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK52;
						break;
					case "elementarysjylthreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK61;
						break;
					case "elementarysjylthreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSJYLTHREEEK62;
						break;
					// Eight names, 31 to 62, and 'elementaryslthreeek62.sqlite' returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK62 member. Matching uses the
					// whole key, so this stem never collides with the similar
					// 'elementarysjylthreeek' or 'elementaryxlthreeek' labels.
					case "elementaryslthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK31;
						break;
					case "elementaryslthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK32;
						break;
					case "elementaryslthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK41;
						break;
					case "elementaryslthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK42;
						break;
					case "elementaryslthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK51;
						break;
					case "elementaryslthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK52;
						break;
					case "elementaryslthreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK61;
						break;
					case "elementaryslthreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSLTHREEEK62;
						break;
					// Twelve names, 11 to 62. 'elementaryswxsjoneek31.sqlite' returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK31 member.
					case "elementaryswxsjoneek11.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK11;
						break;
					case "elementaryswxsjoneek12.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK12;
						break;
					case "elementaryswxsjoneek21.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK21;
						break;
					case "elementaryswxsjoneek22.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK22;
						break;
					case "elementaryswxsjoneek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK31;
						break;
					case "elementaryswxsjoneek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK32;
						break;
					case "elementaryswxsjoneek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK41;
						break;
					case "elementaryswxsjoneek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK42;
						break;
					case "elementaryswxsjoneek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK51;
						break;
					case "elementaryswxsjoneek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK52;
						break;
					case "elementaryswxsjoneek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK61;
						break;
					case "elementaryswxsjoneek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWXSJONEEK62;
						break;
					// Six names, suffixes 41 to 62. 'elementaryswzhoneek52.sqlite' returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK52 member, and suffixes below 41
					// on this stem return string.Empty.
					case "elementaryswzhoneek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK41;
						break;
					case "elementaryswzhoneek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK42;
						break;
					case "elementaryswzhoneek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK51;
						break;
					case "elementaryswzhoneek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK52;
						break;
					case "elementaryswzhoneek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK61;
						break;
					case "elementaryswzhoneek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYSWZHONEEK62;
						break;
					// Eight names, 31 to 62. 'elementarywyjointhreeek41.sqlite' returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK41 member, which is separate
					// from the one returned for 'elementarywythreeek41.sqlite' in the next family.
					case "elementarywyjointhreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK31;
						break;
					case "elementarywyjointhreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK32;
						break;
					case "elementarywyjointhreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK41;
						break;
					case "elementarywyjointhreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK42;
						break;
					case "elementarywyjointhreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK51;
						break;
					case "elementarywyjointhreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK52;
						break;
					case "elementarywyjointhreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK61;
						break;
					case "elementarywyjointhreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYJOINTHREEEK62;
						break;
					// Eight names, 31 to 62. 'elementarywythreeek51.sqlite' returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK51 member.
					case "elementarywythreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK31;
						break;
					case "elementarywythreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK32;
						break;
					case "elementarywythreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK41;
						break;
					case "elementarywythreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK42;
						break;
					case "elementarywythreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK51;
						break;
					case "elementarywythreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK52;
						break;
					case "elementarywythreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK61;
						break;
					case "elementarywythreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYTHREEEK62;
						break;
					// Twelve names, 11 to 62. 'elementarywyxbzoneek21.sqlite' returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK21 member.
					case "elementarywyxbzoneek11.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK11;
						break;
					case "elementarywyxbzoneek12.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK12;
						break;
					case "elementarywyxbzoneek21.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK21;
						break;
					case "elementarywyxbzoneek22.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK22;
						break;
					case "elementarywyxbzoneek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK31;
						break;
					case "elementarywyxbzoneek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK32;
						break;
					case "elementarywyxbzoneek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK41;
						break;
					case "elementarywyxbzoneek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK42;
						break;
					case "elementarywyxbzoneek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK51;
						break;
					case "elementarywyxbzoneek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK52;
						break;
					case "elementarywyxbzoneek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK61;
						break;
					case "elementarywyxbzoneek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYWYXBZONEEK62;
						break;
					// Eight names, 31 to 62. 'elementaryxlthreeek32.sqlite' returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK32 member.
					case "elementaryxlthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK31;
						break;
					case "elementaryxlthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK32;
						break;
					case "elementaryxlthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK41;
						break;
					case "elementaryxlthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK42;
						break;
					case "elementaryxlthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK51;
						break;
					case "elementaryxlthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK52;
						break;
					case "elementaryxlthreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK61;
						break;
					case "elementaryxlthreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXLTHREEEK62;
						break;
					// Eight names, 31 to 62. 'elementaryxsthreeek61.sqlite' returns the
					// EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK61 member.
					case "elementaryxsthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK31;
						break;
					case "elementaryxsthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK32;
						break;
					case "elementaryxsthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK41;
						break;
					case "elementaryxsthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK42;
						break;
					case "elementaryxsthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK51;
						break;
					case "elementaryxsthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK52;
						break;
					case "elementaryxsthreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK61;
						break;
					case "elementaryxsthreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK62;
						break;
					// The last family, eight names from 31 to 62. 'elementaryyrthreeek42.sqlite'
					// returns the EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK42 member. Families
					// run in alphabetical order of stem, which only aids reading, because order
					// does not affect matching.
					case "elementaryyrthreeek31.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK31;
						break;
					case "elementaryyrthreeek32.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK32;
						break;
					case "elementaryyrthreeek41.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK41;
						break;
					case "elementaryyrthreeek42.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK42;
						break;
					case "elementaryyrthreeek51.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK51;
						break;
					case "elementaryyrthreeek52.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK52;
						break;
					case "elementaryyrthreeek61.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK61;
						break;
					case "elementaryyrthreeek62.sqlite":
						purchase_id=EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYYRTHREEEK62;
						break;

					// Reached by every name not listed above, by the empty string and by null. The
					// method then returns string.Empty instead of throwing, so an empty result is
					// how a non-match shows up to the caller.
					default:
						purchase_id=string.Empty;						
						break;
				}

    	// The single exit returns whatever the branch that ran assigned. For example,
    	// 'elementaryxsthreeek42.sqlite' gives the EK_PURCHASE_TYPE_XIAOXUE_ELEMENTARYXSTHREEEK42
    	// member, and 'unknown.sqlite' gives string.Empty.
    	return purchase_id;

    }
}
