using UnityEngine;
using System.IO;
using System.Collections.Generic;
using SQLite;

/// <summary>
/// Reads the word databases shipped in StreamingAssets. Each call opens the file read-only, runs
/// one query and closes it.
/// </summary>
public class EkSqliteController : MonoBehaviour {

	public static EkSqliteController sqliteController;

	void Awake () {
		sqliteController = this;
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// LessonDataLoad passes (lesson index, sub-level); wordAndSentenceInit passes (10 or 11, level
	/// number) for the word or sentence levels. A book of ten or more lessons would mix the two.
	/// </summary>
	public List<WordData.ZTOEFWORD> InitSqliteLesson(string sqliteName, int level, int sub)
	{
		Debug.Log ("InitSqliteLesson " + sqliteName + " " + level + " " + sub);
		if (level == 10 || level == 11) {
			return querySqlite (sqliteName, "SELECT * FROM ZTOEFWORD WHERE ZCORRECTNUMBER = ? AND ZUNIT = ? ORDER BY ZWORDID", level, sub);
		}
		return querySqlite (sqliteName, "SELECT * FROM ZTOEFWORD WHERE ZLESSON = ? AND ZSUBLEVEL = ? ORDER BY ZWORDID", level, sub);
	}

	public List<WordData.ZTOEFWORD> InitSqliteAllData(string sqliteName)
	{
		return querySqlite (sqliteName, "SELECT * FROM ZTOEFWORD ORDER BY ZWORDID");
	}

	/// <summary>The letters file holds only letter rows, so its rows are all of it.</summary>
	public List<WordData.ZTOEFWORD> InitSqliteAlphabet(string sqliteName)
	{
		return InitSqliteAllData (sqliteName);
	}

	public List<WordData.ZTOEFWORD> InitSqliteNewWord(string sqliteName, string wordid)
	{
		return querySqlite (sqliteName, "SELECT * FROM ZTOEFWORD WHERE ZWORDID = ?", wordid);
	}

	List<WordData.ZTOEFWORD> querySqlite(string sqliteName, string sql, params object[] args)
	{
		string path = Path.Combine (Application.streamingAssetsPath, sqliteName);
		using (SQLiteConnection db = new SQLiteConnection (path, SQLiteOpenFlags.ReadOnly)) {
			return db.Query<WordData.ZTOEFWORD> (sql, args);
		}
	}
}
