/// <summary>
/// One changelog row: its date text and localized content.
/// </summary>
public class ChangeEntry
{
	public string Date;
	public string Content;
}
