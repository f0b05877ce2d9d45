/*
 * Unit used for speed values: miles per hour or kilometres per hour.
 */
namespace UnityStandardAssets.Vehicles.Car
{
    internal enum SpeedType
    {
        MPH,
        KPH
    }
}
