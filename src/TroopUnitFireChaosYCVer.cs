/*
 * Runs the base step, then sends a living unit to a random point 5 units away every 1 to 2 seconds
 * until keepChaos is cleared, and finally returns it to its troop.
 */
using System.Collections;
using UnityEngine;

public class TroopUnitFireChaosYCVer : TroopUnitFireChaosBase
{
    protected override IEnumerator MakeTroopUnitChaos()
    {
        yield return base.MakeTroopUnitChaos();
        while (keepChaos && _tu != null)
        {
            if (_tu.IsUnitAlive)
            {
                // Rotating Vector3.left by a random yaw gives a horizontal offset on a circle of
                // radius 5.
                var randomDestination = Quaternion.Euler(0.0f, Random.Range(0.0f, 360.0f), 0.0f) * Vector3.left * 5.0f;
                _tu.Agent.SetDestination(_tu.gameObject.transform.position + randomDestination);
            }
            yield return new WaitForSeconds(Random.Range(1f, 2f));
        }
        if (_tu != null && _tu.IsUnitAlive)
            _tu.SetDestination(_tu.ParentTroop.transform.position);
        yield return null;
    }
}
