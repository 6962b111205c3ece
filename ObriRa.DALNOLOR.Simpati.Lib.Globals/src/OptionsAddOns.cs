namespace ObriRa.DALNOLOR.Simpati.Lib.Globals
{
    /// <summary>
    /// Add-ons of the host program. The value is the 1-based bit number of the add-on in the
    /// 48-bit options string of the add-on registration code.
    /// </summary>
    public enum OptionsAddOns
    {
        Simulator = 1,
        TimeLabs = 2
    }
}
