/*
 * The engine's part, which the Unity editor and player do for the real program: builds the scene
 * that the editor would load, and feeds it clicks and keys through the Unity stand-in (stubs/).
 */
using System.Text;
using UnityEngine;

public static class SceneBuilder
{
    private static readonly Color Black = new Color(0, 0, 0);

    // Builds the scene, starts it with one frame and returns the menu's ModeChanger.
    public static ModeChanger Build()
    {
        PlayerLoop.Clear();
        Screen.width = 1920;
        Screen.height = 1080;
        var mainCamera = new GameObject("Main Camera");
        mainCamera.transform.position = new Vector3(0, 0, -10);
        mainCamera.AddComponent<Camera>().orthographicSize = 540;
        var menu = Child("Menu", mainCamera);
        var menuCollider = menu.AddComponent<BoxCollider>();
        var menuColliderUpdater = menu.AddComponent<MenuColliderUpdater>();
        var modeChanger = menu.AddComponent<ModeChanger>();

        var containers = new GameObject("Containers");
        Child("LineRenderer", containers);
        Child("Point", containers);

        // The originals that the tools clone, off screen.
        var objects = new GameObject("Objects");
        objects.transform.position = new Vector3(-100000, -100000);
        var line = Child("LineRenderer", objects);
        var lineRenderer = line.AddComponent<LineRenderer>();
        lineRenderer.startColor = lineRenderer.endColor = Black;
        line.AddComponent<MeshCollider>();
        line.AddComponent<WhatIsThat>();
        line.AddComponent<Select>();
        var lineSizeChanger = line.AddComponent<LineRendererSizeChanger>();
        var point = Child("Point", objects);
        point.AddComponent<SpriteRenderer>().color = Black;
        point.AddComponent<BoxCollider>().size = new Vector3(1, 1, 1);
        point.AddComponent<WhatIsThat>();
        point.AddComponent<Select>();
        var pointSizeChange = point.AddComponent<PointSizeChange>();

        new GameObject("MyUpdater").AddComponent<UpdateScript>();
        var baseLineDown = BaseLine<BaseLineDownPointsSetter>("BaseLineDown");
        var baseLineUp = BaseLine<BaseLineUpPointsSetter>("BaseLineUp");

        // Added last, so that its subscribers start before its Start announces the camera.
        var cameraMover = mainCamera.AddComponent<CameraMover>();
        SetField(menuColliderUpdater, "menuCollider", menuCollider);
        foreach (var subscriber in new Component[] { menuColliderUpdater, lineSizeChanger, pointSizeChange, baseLineDown, baseLineUp })
        {
            SetField(subscriber, "cameraMover", cameraMover);
        }

        PlayerLoop.Frame();
        return modeChanger;
    }

    // A click at a screen pixel: one frame with the left button pressed, one with it released.
    public static void Click(float x, float y)
    {
        Input.SetMouse(new Vector3(x, y), true);
        PlayerLoop.Frame();
        Input.SetMouse(new Vector3(x, y), false);
        PlayerLoop.Frame();
    }

    public static void Key(KeyCode key, int frames)
    {
        Input.SetKey(key, true);
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.Frame();
        }

        Input.SetKey(key, false);
    }

    // The camera, then each figure under Containers and each base line, a line each.
    public static string Show()
    {
        var text = new StringBuilder();
        text.AppendLine($"camera at {Camera.main.transform.position} size {Camera.main.orthographicSize:0.00}");
        foreach (var container in new[] { "Containers/Point", "Containers/LineRenderer" })
        {
            var children = GameObject.Find(container).transform;
            for (int i = 0; i < children.childCount; i++)
            {
                text.AppendLine(Describe(children.GetChild(i).gameObject));
            }
        }

        text.AppendLine(Describe(GameObject.Find("BaseLineDown")));
        text.AppendLine(Describe(GameObject.Find("BaseLineUp")));
        return text.ToString();
    }

    private static string Describe(GameObject gameObject)
    {
        var text = new StringBuilder(gameObject.name);
        var what = gameObject.GetComponent<WhatIsThat>();
        if (what != null)
        {
            text.Append($" {what.what} points");
            foreach (var p in what.standardPoints)
            {
                text.Append($" ({p})");
            }
        }

        var lineRenderer = gameObject.GetComponent<LineRenderer>();
        if (lineRenderer == null)
        {
            return text.Append($" at {gameObject.transform.position} colour {gameObject.GetComponent<SpriteRenderer>().color}").ToString();
        }

        text.Append($" drawn {lineRenderer.positionCount}");
        if (lineRenderer.positionCount > 0)
        {
            text.Append($" from {lineRenderer.GetPosition(0)} to {lineRenderer.GetPosition(lineRenderer.positionCount - 1)}");
        }

        return text.Append($" colour {lineRenderer.startColor}").ToString();
    }

    private static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    private static T BaseLine<T>(string name) where T : MonoBehaviour, new()
    {
        var baseLine = new GameObject(name);
        var lineRenderer = baseLine.AddComponent<LineRenderer>();
        lineRenderer.startColor = lineRenderer.endColor = Black;
        baseLine.AddComponent<MeshCollider>();
        return baseLine.AddComponent<T>();
    }

    // Sets a [SerializeField] reference, as the scene file would.
    private static void SetField(Component component, string field, object value)
    {
        component.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .SetValue(component, value);
    }
}
