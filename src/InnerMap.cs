using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inner map Component for map local contained in radar component.
/// </summary>
[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour
{
    private RectTransform _innerMapRect = null;

    /// <summary>
    ///  RectTransform of the map.
    /// </summary>
    public RectTransform InnerMapRect
    {
        get
        {
            // Caching
            if (!_innerMapRect)
            {
                _innerMapRect = GetComponent<RectTransform>();
            }
            return _innerMapRect;
        }
    }

    /// <summary>
    /// Return rayon of the colliding circle, useful to limited position of other element inside.
    /// </summary>
    public float getMapRadius()
    {
        // fin circle
        Vector3[] corners = new Vector3[4];
        InnerMapRect.GetLocalCorners(corners);
        float marge;
        // Uses only corner 0, which is correct only when the pivot is centered.
        if (Mathf.Abs(corners[0].x) < Mathf.Abs(corners[0].y))
        {
            marge = Mathf.Abs(corners[0].x);
        }
        else
        {
            marge = Mathf.Abs(corners[0].y);
        }

        return marge;
    }
}
