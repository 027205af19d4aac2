/*
 * Serializable container holding a troop name string and a TroopData.
 */
using Mivador.Unit;

[System.Serializable]
public class TroopSpawnTesterData
{
	public string TroopName;

	public TroopData Data;
}
