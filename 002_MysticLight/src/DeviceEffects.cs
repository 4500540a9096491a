namespace MysticLight
{
    /*---CoolMaster Keyboard---*/

    // Animation Effect
    public enum EFF_INDEX
    {
        /// <summary>
        /// The EFF_ members are numbered in the order of the keyboard's ten-item style list, so a
        /// list position is an EFF_ member. Color_Cycle, Breathing, Ripple and Wave keep their
        /// own numbers, which are not list positions.
        /// </summary>
        Color_Cycle = 0,
        Breathing = 1,
        Ripple = 3,
        Wave = 6,
        EFF_FULL_ON = 0,
        EFF_BREATH = 1,
        EFF_BREATH_CYCLE = 2,
        EFF_SINGLE = 3,
        EFF_WAVE = 4,
        EFF_RIPPLE = 5,
        EFF_CROSS = 6,
        EFF_RAIN = 7,
        EFF_STAR = 8,
        EFF_SNAKE = 9
    }

    /*---GSKILL Keyboard---*/
    // Animation Effect
    public enum GSKILL_EFF_INDEX
    {
        /// <summary>
        /// These are the same effect names as in EFF_INDEX with other numbers. Ripple is 2 here and
        /// 3 there, and Breathing is 4 here and 1 there, so values cannot be passed between the two
        /// enums.
        /// </summary>
        NoAnimation = 0,
        ColorCycle = 1,
        Ripple = 2,
        Wave = 3,
        Breathing = 4
    }

    /*---CORSAIR Keyboard and Mouse---*/
    // Animation Effect, numbered in the order of the keyboard's style list
    public enum MSIStyleId
    {
        SolidColor = 0,
        SlowBreathe = 1,
        SpiralRainbow = 2,
        RainbowWave = 3,
        Visor = 4,
        Rain = 5,
        ColorShift = 6,
        Wave = 7,
        ColorPulse = 8,
        ColorWave = 9,
        Ripple = 10
    }

    /*---DRAM---*/
    // Animation Effect, numbered in the order of each style list; the name is written to the INI
    public enum CORSAIR_DRAM_Style
    {
        NoAnimation = 0,
        Breathing = 1,
        Flashing = 2,
        ColorShift = 3
    }

    public enum KingSton_DRAM_Style
    {
        NoAnimation = 0,
        Breathing = 1,
        Flashing = 2,
        Marquee = 3
    }
}
