/*
 * Drives the scratch-off of three cover meshes on the ticket board. While the pointer is held it
 * raycasts, and the first hit on a cover picks that card, spends one lottery ticket, turns off the
 * other covers' colliders and stores the choice in DailyReward.instance.index. Later hits push the
 * picked cover's vertices along their averaged normal, filling in the path when the pointer jumps.
 * Releasing, or pushing enough vertices above y = 1, asks DailyRewardSlotsManager to reveal that
 * slot. Reset restores all three covers for the next ticket.
 */
using IAP;
using UnityEngine;

public class PaintVertices : MonoBehaviour
{
    //Public variables
    public enum FallOff { Gauss = 0, Linear = 1, Needle = 2 };
    public static bool touchDown = false; //Check if mouse is down
    public MeshFilter[] steam; //Selected mesh
    public Mesh defaultMesh;
    public Material mat;
    public float[] radius; //Size of our brush
    public float[] pull;  //How strong will this brush be
    public FallOff fallOff = FallOff.Gauss;
    private int indexValue = -1;


    //Private variables
    private Vector3[] oldHitPos;  //We need this if player moves mouse too fast
    private Vector3 oldMousePos;  //We need this if player moves mouse too fast
    private bool bFirstTouch = false;  //Just a little hack
    private bool anim;
    private bool bBlockTouches;

    private Color toCol;
    private Color fromCol;
    private int treshold;
    // Set start values
    void Awake()
    {
        oldHitPos = new Vector3[3];
        toCol = new Color(1, 1, 1, 0.96f);
        fromCol = new Color(1, 1, 1, 0);
        // The reveal threshold is 40% of the first cover's vertex count, used for all three
        // covers; for example, 1000 vertices give 400.
        treshold = (int) (steam[0].mesh.vertexCount*0.4f);
        mat.color = fromCol;
    }

    void OnEnable()
    {
        // Each enable fades the covers in from alpha 0 and blocks touches until the pointer has
        // been released once, so a press already down when the board opens does not scratch.
        mat.color = fromCol;
        bFirstTouch = true;
        anim = true;
        bBlockTouches = true;
    }

    //-----------[Falloff functions]-------------
    private static float LinearFalloff(float distance, float inRadius)
    {
        // For example, half the radius away gives 0.5, and the rim gives 0.
        return Mathf.Clamp01(1.0f - distance / inRadius);
    }

    private static float GaussFalloff(float distance, float inRadius)
    {
        // Gives about 0.94 at the centre (360^-0.01) and about 0.003 at the rim.
        return Mathf.Clamp01(Mathf.Pow(360.0f, -Mathf.Pow(distance / inRadius, 2.5f) - 0.01f));
    }

    private float NeedleFalloff(float dist, float inRadius)
    {
        // Computes 1 - d²/r², for example 0.75 at half the radius. It is not clamped, but
        // DeformMesh only calls it for distances within the radius.
        return -(dist*dist)/(inRadius*inRadius) + 1.0f;
    }

    //------------[Deform mesh by mouse]--------------
    private void DeformMesh(MeshFilter meshFilter, Mesh mesh, Vector3 position, float power, float inRadius)
    {
        Vector3[] vertices = mesh.vertices;
        Vector3[] normals = mesh.normals;
        float sqrRadius = inRadius*inRadius;
        float distance, sqrDistance, weight;

        //Calculate falloff. Save it in normal variable to save memory
        Vector3 normal = Vector3.zero;
        // First pass: a linear-weighted sum of the normals inside the brush gives one push
        // direction for the whole stroke. With no vertex inside, the sum stays zero and nothing
        // moves.
        for (int i = 0; i < vertices.Length; i++)
        {
            sqrDistance = (vertices[i] - position).sqrMagnitude;
            if (sqrDistance > sqrRadius) continue;

            distance = Mathf.Sqrt(sqrDistance);
            weight = LinearFalloff(distance, inRadius);
            normal += weight * normals[i];
        }
        normal = normal.normalized;

        //Apply normal to vertex
        for (int i = 0; i < vertices.Length; i++)
        {
            // Second pass moves only vertices within the radius, each by the chosen falloff times
            // power along the shared direction.
            sqrDistance = (vertices[i] - position).sqrMagnitude;
            if (sqrDistance > sqrRadius) continue;

            //Calculate fallof
            distance = Mathf.Sqrt(sqrDistance);
            switch (fallOff)
            {
                case FallOff.Gauss: weight = GaussFalloff(distance, inRadius); break;
                case FallOff.Needle: weight = NeedleFalloff(distance, inRadius); break;
                default: weight = LinearFalloff(distance, inRadius); break;
            }

            //Calculate force
            Vector3 force = normal * weight * power;
            vertices[i] += force;
        }

        // Counts vertices above y = 1 in the mesh's local space. Past the threshold, the cover is
        // switched off and its slot revealed, and the changed vertices are still written back
        // below.
        int count = 0;
        for (int index = 0; index < vertices.Length; index++)
        {
            if (vertices[index].y > 1)
            {
                count++;
            }
        }
        
        if (count > treshold)
        {
            DisableSteam(meshFilter);
        }

        mesh.vertices = vertices;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
    }

