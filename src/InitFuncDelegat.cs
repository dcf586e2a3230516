/*
 * Callback type like DrawFuncDelegat, with an added array of GameObjects.
 */
using EvklidFunctions;
using UnityEngine;

public delegate void InitFuncDelegat(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects);
