/*
 * Two control modes numbered 1 and 2, so the default value 0 matches neither.
 */
using UnityEngine;

public enum ControlMode
{
    simple = 1,
    touch = 2,
}
