using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Map Arrow component for mark the position, it can rotate on 1 axe.
/// </summary>
[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour
{
    private RectTransform _arrowRect = null;

    /// <summary>
    ///  RectTransform of the arrow.
    /// </summary>
    public RectTransform ArrowRect
    {
        get
        {
            // Caching
            if (!_arrowRect)
            {
                _arrowRect = GetComponent<RectTransform>();

                if (!_arrowRect)
                {
                    Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
                }
            }
            return _arrowRect;
        }
    }

    /// <summary>
    /// Rotate the arrow.
    /// </summary>
    public void rotate(Quaternion quat)
    {
        ArrowRect.rotation = quat;
    }
}
