/*
 * Flags in which any is yes and not combined.
 */
using System;

[Flags]
public enum CanMove {
    yes = 1,
    not = 2,
    any = 3
}
