/*
 * Displaces every mesh vertex along a chosen local axis to animate a splash. The displacement is
 * the sum of a centre cone and the averaged ripples from each wave source in a WaterFallSplashData
 * asset. Distances are measured in the plane perpendicular to surfaceNormal, and each source can
 * be limited to a radius or reversed to travel inward. The combined ripple is scaled by the
 * strongest of the asset's range masks. Awake copies the original vertices, Start finds the
 * farthest in-plane distance from the origin, and Update rebuilds all positions from the copy.
 */
using UnityEngine;

public class VertexSplashTestV2 : MonoBehaviour
{
    /// <summary>
    /// Selects the local axis treated as the surface normal: distances use the other two axes, and
    /// displacement is added along this one.
    /// </summary>
    public enum SurfaceNormal
    {
        Yaxis,
        Zaxis,
        Xaxis
    }

    public SurfaceNormal surfaceNormal;
    private Mesh mesh;
    
    private Vector3[] baseVertex;
    private Vector3[] nowVertex;

    private float farestDis = 0.0f;

    /// <summary>
    /// Shared tuning asset whose wave-source list, range list, MAXHIGHT and ATTENUATE are read on
    /// every frame.
    /// </summary>
    public WaterFallSplashData WAVESOURCES;


    private void Awake()
    {
        mesh        = GetComponent<MeshFilter>().mesh;

        baseVertex = mesh.vertices;
        nowVertex  = mesh.vertices;
    }

    private void Start()
    {
        foreach (var vertex in baseVertex)
        {

            // Largest in-plane distance from the local origin, used as the divisor in Slash.
            farestDis = farestDis > HorDistance(vertex, Vector3.zero) ? farestDis : HorDistance(vertex, Vector3.zero);
        }
    }

    void Update()
    {
        for (int j = 0; j < baseVertex.Length; j++)
        {
            // i counts every source, limited or not, so the division below averages over the whole
            // list.
            int i = 0;
            // Starting from the original vertex each frame keeps offsets from accumulating.
            nowVertex[j] = baseVertex[j];
            float waveTotal = 0;
            
            foreach (var waveSource in WAVESOURCES.waveSorceList)
            {
                // The phase is distance·frequency − time·speed, so crests move away from the
                // source as time passes; reverseWave flips the sign so they move toward it.
                float wavespeed = - Time.time;
                // A range of 0 or less means the source reaches every vertex at full amplitude.
                if (waveSource.range <= 0)
                {
                    if (waveSource.reverseWave)
                    {
                        wavespeed = -wavespeed;
                    }

                    waveTotal += Mathf.Sin(HorDistance(baseVertex[j], waveSource.waveSorce) * waveSource.frequency +
                                           wavespeed * waveSource.speed) * waveSource.amplitude;
                    i++;
                }
                else
                {
                    float tempMask = 0;
                    // Distance over range is clamped to 1 and then inverted, giving 1 at the
                    // source and 0 at and beyond the range; with range 4 and distance 1 the mask
                    // is 0.75.
                    tempMask =  HorDistance(baseVertex[j], waveSource.waveSorce) / waveSource.range >1? 1:HorDistance(baseVertex[j], waveSource.waveSorce) / waveSource.range;
                    tempMask = 1- tempMask;
                    if (waveSource.reverseWave)
                    {
                        wavespeed = -wavespeed;
                    }
                    waveTotal += Mathf.Sin(HorDistance(baseVertex[j], waveSource.waveSorce) * waveSource.frequency +
                                           wavespeed * waveSource.speed) * waveSource.amplitude *tempMask;
                    i++;
                }
                
                
            }
            // With an empty source list i stays 0, so the division is skipped and waveTotal
            // remains 0.
            if (i > 0) waveTotal /= i;

            // The new coordinate along the normal is the base coordinate plus the cone height plus
            // the averaged waves times the range mask. For example, cone 0.5, waves 0.2 and mask
            // 0.5 add 0.6.
            switch (surfaceNormal)
            {
                case SurfaceNormal.Zaxis:
                    nowVertex[j].z = (Slash(HorDistance(baseVertex[j], Vector3.zero)) +
                                     waveTotal * rangeAttenuation(baseVertex[j])+baseVertex[j].z); 
                    break;
                case SurfaceNormal.Xaxis:
                    nowVertex[j].x = (Slash(HorDistance(baseVertex[j], Vector3.zero)) +
                                     waveTotal * rangeAttenuation(baseVertex[j])+baseVertex[j].x); 
                    break;
                case SurfaceNormal.Yaxis:
                    nowVertex[j].y =
                        (Slash(HorDistance(baseVertex[j], Vector3.zero)) +
                         waveTotal * rangeAttenuation(baseVertex[j])+baseVertex[j].y); 
                    break;
            }
            

            
        }

        mesh.vertices = nowVertex;
    }

    private float HorDistance(Vector3 pos, Vector3 sor)
    {
        switch (surfaceNormal)
        {
            case SurfaceNormal.Yaxis:
                return new Vector3(pos.x - sor.x, 0, pos.z - sor.z).magnitude;
            case SurfaceNormal.Zaxis:
                return new Vector3(pos.x - sor.x, pos.y - sor.y,0).magnitude;
            case SurfaceNormal.Xaxis:
                return new Vector3(0, pos.y - sor.y, pos.z - sor.z).magnitude;
            default:
                return -1;
        }
        
    }

    private float Slash(float x)
    {

        // Linear cone that equals MAXHIGHT at the origin and 0 at farestDis.
        return WAVESOURCES.MAXHIGHT * (1f - x / farestDis);
    
    }
    
    private float Attenuate(Vector3 pos)
    {
        // Gives 1 at the centre and 1-ATTENUATE at farestDis; with ATTENUATE 0.4 the edge value is
        // 0.6.
        return WAVESOURCES.ATTENUATE * (farestDis - HorDistance(pos,Vector3.zero)) / farestDis + 1f - WAVESOURCES.ATTENUATE;
    }

    private float rangeAttenuation(Vector3 pointPos)
    {
        // With no ranges defined, waves apply at full strength everywhere.
        if (WAVESOURCES.waveRangeList.Count == 0) return 1.0f;

        float tempRange = 0;
        foreach (var waveSource in WAVESOURCES.waveRangeList)
        {
            float tempMask = 0;
            // Distance over radius is clamped to 1. A normal range inverts it to 1 at the centre
            // and 0 at the radius, while reverseRange keeps it so waves grow toward and past the
            // edge.
            tempMask= HorDistance(pointPos, waveSource.rangeCenter) / waveSource.radius >1? 1:HorDistance(pointPos, waveSource.rangeCenter) / waveSource.radius;
            if (!waveSource.reverseRange)
            {
                tempMask = 1 - tempMask;
            }
            // Taking the maximum means overlapping ranges do not add up; the strongest mask wins.
            tempRange = tempRange > tempMask ? tempRange : tempMask;
        }
        return tempRange;
    }
}
