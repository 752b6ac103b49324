/*
 * Declares the bloom HDR choice (Auto, On, Off) and the screen blend mode values.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum HDRBloomMode
    {
        Auto,
        On,
        Off,
    }

    public enum BloomScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }
}
