using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns the left mouse button into a static list of touch-like entries each frame, so callers can
/// query touch phases by index. The list is cleared at the start of every Update, so queries only
/// see the current frame.
/// </summary>
public class Input3 : MonoBehaviour
{
    [System.Serializable]
    public struct sTouch
    {
        public Vector3 position;
        public TouchPhase phase;
    }
    public static List<sTouch> touches = new List<sTouch>();
    void Update()
    {
        touches.Clear();
        // The press frame is excluded here so that it reports Began rather than also reporting
        // Stationary.
        if (Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0))
        {
            sTouch t = new sTouch();
            t.position = Input.mousePosition;
            t.phase = TouchPhase.Stationary;
            touches.Add(t);
        }
        if (Input.GetMouseButtonDown(0))
        {
            sTouch t = new sTouch();
            t.position = Input.mousePosition;
            t.phase = TouchPhase.Began;
            touches.Add(t);
        }
        if (Input.GetMouseButtonUp(0))
        {
            sTouch t = new sTouch();
            t.position = Input.mousePosition;
            t.phase = TouchPhase.Ended;
            touches.Add(t);
        }
    }
    /// <summary>
    /// i is an index into this frame's entries, not a button number. Any index beyond the list
    /// returns false.
    /// </summary>
    public static bool ButtonUp(int i)
    {
        if (i<touches.Count)
        {
            if (touches[i].phase==TouchPhase.Ended ||
                touches[i].phase==TouchPhase.Canceled)
            {
                return true;
            }
        }
        return false;
    }
    public static bool ButtonDown(int i)
    {
        if (i < touches.Count)
        {
            if (touches[i].phase == TouchPhase.Began)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Moved is accepted, but this Update only ever produces Stationary for a held button.
    /// </summary>
    public static bool Button(int i)
    {
        if (i < touches.Count)
        {
            if (touches[i].phase == TouchPhase.Stationary ||
                touches[i].phase == TouchPhase.Moved)
            {
                return true;
            }
        }
        return false;
    }
}
