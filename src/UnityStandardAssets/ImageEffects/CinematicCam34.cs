/*
 * Declares lens flare styles and tweak modes with fixed integer values for each.
 */
using UnityEngine;

#pragma warning disable 0219

namespace UnityStandardAssets.ImageEffects {
  public enum LensflareStyle34 { Ghosting = 0, Anamorphic = 1, Combined = 2 }
  public enum TweakMode34 { Basic = 0, Complex = 1 }
}
