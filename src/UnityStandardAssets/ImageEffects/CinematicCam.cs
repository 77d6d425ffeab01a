/*
 * Declares bloom blend modes and an Auto, On or Off HDR bloom setting.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
  public enum BloomScreenBlendMode { Screen = 0, Add = 1 }
  public enum HDRBloomMode { Auto, On, Off }
}
