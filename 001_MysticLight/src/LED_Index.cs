namespace MysticLight
{
    /// <summary>
    /// Slots of the LED_Color arrays: Single is the card slot that the Apply GTX1 branch fills, MB
    /// the board slot (as Class_Fun_VGA.DeviceNumber.MB).
    /// </summary>
    public enum LED
    {
        Single = 1,
        MB = 3
    }

    /// <summary>
    /// Range argument of the V2 board calls; the same calls elsewhere pass 2 for the back I/O LEDs.
    /// </summary>
    public enum Mystic3
    {
        BackIO = 2
    }

    /// <summary>
    /// Slot of the first graphics card, as Class_Fun_VGA.DeviceNumber.GTX1.
    /// </summary>
    public enum VGA
    {
        GTX1 = 1
    }

    /// <summary>
    /// Colour bit mask of iSelcetLEDCount: red 1, green 2, blue 4.
    /// </summary>
    public enum Colorful
    {
        RB = 5
    }
}
