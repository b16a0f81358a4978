/*
 * Line modes Short, Long or Ricochet; Short is first and the zero default.
 */
using UnityEngine;

public enum LineMode { Short, Long, Ricochet }