    //-------------[Update brush]----------------
    void Update()
    {
        if (anim)
        {
            // Fades the material toward alpha 0.96 and stops once alpha passes 0.7, so it settles
            // just above 0.7 rather than at 0.96.
            mat.color = Color.Lerp(mat.color, toCol, Time.smoothDeltaTime*2);
            if (mat.color.a > 0.7f)
            {
                anim = false;
            }
        }

        if (Input.GetMouseButton(0))
        {
            // Stays blocked from OnEnable until a frame without the button down clears it in the
            // else branch.
            if (bBlockTouches)
            {
                return;
            }

            RaycastHit[] hits = Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition));
            foreach (var hit in hits)
            {
                // Index -1 means no card is picked yet. The first cover hit picks it, spends one
                // ticket and disables the other covers' colliders, so later rays can hit only this
                // cover.
                if (DailyReward.instance.index == -1)
                {
                    if (hit.collider.name == "Steam")
                    {
                        StoreManager.Instance.UseGameItem(GameItemID.LOTTERY_TICKET_1);
                        DailyReward.instance.index = 0;
                        steam[1].GetComponent<MeshCollider>().enabled = false;
                        steam[2].GetComponent<MeshCollider>().enabled = false;
                    }
                    else if (hit.collider.name == "Steam1")
                    {
                        StoreManager.Instance.UseGameItem(GameItemID.LOTTERY_TICKET_1);
                        DailyReward.instance.index = 1;
                        steam[0].GetComponent<MeshCollider>().enabled = false;
                        steam[2].GetComponent<MeshCollider>().enabled = false;
                    }
                    else if (hit.collider.name == "Steam2")
                    {
                        StoreManager.Instance.UseGameItem(GameItemID.LOTTERY_TICKET_1);
                        DailyReward.instance.index = 2;
                        steam[0].GetComponent<MeshCollider>().enabled = false;
                        steam[1].GetComponent<MeshCollider>().enabled = false;
                    }
                }
                if (DailyReward.instance.index == -1)
                {
                    continue;
                }
                // Saved so DisableSteam, which has no index argument, reveals the same slot.
                indexValue = DailyReward.instance.index;
                if (hit.collider.name == "Steam" || hit.collider.name == "Steam1" || hit.collider.name == "Steam2")
                {
                    float dist = Vector3.Distance(Input.mousePosition, oldMousePos);
                    // On any held frame after the first, a pointer move of over 50 screen pixels
                    // since the last frame fills the gap with extra strokes from the new hit back
                    // toward the previous one.
                    if (!bFirstTouch && dist > 50)
                    {
                        Vector3 delta = hit.point - oldHitPos[DailyReward.instance.index];
                        float distance = delta.magnitude;
                        // One stroke per 3 world units. For example, a 10-unit gap gives repeat 3,
                        // so the do-while runs four times, at 3, 6, 9 and 12 units back from the
                        // hit.
                        int repeat = (int) (distance/3);
                        int index = 1;

                        Vector3 step = delta.normalized*3;
                        do
                            DeformMesh(steam[DailyReward.instance.index], steam[DailyReward.instance.index].mesh,
                                steam[DailyReward.instance.index].transform.InverseTransformPoint(hit.point - index++*step), pull[DailyReward.instance.index]*Time.deltaTime,
                                radius[DailyReward.instance.index]);
                        while (repeat-- > 0);
                    }

                    oldHitPos[DailyReward.instance.index] = hit.point;

                    // Power is scaled by Time.deltaTime, so the push per second does not depend on
                    // the frame rate.
                    DeformMesh(steam[DailyReward.instance.index], steam[DailyReward.instance.index].mesh,
                        steam[DailyReward.instance.index].transform.InverseTransformPoint(hit.point), pull[DailyReward.instance.index]*Time.deltaTime,
                        radius[DailyReward.instance.index]);

                    // touchDown ends up matching whether the last hit in this frame's list is a
                    // cover.
                    if (!touchDown)
                        touchDown = true;
                }
                else
                {
                    if (touchDown)
                        touchDown = false;
                }
            }
        }
        else
        {
            // On release, the first-touch flag is re-armed and the touch block lifted, and if a
            // card was picked its slot is revealed. Once AcceptPrize clears the picks, calls on
            // later frames match nothing.
            if (!bFirstTouch)
            {
                bFirstTouch = true;
            }
            if (bBlockTouches)
            {
                bBlockTouches = false;
            }
            if (DailyReward.instance.index != -1)
            {
                DailyRewardSlotsManager.instance.EnableClick(DailyReward.instance.index);
            }
            return;
        }

        // Gap filling is skipped on the first held frame, because oldMousePos is updated only
        // while the button is held.
        if (bFirstTouch)
            bFirstTouch = false;

        //Save last values
        oldMousePos = Input.mousePosition;
    }

    /// <summary>
    /// Hides the material, stops this component's Update and reveals the slot of the card being
    /// scratched.
    /// </summary>
    private void DisableSteam(MeshFilter mesh)
    {
        mesh.GetComponent<MeshCollider>().enabled = false;
        mat.color = fromCol;
        touchDown = false;
        enabled = false;
        DailyRewardSlotsManager.instance.EnableClick(indexValue);
    }

    /// <summary>
    /// Puts the default mesh back on all three covers, turns their colliders on and enables the
    /// component. When the component had been disabled, its OnEnable restarts the fade-in and the
    /// touch block.
    /// </summary>
    public void Reset()
    {
        steam[0].mesh = defaultMesh;
        steam[1].mesh = defaultMesh;
        steam[2].mesh = defaultMesh;
        steam[0].GetComponent<MeshCollider>().enabled = true;
        steam[1].GetComponent<MeshCollider>().enabled = true;
        steam[2].GetComponent<MeshCollider>().enabled = true;
        mat.color = fromCol;
        touchDown = true;
        enabled = true;
    }
}
