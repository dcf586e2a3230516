/*
 * Collects n clicked objects whose types match a per-slot flag list, filling slots either strictly
 * in order or into any free slot that accepts the object, and stores each object's standard points
 * in parameters. When every slot is filled, it registers an UpdateScriptSupport carrying a new
 * output object and this mode's Draw, Init and GetStandardPoints callbacks, then Finish clears the
 * selection. Subclasses supply the geometry by overriding Draw and GetStandardPoints, and Init
 * when they need extra parameter slots.
 */
using UnityEngine;

public class DrawMode : BaseNormalMode
{
    /// <summary>
    /// Number of input slots, equal to the length of the accepted-type list.
    /// </summary>
    protected int n;
    private readonly bool canTwice;
    private readonly GetObjectType name;
    protected UpdateScript script;
    /// <summary>
    /// Slot to fill next in ordered mode; in unordered mode it is recomputed on each click.
    /// </summary>
    private int now;
    /// <summary>
    /// Type actually picked for each slot; none marks an empty slot.
    /// </summary>
    protected GetObjectType[] types;
    private readonly GameObject lineRendererOriginal;
    private readonly Transform lineRendererContainerTransform;
    protected EvklidFunctions.Vector[][] parameters;
    protected GameObject[] gameObjects;
    /// <summary>
    /// Accepted type flags for each slot, fixed at construction.
    /// </summary>
    private readonly GetObjectType[] GetObjectTypes;
    private readonly bool inOrder;
    /// <summary>
    /// Count of filled slots, used only when inOrder is false.
    /// </summary>
    private int total;

    public override void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            GameObject go;

            GetObjectType type = GetObjectType.none;
            bool res;
            if (inOrder)
            {
                // In ordered mode only the current slot's flags are accepted; otherwise the union
                // of the flags of all still-empty slots is accepted.
                type = GetObjectTypes[now];
            }
            else
            {
                for (int i = 0; i < n; i++)
                {
                    if (types[i] == GetObjectType.none)
                    {
                        type = GetObjectTypes[i] | type;
                    }
                }
            }

            go = ObjectsGetter.GetOne(Input.mousePosition, type, out res);
            // res is false when the ray hit a collider without WhatIsThat; the click is then
            // ignored.
            if (!res)
            {
                return;
            }

            // When nothing suitable was hit but a point is acceptable, PointGetter returns a point
            // under the cursor or creates a new one.
            if (go == null && type.HasFlag(GetObjectType.point))
            {
                go = pointGetter.Get(Input.mousePosition, true);
            }

            if (go == null)
            {
                return;
            }

            WhatIsThat my = go.GetComponent<WhatIsThat>();

            if (!inOrder)
            {
                now = -1;
                // Puts the object in the first empty slot whose flags include its type; with slots
                // {point, line}, a clicked line goes to slot 1 even while slot 0 is empty.
                for (int i = 0; i < n; i++)
                {
                    if (types[i] == GetObjectType.none && (GetObjectTypes[i].HasFlag(my.what)))
                    {
                        now = i;
                        break;
                    }
                }

                if (now == -1)
                {
                    Debug.Log("Не найден обьект в DrawMode.Update при inOrder=false");
                    return;
                }
            }

            gameObjects[now] = go;
            var vecs = my.standardPoints;
            types[now] = my.what;
            go.GetComponent<Select>()?.Do();
            // Unless canTwice is set, a pick is rejected when an earlier slot, whose type is
            // contained in this one, holds the same standard points within 0.0001 per coordinate.
            // The slot is then cleared and the click ends.
            if (!canTwice)
            {
                for (int i = 0; i < now; i++)
                {
                    if ((types[now] & types[i]) == types[i])
                    {
                        bool same = true;
                        if (parameters[i] != null && parameters[i].Length == vecs.Length)
                        {
                            for (int j = 0; j < vecs.Length; j++)
                            {
                                if (!DrawerEvklid.IsSmall(parameters[i][j] - vecs[j]))
                                {
                                    same = false;
                                    break;
                                }
                            }

                            if (same)
                            {
                                types[now] = GetObjectType.none;
                                gameObjects[now] = null;
                                return;
                            }
                        }
                    }
                }
            }

