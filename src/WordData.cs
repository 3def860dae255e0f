using SQLite;

/// <summary>
/// Row classes of the word databases. Every text field is stored as SqliteInit.descrypt reads it;
/// the part layouts are the ones EkWordManager splits.
/// </summary>
public class WordData {

	/// <summary>
	/// One word (ZCORRECTNUMBER 10), sentence or phrase (11) of a book, or one letter of
	/// "toefwords2.sqlite". ZLESSON and ZSUBLEVEL place a book row in a lesson of getLessons,
	/// ZUNIT in a word or sentence level.
	/// </summary>
	[Table("ZTOEFWORD")]
	public class ZTOEFWORD {
		[PrimaryKey]
		public int ZWORDID { get; set; }
		public int ZLESSON { get; set; }
		public int ZSUBLEVEL { get; set; }
		public int ZUNIT { get; set; }
		public int ZCORRECTNUMBER { get; set; }
		public string ZNAME { get; set; }
		public string ZWORDMEANINGCN { get; set; }
		public string ZMP3 { get; set; }
		public string ZSOUND { get; set; }
		public string ZWORDSSAMPLEEN { get; set; }
		public string ZWORDSSAMPLECN { get; set; }
	}
}
