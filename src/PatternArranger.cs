/*
 * Editor helper, run from the context menu, that places 16 copies of go in a ring of radius 6.5
 * around this object. The copies start at the top and step 22.5 degrees clockwise.
 */
using UnityEngine;

public class PatternArranger : MonoBehaviour
{
    public Transform go;

    [ContextMenu("Arrange")]
    public void Arrange()
    {
        for (int i = 0; i < 16; i++)
        {
            Transform clone = Instantiate(go, transform.position, Quaternion.identity);
            clone.Translate(Vector3.up * 6.5f);
            clone.RotateAround(this.transform.position, Vector3.forward, -360f / 16 * i);
        }
    }
}
