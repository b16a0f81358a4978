/*
 * Draws the aiming guide from the emitter along its up direction. Short mode draws a straight line
 * to the arrow every frame. Long and ricochet modes raycast against collisionMask in the physics
 * step and draw the first segment to the hit point, and ricochet adds one reflected segment.
 * StartLineDotEmitter must run first to place the emitter, pick the mode and colors and activate
 * it; StopLineDotEmitter hides everything and deactivates it. Both lines scroll their texture
 * every frame to give a moving-dot look.
 */
using UnityEngine;

public class LineDotEmitter : MonoBehaviour {

    public Gradient[] gradients;
    public Gradient[] endGradients;

    public LayerMask collisionMask;
    public LineRenderer lineRenderer1;
    public LineRenderer lineRenderer2;
    public Transform arrow;
    public SpriteRenderer arrowSprite;
    private int colorIndex;
    private bool rendererEnabled;
    private float totalDistance = 100f;
    private float offsetTime = 0f;
    public float offsetSpeed = 2f;

    private LineMode lineMode;

    public void StartLineDotEmitter(Transform origin, ColorType colorType, bool _rendererEnabled, LineMode _lineMode)
    {
        transform.position = origin.position;
        rendererEnabled = _rendererEnabled;
        lineMode = _lineMode;
        switch (lineMode)
        {
            case LineMode.Short:
                arrow.gameObject.SetActive(rendererEnabled);
                lineRenderer1.gameObject.SetActive(rendererEnabled);
                lineRenderer2.gameObject.SetActive(false);
                break;
            case LineMode.Long:
                arrow.gameObject.SetActive(rendererEnabled);
                lineRenderer1.gameObject.SetActive(rendererEnabled);
                lineRenderer2.gameObject.SetActive(false);
                break;
            case LineMode.Ricochet:
				arrow.gameObject.SetActive(rendererEnabled);
                lineRenderer1.gameObject.SetActive(rendererEnabled);
                lineRenderer2.gameObject.SetActive(rendererEnabled);
                break;
        }
        // The color type's numeric value indexes both gradient arrays directly, so each array
        // needs an entry for every value used. The arrow takes the first color key of the start
        // gradient.
        colorIndex = (int)colorType;
        arrowSprite.color = gradients[colorIndex].colorKeys[0].color;
        lineRenderer1.colorGradient = gradients[colorIndex];
        lineRenderer2.colorGradient = endGradients[colorIndex];
        gameObject.SetActive(true);
    }

    public void StopLineDotEmitter()
    {
        // Resetting the offset makes the dots start from the same place on the next start.
        offsetTime = 0f;
        rendererEnabled = false;
        arrow.gameObject.SetActive(rendererEnabled);
        lineRenderer1.gameObject.SetActive(rendererEnabled);
        lineRenderer2.gameObject.SetActive(rendererEnabled);
        arrow.gameObject.SetActive(rendererEnabled);
        gameObject.SetActive(false);
    }

    private void Update()
    {
        if (rendererEnabled)
        {
            if (lineMode == LineMode.Short)
            {            
                arrow.gameObject.SetActive(true);
                lineRenderer1.enabled = true;
                lineRenderer1.positionCount = 2;
                lineRenderer1.SetPosition(0, transform.position);
                lineRenderer1.SetPosition(1, arrow.position);
            }
            offsetTime += Time.deltaTime;
            // The offset moves by offsetSpeed per second in the negative direction; for example,
            // after 0.5 seconds at speed 2 it is -1.
            lineRenderer1.material.SetTextureOffset("_MainTex", new Vector2(-offsetTime * offsetSpeed, 0));
            lineRenderer2.material.SetTextureOffset("_MainTex", new Vector2(-offsetTime * offsetSpeed, 0));
        }
        else if(!rendererEnabled)
        {
            arrow.gameObject.SetActive(false);
            lineRenderer1.enabled = false;
            lineRenderer2.enabled = false;
        }
    }

    void FixedUpdate()
	{
        if (lineMode != LineMode.Short)
        {
           
            // Only short mode uses the arrow, so the other modes hide it on every physics step.
            arrow.gameObject.SetActive(false);
                    
            float distanceRemaining = totalDistance;
                   
            Ray2D incommingRay = new Ray2D(transform.position, transform.up);

            RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.up, distanceRemaining, collisionMask);
            if (hit.collider != null)
            {
                lineRenderer1.positionCount = 2;
                lineRenderer1.SetPosition(0, transform.position);
                lineRenderer1.SetPosition(1, hit.point);

                // What is left of the 100-unit budget is capped at 20. A hit 30 units away leaves
                // 70, which is clamped to 20, while a hit 95 away leaves 5.
                distanceRemaining = Mathf.Clamp(distanceRemaining - hit.distance, 0, 20);
              
                Vector3 outVec = Vector3.Reflect(incommingRay.direction, hit.normal);
                // Both inputs are unit length, so the reflected direction is too. The second cast
                // therefore starts one unit out from the hit point, clear of the surface just
                // struck.
                Vector3 deflectFrom = hit.point + new Vector2(outVec.x, outVec.y);

                lineRenderer1.enabled = true;

                RaycastHit2D secondHit = Physics2D.Raycast(deflectFrom, outVec, distanceRemaining, collisionMask);
                // Long mode also makes this cast but never draws the second segment. In ricochet
                // mode, if nothing is hit within the remaining distance, the second segment is
                // hidden.
                if (secondHit.collider != null && lineMode == LineMode.Ricochet)
                {
                    lineRenderer2.positionCount = 2;
                    lineRenderer2.SetPosition(0, hit.point);
                    lineRenderer2.SetPosition(1, secondHit.point);
                    lineRenderer2.enabled = true;
                }
                else
                {
                    lineRenderer2.enabled = false;
                }
            }
            else
            { 
                lineRenderer1.enabled = false;           
                lineRenderer2.enabled = false;
            }
        }
    }
}
