using Host;
using Mivador;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    [Collection("Game")]
    public class EditorTests
    {
        readonly ITestOutputHelper output;
        public EditorTests(ITestOutputHelper output) { this.output = output; }

        static TestTiledMapEdit OpenTemplate()
        {
            GameFixture.Load(Scenes.Sandbox);
            GameFixture.Run("click Canvas/SandboxInit/Templates/Template(Clone)/Select\nclick Canvas/SandboxInit/Generate\nwait 1");
            return TestTiledMapEdit.current;
        }

        static void ClickCell(Vector3Int cell, int button = 0)
        {
            var p = Camera.main.WorldToScreenPoint(new Vector3(cell.x * 2.5f, (cell.y + 1) * 2.5f, cell.z * 2.5f));
            Player.Execute(string.Format(System.Globalization.CultureInfo.InvariantCulture, "mouse {0} {1}", p.x, p.y));
            Player.Execute(string.Format(System.Globalization.CultureInfo.InvariantCulture, "mouse {0} {1} {2}", p.x, p.y, button));
        }

        string Tile(TestTiledMapEdit e, int x, int y, int z) => e.GetTileDataByPos(new Vector3Int(x, y, z)).TileID;

        [Fact]
        public void Explore()
        {
            int start = GameFixture.Log.ToString().Length;
            var editor = OpenTemplate();
            GameFixture.Run("wait 1\nclick Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition");
            output.WriteLine(Player.Tree("Canvas/Editor/Troops"));
            var def = Player.Find("Canvas/Editor/Troops/Definitions/Definition(Clone)").GetComponent<Mivador.UI.UI_MapEditTroopDefinitionItem>().TroopConfig;
            foreach (var it in Mivador.Unit.TroopDataMgr.current.ListData) output.WriteLine($"k {it.Key} {it.Data} {it.Data?.PrefabTroopUnit}");
            output.WriteLine($"type {def.UnitType} prefabID {def._TroopUnitPrefabID} ov {def.OverrideUnitData?._Init} {def.OverrideUnitData?.UnitKey} loaded {System.Linq.Enumerable.Count(CustomUnitListLoader.current.LoadedUnits)} td {Mivador.Unit.TroopDataMgr.current.TroopDataByName(def.UnitType)?.PrefabTroopUnit} center {WFCPrefabListCenter.current}");
            output.WriteLine(GameFixture.Log.ToString().Substring(start));
            GameFixture.Run("click Canvas/Editor/Troops/Definitions/Definition(Clone)/Place");
            ClickCell(new Vector3Int(3, 0, 1));
            output.WriteLine($"troops {editor.CurrentMapData.ListTroopSpawn.Count} units {editor.CurrentMapData.ListCustomizedUnit.Count}");
            output.WriteLine(GameFixture.Log.ToString().Substring(start));
        }
    }
}
