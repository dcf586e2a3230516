/*
 * One bit per figure kind. linelike, circlelike and any are unions of those bits for mask tests.
 */
using System;

[Flags]
public enum GetObjectType {
    none = 0,
    point = 0b1,
    circle = 0b10,
    arc = 0b100,
    section = 0b1000,
    line = 0b10000,
    ray = 0b100000,
    linelike = section | line | ray,
    circlelike = circle | arc,
    any = linelike | circlelike | point
}
