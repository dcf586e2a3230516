/*
 * Callback type for drawing a figure. Point groups and extra state go by reference, so the
 * callback can replace those arrays.
 */
using EvklidFunctions;
using UnityEngine;

public delegate void DrawFuncDelegat(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other);
