/*
 * Row and column pair locating a cell; both fields default to zero.
 */
using UnityEngine;

public struct CellCoordinates {
    public int row;
    public int col;
}
