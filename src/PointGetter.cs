/*
 * Creates point objects by cloning a template point under a container and tagging each one as a
 * point whose standard point is its local position. It also finds points under the cursor: Get
 * reuses an existing point with matching movability, or else creates one at the cursor's world
 * position. The constructor needs "Objects/Point" and "Containers/Point" in the scene.
 */
using UnityEngine;

public class PointGetter
{
    private readonly GameObject PointOriginal;
    private readonly Transform ContainerTransform;
    public PointGetter()
    {
        PointOriginal = GameObject.Find("Objects/Point");
        ContainerTransform = GameObject.Find("Containers/Point").transform;
    }

    public GameObject Create(Vector3 Coords, CanMove canMove = CanMove.yes)
    {
        var ret = GameObject.Instantiate(PointOriginal, ContainerTransform);
        var sprrend = ret.GetComponent<SpriteRenderer>();
        ret.transform.localPosition = Coords;
        var what = ret.GetComponent<WhatIsThat>();
        what.what = GetObjectType.point;
        // The standard point is the position local to the container, stored as a single vector.
        what.standardPoints = new[] {new EvklidFunctions.Vector(ret.transform.localPosition)};
        // Immovable points get a fixed colour.
        if (canMove == CanMove.not)
        {
            sprrend.color = new Color(0.39215687f, 0.39215687f, 0.39215687f);
        }

        what.canMove = canMove;
        return ret;
    }

    public GameObject Get(Vector3 MouseCoords, bool addIfNotExist = true, CanMove canMove = CanMove.any)
    {
        var l = ObjectsGetter.GetAll(MouseCoords, GetObjectType.point, out var res);
        GameObject ret = null;
        // Returns null without creating anything when the ray hit an untagged collider.
        if (!res)
        {
            return null;
        }
        
        foreach (var t in l)
        {
            CanMove cm = t.GetComponent<WhatIsThat>().canMove;
            // canMove is a flag set, and the first hit whose movability it includes is taken.
            if (canMove.HasFlag(cm))
            {
                ret = t;
                break;
            }
        }

        if (ret == null && addIfNotExist)
        {
            // A new point cannot be "any", so "any" becomes movable.
            if (canMove == CanMove.any)
            {
                canMove = CanMove.yes;
            }

            ret = Create(CoordsTransformator.Transform(MouseCoords), canMove);
        }

        return ret;
    }
}
