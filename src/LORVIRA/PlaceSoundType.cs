/*
 * Place sound categories, numbered 0 to 2: natural, big building or small building.
 */
namespace LORVIRA
{
    public enum PlaceSoundType
    {
        Natural = 0,
        BuildingBig = 1,
        BuildingSmall = 2,
    }
}
