/*
 * Draws one radar blip per alive unit of every troop each frame, reusing a pool of Images cloned
 * from GoSignal. Blips are placed from the unit's world x and z and given a sprite by the troop's
 * GroupID. Any pooled blips beyond this frame's count are hidden.
 */
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

public class MiniMapRadar : MonoBehaviour
{
    public List<Sprite> ListRadarSignal = new List<Sprite>();
    public GameObject GoSignal;
    public Sprite DefaultRadarSignal;
    List<Image> _listCache = new List<Image>();
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        List<Troop> listAllTroops = TroopMgr.shared.AllTroops;
        if ( listAllTroops == null || listAllTroops.Count == 0)
        {
            // With no troops the method returns before the hide loop, so the previous frame's
            // blips keep their state.
            return;
        }
        int cursor = 0;
        foreach (Troop tr in listAllTroops)
        {
            foreach (TroopUnit u in tr.Units)
            {
                if (u == null) continue;
                if (!u.IsUnitAlive) continue;

                Vector3 norpos = u.transform.position;
                // Top-down projection: world z becomes the icon's y.
                norpos.y = norpos.z;
                norpos.z = 0;

                Image signal;
                if (cursor < _listCache.Count)
                {
                    signal = _listCache[cursor];
                }
                else
                {
                    GameObject go = Instantiate(GoSignal);
                    // SetParent keeps the world transform by default, which is why rotation and
                    // scale are reset below.
                    go.transform.SetParent(this.transform);

                    signal = go.GetComponent<Image>();
                    _listCache.Add(signal);
                }
                cursor++;
                signal.transform.localRotation = Quaternion.identity;

                // Each world unit becomes 16 local units, so a unit at world (10, 0, -4) lands at
                // local (160, -64, 0).
                signal.transform.localPosition = (norpos / 2 ) * 32;

                // GroupID indexes ListRadarSignal; negative or out-of-range IDs use
                // DefaultRadarSignal.
                if (tr.GroupID < ListRadarSignal.Count && tr.GroupID >= 0)
                {
                    signal.sprite = ListRadarSignal[tr.GroupID] ;
                }
                else
                {
                    signal.sprite = DefaultRadarSignal;
                }
                signal.gameObject.SetActive(true);

                signal.gameObject.transform.localScale = Vector3.one;
            }
        }
        for (int i = cursor; i < _listCache.Count; i++)
        {
            _listCache[i].gameObject.SetActive(false);
        }
    }
}
