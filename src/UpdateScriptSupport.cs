/*
 * Keeps one drawn figure in step with the objects it is built from. The constructor copies the
 * inputs, stamps the figure's type on its WhatIsThat and runs the init callback once. Each Update
 * then reads every input's standard points and redraws through the draw callback. It also stores
 * the figure's own standard points for figures built on it and rebakes the line into the collider
 * mesh. When the figure or any input is gone, or drawing throws, Update destroys the figure and
 * its mesh and returns false, so the owner drops it.
 */
using UnityEngine;

public class UpdateScriptSupport
{
    private readonly GameObject gameObject;
    private readonly DrawFuncDelegat draw;
    private readonly GetObjectType[] types;
    private readonly GetStandardPointsDelegat getStandardPoints;
    private readonly GameObject[] gameObjects;
    private EvklidFunctions.Vector[][] parameters;
    private object[] other = new object[0];
    private readonly LineRenderer lineRenderer;
    private readonly MeshCollider meshCollider;
    private readonly Mesh mesh = new Mesh();
    private readonly WhatIsThat what;

    public UpdateScriptSupport(GameObject gameObject, DrawFuncDelegat draw, GetObjectType[] types,
        GetStandardPointsDelegat getStandardPoints, GetObjectType name, GameObject[] gameObjects, InitFuncDelegat init)
    {
        this.gameObject = gameObject;
        this.draw = draw;
        // Copied, so later changes to the caller's arrays leave this figure's inputs as they are.
        this.types = (GetObjectType[]) types.Clone();
        this.getStandardPoints = getStandardPoints;
        this.gameObjects = (GameObject[]) gameObjects.Clone();
        parameters = new EvklidFunctions.Vector[gameObjects.Length][];
        lineRenderer = gameObject.GetComponent<LineRenderer>();
        meshCollider = gameObject.GetComponent<MeshCollider>();
        what = gameObject.GetComponent<WhatIsThat>();
        what.what = name;
        init(ref parameters, lineRenderer, gameObject, this.types, ref other, this.gameObjects);
    }

    // Redraws the figure from its inputs; false when it is gone and must be dropped.
    public bool Update()
    {
        if (gameObject == null || System.Array.Exists(gameObjects, g => g == null))
        {
            GameObject.Destroy(gameObject);
            Object.Destroy(mesh);
            return false;
        }

        for (int i = 0; i < gameObjects.Length; i++)
        {
            parameters[i] = gameObjects[i].GetComponent<WhatIsThat>().standardPoints;
        }

        try
        {
            draw(ref parameters, lineRenderer, gameObject, types, ref other);
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
            GameObject.Destroy(gameObject);
            Object.Destroy(mesh);
            return false;
        }

        what.standardPoints = getStandardPoints(ref parameters, types);
        // A point has no LineRenderer, and an empty line is not baked, so in both cases the
        // collider keeps whatever mesh it last had.
        if (lineRenderer != null && lineRenderer.positionCount != 0)
        {
            lineRenderer.BakeMesh(mesh, false);
            meshCollider.sharedMesh = mesh;
        }

        return true;
    }
}
