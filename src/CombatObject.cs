/*
 * Holds an object's grid cell, block type and row-by-column footprint, and slides it to a world
 * position with at most one move coroutine running at a time.
 */
using UnityEngine;
using System.Collections;

public class CombatObject : MonoBehaviour {
    /// <summary>
    /// Position of object in grid
    /// </summary>
    public CellCoordinates coordinates;

    [Header("Tile object type")]
    public BlockType blockType;

    /// <summary>
    /// The object dimension sizes in grid terms
    /// </summary>
    [Header("Object size on grid")]
    public int row = 1;
    public int col = 1;

    public GridSize GetGridSize() {
        return new GridSize(row, col);
    }

    private float time;
    private Vector3 originPos;
    private Vector3 targetPos;
    Coroutine lerpRoutine;

    public void LerpToPosition(Vector3 _targetPos, float? _speed = 1.6f) {
        // Passing null explicitly throws here, since Value is read without a check.
        float speed = _speed.Value;
        time = 0;
        originPos = transform.position;
        targetPos = _targetPos;

        if (lerpRoutine != null) {
            StopCoroutine(lerpRoutine);
        }
        lerpRoutine = StartCoroutine(LerpToPositionRoutine(speed));
    }

    private IEnumerator LerpToPositionRoutine(float speed) {
        while (true) {
            // At the default speed of 1.6, time reaches 1 after about 0.625 s. Lerp clamps t, so
            // the last step lands exactly on targetPos before the routine stops itself.
            transform.position = Vector3.Lerp(originPos, targetPos, time);

            if (time < 1) {
                time += Time.deltaTime * speed;
            } else {
                time = 1;
                StopCoroutine(lerpRoutine);
            }

            yield return null;
        }
    }
}
