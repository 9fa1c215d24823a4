/*
 * Flags enum that gives each heat and cool colour band its own power-of-two bit, plus named sums
 * of one heat bit and one cool bit. The single bands alternate cool then heat from 1 to 512, with
 * Navy alone at 1024. The aliases at the end reuse the same values under other names.
 */
using System;

namespace Lantalia.App.Core.Enums
{
    /// <summary>
    /// [Flags] makes ToString and HasFlag treat values as bit sets. As a result, a sum with no name
    /// of its own, such as BlueCool plus Navy (1025), formats as its parts.
    /// </summary>
    [Flags]
    public enum TemperatureColor
    {
        BlueCool = 1,
        BlueHeat = 2,
        GreenCool = 4,
        GreenHeat = 8,
        YellowCool = 16,
        YellowHeat = 32,
        OrangeCool = 64,
        OrangeHeat = 128,
        RedCool = 256,
        RedHeat = 512,
        Navy = 1024,

        /// <summary>
        /// Each pair adds one heat bit to one cool bit, so the bits never overlap. For example,
        /// BlueHeatRedCool is 2 + 256 = 258 and OrangeHeatGreenCool is 128 + 4 = 132.
        /// </summary>
        BlueHeatBlueCool = BlueHeat + BlueCool,
        BlueHeatGreenCool = BlueHeat + GreenCool,
        BlueHeatYellowCool = BlueHeat + YellowCool,
        BlueHeatOrangeCool = BlueHeat + OrangeCool,
        BlueHeatRedCool = BlueHeat + RedCool,

        GreenHeatBlueCool = GreenHeat + BlueCool,
        GreenHeatGreenCool = GreenHeat + GreenCool,
        GreenHeatYellowCool = GreenHeat + YellowCool,
        GreenHeatOrangeCool = GreenHeat + OrangeCool,
        GreenHeatRedCool = GreenHeat + RedCool,

        YellowHeatBlueCool = YellowHeat + BlueCool,
        YellowHeatGreenCool = YellowHeat + GreenCool,
        YellowHeatYellowCool = YellowHeat + YellowCool,
        YellowHeatOrangeCool = YellowHeat + OrangeCool,
        YellowHeatRedCool = YellowHeat + RedCool,

        OrangeHeatBlueCool = OrangeHeat + BlueCool,
        OrangeHeatGreenCool = OrangeHeat + GreenCool,
        OrangeHeatYellowCool = OrangeHeat + YellowCool,
        OrangeHeatOrangeCool = OrangeHeat + OrangeCool,
        OrangeHeatRedCool = OrangeHeat + RedCool,

        RedHeatBlueCool = RedHeat + BlueCool,
        RedHeatGreenCool = RedHeat + GreenCool,
        RedHeatYellowCool = RedHeat + YellowCool,
        RedHeatOrangeCool = RedHeat + OrangeCool,
        RedHeatRedCool = RedHeat + RedCool,

        // The front end's names for the same five bands, coldest to warmest: a primary colour is
        // the heat colour, a secondary one the cool colour; Grey is Navy (no colour band).
        Blue = BlueHeat, DarkBlue = GreenHeat, Purple = YellowHeat, MediumPurple = OrangeHeat, Orange = RedHeat,
        BlueSecondary = BlueCool, DarkBlueSecondary = GreenCool, PurpleSecondary = YellowCool,
        MediumPurpleSecondary = OrangeCool, OrangeSecondary = RedCool,
        Grey = Navy
    }
}
