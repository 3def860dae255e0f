using System.Collections.Generic;

public partial class EkBookTitleView {
/// <summary>
/// Shared by all instances; null until assigned elsewhere, so check before lookup.
/// </summary>
private static Dictionary<string, int> stringSwitchMap1;

private static Dictionary<string, int> stringSwitchMap2;

public EkBookTitleView() {
}

/// <summary>
/// The lessons of a book: "index_unit label_lesson title_sub-level count", index equal to the
/// position. Null for a book not listed here.
/// </summary>
public static string[] getLessons(string sqliteName) {
	if (stringSwitchMap1 == null) {
		stringSwitchMap1 = new Dictionary<string, int>();
		stringSwitchMap1.Add("elementaryrjpepthreeek31.sqlite", 0);
	}
	int index;
	if (stringSwitchMap1.TryGetValue(sqliteName, out index)) {
		switch (index) {
		case 0:
			return new string[] { "0_Unit 1_School things_1", "1_Unit 2_Colours_1", "2_Unit 3_Animals_1" };
		}
	}
	return null;
}

/// <summary>
/// "book id_word levels_sentence levels", the value kept in PlayerPrefs "lessonwordsentence".
/// Null for a book not listed here.
/// </summary>
public static string getLessonAndWordAndSentence(string sqliteName) {
	if (stringSwitchMap2 == null) {
		stringSwitchMap2 = new Dictionary<string, int>();
		stringSwitchMap2.Add("elementaryrjpepthreeek31.sqlite", 0);
	}
	int index;
	if (stringSwitchMap2.TryGetValue(sqliteName, out index)) {
		switch (index) {
		case 0:
			return "57_6_0";
		}
	}
	return null;
}

}
