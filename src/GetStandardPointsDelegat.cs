/*
 * Callback type that returns points derived from parameter groups and their figure types.
 */
using EvklidFunctions;
using UnityEngine;

public delegate Vector[] GetStandardPointsDelegat(ref Vector[][] parameters, GetObjectType[] types);
