/*
 * Declares two quality levels, Mobile and Standard, for the AmplifyColor namespace.
 */
using UnityEngine;

namespace AmplifyColor
{
    public enum Quality { Mobile, Standard };
}
