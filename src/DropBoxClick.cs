/*
 * Detects left mouse clicks on this object. Each click casts a ray from the scene camera through
 * the cursor, up to 100 units, and logs when the collider that is hit belongs to this game object.
 */
using UnityEngine;
using com.rg.VeldeTor;
namespace com.rg.VeldeTor
{
public class DropBoxClick : MonoBehaviour {
    
    private Camera mainCrma;
    private RaycastHit objhit;
    private Ray _ray;

    void Start()
    {
        // The camera is fetched once, so a later change to the scene camera is not picked up.
        mainCrma = Cam.instance.cameraScene;
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            _ray = mainCrma.ScreenPointToRay(Input.mousePosition);
            Debug.DrawLine(_ray.origin, objhit.point, Color.red, 2.0f);
            if (Physics.Raycast(_ray, out objhit, 100))
            {
                GameObject tObj = objhit.collider.gameObject;
                if (tObj == this.gameObject)
                {
                    UtilG.Log("点击了");
                }
            }
        }
    }
}
}
