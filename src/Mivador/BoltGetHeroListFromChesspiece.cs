/*
 * Turns a chess piece into the save records of its heroes. Each hero ID the piece holds is
 * resolved against the current game save slot, and the records are returned as a list when the
 * output is read.
 */
using Mivador.Campaign;
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 单元：获取棋子的英雄列表
    /// </summary>
    [UnitTitle("读取棋子的英雄列表")]
    [UnitCategory("节点地图")]
    [UnitSubtitle("输入一个棋子，获取棋子的英雄列表")]
    [TypeIcon(typeof(IUnit))]
    public class BoltGetHeroListFromChesspiece : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("Chesspiece")]
        public ValueInput Chesspiece { get; private set; }

        [DoNotSerialize]
        [PortLabel("英雄列表（List<HeroSaveData>）")]
        public ValueOutput HeroList { get; private set; }

        protected override void CustomDefinition()
        {
            Chesspiece = ValueInput<MapChesspiece>("Chesspiece");
            HeroList = ValueOutput<List<HeroSaveData>>("HeroList", (flow) => GetHeroList(flow));
        }

        protected override void DoAction(Flow flow)
        {

        }

        protected List<HeroSaveData> GetHeroList(Flow flow)
        {
            MapChesspiece chess = flow.GetValue<MapChesspiece>(Chesspiece);
            List<HeroSaveData> herolist = new List<HeroSaveData>();
            // A null piece gives an empty list rather than null, so downstream nodes can always
            // iterate the result.
            if (chess != null)
            {
                foreach (string heroID in chess.HeroList)
                {
                    HeroSaveData heroSave = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.HeroByID(heroID);
                    // Entries keep the piece's hero order, and whatever HeroByID returns is added
                    // without a check, so the list length always equals the piece's hero count.
                    herolist.Add(heroSave);
                }
            }
            
            return herolist;
        }
    }
}
