namespace FMConfiguration
{
    /// <summary>
    /// The four 1-Wire temperature sensor slots.
    /// </summary>
    public enum OWsensorType
    {
        Temp0,
        Temp1,
        Temp2,
        Temp3
    }
}
