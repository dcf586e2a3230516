/*
 * Holds an object's figure type and the standard points that dependent figures read.
 */
using UnityEngine;

public class WhatIsThat : MonoBehaviour
{
    public GetObjectType what;
    public EvklidFunctions.Vector[] standardPoints;
    public CanMove canMove;
}
