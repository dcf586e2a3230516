/*
 * Finds tagged objects under a screen position by casting a ray from the main camera through it
 * and keeping the hits whose WhatIsThat type is in the requested flags.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ObjectsGetter
{
    public static List<GameObject> GetAll(Vector3 MouseCoords, GetObjectType type, out bool res)
    {
        Ray r = Camera.main.ScreenPointToRay(MouseCoords);
        List<GameObject> l = new List<GameObject>();
        res = true;
        foreach (var t in Physics.RaycastAll(r))
        {
            GameObject g = t.collider.gameObject;
            WhatIsThat what = g.GetComponent<WhatIsThat>();
            // Any hit without WhatIsThat sets res to false and discards all results, so callers
            // ignore the whole click.
            if (what == null)
            {
                res = false;
                return new List<GameObject>();
            }

            if (type.HasFlag(what.what))
            {
                l.Add(g);
            }
        }

        return l;
    }

    /// <summary>
    /// Returns whichever matching hit RaycastAll listed first, or null if there is none.
    /// </summary>
    public static GameObject GetOne(Vector3 MouseCoords, GetObjectType type, out bool res)
    {
        var l = GetAll(MouseCoords, type, out res);
        foreach (var t in l)
        {
            return t;
        }

        return null;
    }
}
