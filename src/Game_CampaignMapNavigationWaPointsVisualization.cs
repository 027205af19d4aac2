/*
 * Each frame estimates travel time along the agent's remaining path, shows it as days and hours,
 * sets agent speed from the area under it, and advances the save slot's clock by the distance
 * moved. Cost is sampled every samplingDistance along the path and weighted by NavMesh area costs;
 * totalCost divided by speed is the time in days.
 */
using Mivador;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class Game_CampaignMapNavigationWaPointsVisualization : NavigationWayPointsVisualization
{
    public Text text;
    public float samplingDistance = 0.05f;
    public float velocity = 3;
    public float speed = 3.5f;
    bool paused;
    public float distance;
    Vector3 previousPos;

    GameSaveSlot _currentSlot => Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot;

    protected override void OnInit()
    {
        base.OnInit();
        previousPos = transform.position;
    }

    void LateUpdate()
    {
        distance = 0;
        //距离直接赋值过去
        distance = _agent.remainingDistance;

        int SampleCount = Mathf.CeilToInt(distance / samplingDistance);
        float totalCost = 0;
        NavMeshHit hit;
        _agent.SamplePathPosition(_agent.areaMask, 0, out hit);
        int mask = hit.mask;
        int areaIndex = 0;
        // Turns the area mask into an index by finding its highest set bit; a mask of 8 gives
        // index 3.
        while (mask > 1)
        {
            mask >>= 1;
            areaIndex++;
        }
        float currentAreaCost = NavMesh.GetAreaCost(areaIndex);
        // With velocity 3 on an area of cost 2 the agent moves at 1.5; paused stops it.
        _agent.speed = paused ? 0 : (velocity / currentAreaCost);
        // A remaining distance of 1 with the default spacing gives 20 samples, each adding 0.05
        // times the sampled area's cost.
        for (int i = 0; i < SampleCount; i++)
        {
            _agent.SamplePathPosition(_agent.areaMask, samplingDistance * i, out hit);
            mask = hit.mask;
            areaIndex = 0;
            while (mask > 1)
            {
                mask >>= 1;
                areaIndex++;
            }
            totalCost += NavMesh.GetAreaCost(areaIndex) * samplingDistance;
        }
        // Returns before the time tracking, so no time passes near arrival and previousPos is not
        // updated on this path.
        if (distance < 0.01f)
        {
            text.text = "";
            return;
        }
        totalCost /= speed;

        // A totalCost of 1.75 days shows as 1 day and 18 hours.
        int days = Mathf.FloorToInt(totalCost);
        int Hours = Mathf.FloorToInt((totalCost - days) * 24);
        //根据scale以及末尾点，我们可以减去时间从而实现，为什么速度不确定？因为仅仅第一次对移动幅度的微小约束，但无法
        //在之后的travel中持续追踪移动幅度。
        UpdateTimeTrack((previousPos - transform.position).magnitude / (speed / currentAreaCost));
        previousPos = transform.position;
        text.text = "还有 " + days + "天" + Hours + "小时到达目的地";

    }

    /// <summary>
    /// Converts days to hours and rolls over at most one day per call, and only when Hours exceeds
    /// 24; for example 23 + 30 = 53 becomes 29 with one UpdateDate call.
    /// </summary>
    public void UpdateTimeTrack(float timeSpent)
    {
        
        if (timeSpent > 0)
        {
            _currentSlot.Hours += timeSpent * 24;
        }
        if (_currentSlot.Hours > 24)
        {
            _currentSlot.Hours -= 24;
            _currentSlot.UpdateDate();
        }
    }
}
