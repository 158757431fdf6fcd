namespace FMConfiguration
{
    /// <summary>
    /// BLE STATE numbers of the version reply, 0 to 6; the chip busy with its own firmware update
    /// follows them.
    /// </summary>
    public enum BleStatesVal
    {
        Enabled,
        Disabled,
        NotConnected,
        NotSupported,
        BadVersion,
        NoPower,
        NoResponse,
        BTState_MCU_fw_mode,
        Unknown
    }
}
