/*
 * Declares three separate enums for a sensor's wiring, its exact type and its broad family, each
 * numbered from zero in declaration order.
 */
namespace MSTRANS
{
    /// <summary>
    /// The underlying values are 0 to 2, not wire counts: TWO_WIRES is 0.
    /// </summary>
    public enum Number_Wires
    {
        TWO_WIRES,
        THREE_WIRES,
        FOUR_WIRES
    }

    public enum Sensor_Types
    {
        NONE,
        THERMOCOUPLE_K,
        THERMOCOUPLE_J,
        THERMOCOUPLE_B,
        THERMOCOUPLE_E,
        THERMOCOUPLE_N,
        THERMOCOUPLE_R,
        THERMOCOUPLE_S,
        THERMOCOUPLE_T,
        PT100,
        PT500,
        PT1000,
        NI100,
        NI500,
        NI1000,
        PTC,
        NTC,
        LINEAR_MV,
        LINEAR_RESISTANCE,
        LINEAR_0_1V,
        IXSAVIO_MODEL_1
    }

    /// <summary>
    /// NONE comes last here with value 6, so a default Sensor_Family is RTD, unlike Sensor_Types
    /// where NONE is zero.
    /// </summary>
    public enum Sensor_Family
    {
        RTD,
        THERMOCOUPLE,
        NTC_PTC,
        NI,
        LINEAR,
        IRRADIANCE,
        NONE
    }
}
