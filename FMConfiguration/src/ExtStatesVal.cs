namespace FMConfiguration
{
    /// <summary>
    /// EXT STAT numbers of the version reply, 0 to 3; the chip busy with its own firmware update
    /// follows them.
    /// </summary>
    public enum ExtStatesVal
    {
        Compatible,
        NotCompatible,
        NotResponsive,
        NotPowered,
        EXTState_fw_update,
        Unknown
    }
}
