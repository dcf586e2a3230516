/*
 * Keeps at most one drawing tool active: ChangeMode finishes the current tool before building the
 * named one, and each frame's Update is passed on to whichever tool is set.
 */
using UnityEngine;

public class ModeChanger : MonoBehaviour
{
    private BaseNormalMode mode;

    // Called by the menu's buttons with the name of a tool.
    public void ChangeMode(string modeName)
    {
        mode?.Finish();
        // An unknown name leaves no tool set, so frames do nothing until a known name is chosen.
        mode = modeName switch
        {
            "line" => new StandardLineMode(),
            "section" => new StandardSectionMode(),
            "ray" => new StandardRayMode(),
            "circle" => new StandardCircleMode(),
            "arc" => new StandardArcMode(),
            "circle3" => new CircleFrom3PointsMode(),
            "bisector" => new BisectorMode(),
            "limit" => new LimitLinesMode(),
            "middleperpendicular" => new MiddlePerpendicularMode(),
            "perpendicular" => new PerpendicularMode(),
            "delete" => new DeleteMode(),
            _ => null
        };
    }

    void Update()
    {
        mode?.Update();
    }
}
