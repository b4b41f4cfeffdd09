/*
 * Water quality levels, declared High first but numbered ascending from Low.
 */
namespace VacuumShaders.CurvedWorld.Water {
    public enum WaterQuality {
        High = 2,
        Medium = 1,
        Low = 0,
    }
}
