/*
 * Axes for random movement: none, one of the pairs, or all three.
 */
using UnityEngine;

public enum RandomMoveCoordinates { None, XY, XZ, YZ, XYZ };
