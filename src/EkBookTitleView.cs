using System.Collections.Generic;

public partial class EkBookTitleView {
/// <summary>
/// Maps a book's file name to its case in getLessons; filled on the first call and shared by
/// all instances.
/// </summary>
private static Dictionary<string, int> lessonsByBook;

private static Dictionary<string, int> levelCountsByBook;

public EkBookTitleView() {
}

/// <summary>
/// The lessons of a book: "index_unit label_lesson title_sub-level count", index equal to the
/// position. Null for a book not listed here.
/// </summary>
public static string[] getLessons(string sqliteName) {
	if (lessonsByBook == null) {
		lessonsByBook = new Dictionary<string, int>();
		lessonsByBook.Add("elementaryrjpepthreeek31.sqlite", 0);
	}
	int index;
	if (lessonsByBook.TryGetValue(sqliteName, out index)) {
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
	if (levelCountsByBook == null) {
		levelCountsByBook = new Dictionary<string, int>();
		levelCountsByBook.Add("elementaryrjpepthreeek31.sqlite", 0);
	}
	int index;
	if (levelCountsByBook.TryGetValue(sqliteName, out index)) {
		switch (index) {
		case 0:
			return "57_6_0";
		}
	}
	return null;
}

}
