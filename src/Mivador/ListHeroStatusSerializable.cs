/*
 * Status list that advances every held status by one day and drops expired ones. Each recovery is
 * announced with a notice naming the hero and the status title.
 */
#region

using System;

#endregion

namespace Mivador
{
    [Serializable]
    public class ListHeroStatusSerializable : SerializationMiscList<HeroStatusBase>
    {
        public void NextDay(string HeroName = "")
        {
            // Walks backwards so RemoveAt never shifts an entry not yet visited.
            for (int i = ListObjects.Count - 1; i >= 0; i--)
            {
                if( ListObjects[i].NextDay() == false)
                {
                    UI_PopupNoticeMgr.shared.PopANotice(string.Format("{0}的{1}状态已恢复", HeroName, ListObjects[i].Title));
                    ListObjects.RemoveAt( i );
                }
            }
        }
    }
}
