/*
 * Base interaction mode that owns a PointGetter and offers empty virtual Update and Finish hooks.
 * DeleteMode overrides Update so that, on every frame the left button is held, it destroys each
 * tagged object under the cursor.
 */
using UnityEngine;

public class BaseNormalMode
{
    protected PointGetter pointGetter;
    public BaseNormalMode()
    {
        this.pointGetter = new PointGetter();
    }
    public virtual void Finish()
    {
    }

    public virtual void Update()
    {
    }
}
public class DeleteMode : BaseNormalMode
{
    public DeleteMode() : base()
    {
    }
    public override void Update()
    {
        if (Input.GetMouseButton(0))
        {
            // If the ray hits any collider without WhatIsThat, GetAll returns an empty list, so
            // nothing is deleted that frame.
            var l = ObjectsGetter.GetAll(Input.mousePosition, GetObjectType.any, out var res);
            foreach (var g in l)
            {
                GameObject.Destroy(g);
            }
        }
    }
}
