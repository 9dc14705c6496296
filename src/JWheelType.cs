/*
 * Selects wheels; All's value 3 equals Front (1) OR Back (2).
 */
using UnityEngine;

public enum JWheelType { Front=1, Back=2, All=3 };
