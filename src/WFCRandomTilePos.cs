/*
 * Extends the random tile pick with an optional random quarter-turn rotation. It also applies a
 * random local x and z offset within ranges that turn with the tile.
 */
using Mivador;
using UnityEngine;

public class WFCRandomTilePos : WFCRandomTile
{
    public Vector2 RangeX = new Vector2(-1.25f, 1.25f);
    public Vector2 RangeZ = new Vector2(-1.25f, 1.25f);
    public bool Rotate = true;

    public override GameObject RandomGameObject()
    {
        var res = base.RandomGameObject();
        if (res == null) return null;

        var rx = RangeX;
        var rz = RangeZ;
        if (Rotate) {
            var temp = Random.Range(0, 4);
            res.transform.eulerAngles = new Vector3(0, temp * 90, 0);
            // Each quarter turn swaps the ranges. With RangeX (0,1) and RangeZ (-2,2), one turn
            // gives x in (-2,2) and z in (-1,0).
            while (temp>0) {
                var t = rx;
                rx = rz;
                rz = new Vector2(-t.y, -t.x);
                temp--;
            }
        }
        res.transform.localPosition = new Vector3(
            Random.Range(rx.x, rx.y),
            res.transform.localPosition.y,
            Random.Range(rz.x, rz.y)
            );
        return res;
    }
}
