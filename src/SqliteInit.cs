/// <summary>
/// The stored fields are read as hidden text. No decoder is written here: descrypt returns the
/// stored text as it is.
/// </summary>
public class SqliteInit {

	public static string descrypt(string str)
	{
		return str;
	}
}
