/*
 * Pages through the changelog table in sws.sqlite, newest first, reading the column named by the
 * current language suffix. Each LoadAsync call returns the next five rows, so offsets go 0, 5, 10;
 * Reset starts over.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using UnityEngine;

public class Changelog
{
	public bool IsLoading { get; private set; }
	
	private int offset;
	private const int LIMIT = 5;
	
	public Changelog()
	{
		offset = 0;
	}
	
	public async Task <IEnumerable<ChangeEntry>> LoadAsync()
	{
		IsLoading = true;
		
		string language = LocalizeUtil.Suffix;
		List <ChangeEntry> entries = new List <ChangeEntry> ();
		
		string url = DbUtil.Url("sws.sqlite");
		// Doubling quotes keeps the suffix a valid quoted column name, and a null suffix becomes
		// empty.
		string column = (language ?? string.Empty).Replace("\"", "\"\"");
		string stmt = $"SELECT date, \"{column}\" FROM changelog ORDER BY date DESC LIMIT {offset},{LIMIT}";
		
		await DbUtil.ReadAsync(url, stmt, delegate(DbDataReader reader)
		{
			ChangeEntry entry = new ChangeEntry
			() {
				Date = reader.GetString(0),
				Content = reader.IsDBNull(1) ? string.Empty : reader.GetString(1)
			}
			;
			entries.Add(entry);
		}
		);
		
		offset += LIMIT;
		IsLoading = false;
		
		return entries;
	}
	
	public void Reset()
	{
		offset = 0;
	}
}