            // Stores a reference to the object's own standardPoints array.
            parameters[now] = vecs;
            if (inOrder)
            {
                now++;
                // The shape is complete when now reaches n in ordered mode, or when total reaches
                // n otherwise.
                if (now == n)
                {
                    AddToUpdateScript();
                    Finish();
                }
            }
            else
            {
                total++;
                if (total == n)
                {
                    AddToUpdateScript();
                    Finish();
                }
            }
        }
    }

    protected void AddToUpdateScript()
    {
        UpdateScriptSupport sc;
        // A point result becomes a new immovable point created at y = -100, below the lowest y the
        // camera can show; any other result gets a fresh line renderer clone.
        if (name == GetObjectType.point)
        {
            sc = new UpdateScriptSupport(pointGetter.Create(new Vector3(0, -100, 0), CanMove.not), this.Draw,
                types,
                GetStandardPoints, name,
                gameObjects,
                this.Init);
        }
        else
        {
            sc = new UpdateScriptSupport(GetNewLineRenderer(),
                this.Draw, types,
                this.GetStandardPoints, name,
                gameObjects,
                this.Init);
        }

        script.Add(sc);
    }

    public override void Finish()
    {
        // Calls Select.Undo on each filled slot's object, then empties every slot and resets both
        // counters, so a new shape can start.
        for (var i = 0; i < n; i++)
        {
            if (parameters[i] != null)
            {
                gameObjects[i].gameObject.GetComponent<Select>()?.Undo();
            }

            parameters[i] = null;
            gameObjects[i] = null;
            types[i] = GetObjectType.none;
        }

        now = 0;
        total = 0;
    }

    protected GameObject GetNewLineRenderer()
    {
        // Clones the template line renderer at the origin under the line container.
        return GameObject.Instantiate(lineRendererOriginal, new Vector3(0, 0, 0), new Quaternion().normalized,
            lineRendererContainerTransform);
    }
    
    /// <summary>
    /// Must be overridden; the base version only logs an error.
    /// </summary>
    public virtual void Draw(ref EvklidFunctions.Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject,
        GetObjectType[] types,
        ref object[] other)
    {
        Debug.LogError("Draw method must be overrided!");
    }

    /// <summary>
    /// Hook for subclasses that need extra parameter slots before Draw, as CircleFrom3PointsMode
    /// does.
    /// </summary>
    public virtual void Init(ref EvklidFunctions.Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject,
        GetObjectType[] types, ref object[] other
        , GameObject[] gameObjects)
    {
    }
    protected virtual EvklidFunctions.Vector[] GetStandardPoints(ref EvklidFunctions.Vector[][] parameters,
        GetObjectType[] types)
    {
        Debug.LogError("GetStandardPoints method must be overrided!");
        return null;
    }

    /// <summary>
    /// Looks up "Containers/LineRenderer", "Objects/LineRenderer" and "MyUpdater" at construction;
    /// if either component lookup finds no object, Find returns null and the member access throws.
    /// </summary>
    public DrawMode(GetObjectType[] getObjectTypes, GetObjectType name, bool inOrder = true, bool canTwice = false) :
        base()
    {
        n = getObjectTypes.Length;
        this.name = name;
        this.canTwice = canTwice;
        this.GetObjectTypes = getObjectTypes;
        this.now = 0;
        this.parameters = new EvklidFunctions.Vector[n][];
        for (int i = 0; i < n; i++)
            parameters[i] = null;
        this.inOrder = inOrder;
        this.lineRendererContainerTransform = GameObject.Find("Containers/LineRenderer").GetComponent<Transform>();
        this.lineRendererOriginal = GameObject.Find("Objects/LineRenderer");
        this.script = GameObject.Find("MyUpdater").GetComponent<UpdateScript>();
        this.types = new GetObjectType[this.n];
        this.gameObjects = new GameObject[n];
        this.total = 0;
    }
}
