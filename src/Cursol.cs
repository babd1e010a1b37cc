using UnityEngine;

namespace Assets.script
{
    /// <summary>
    /// Moves this object to the mouse each frame and lets the player pick a character with a click.
    /// </summary>
    public class Cursol : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            
        }

        // Update is called once per frame
        void Update()
        {
            MousePointerMove();
            ClickRay();
        }
        /// <summary>
        /// ９条スプライトを
        /// </summary>
        private void MousePointerMove()
        {

            // Puts the object at screen pixel coordinates, which suits an object on a screen-space
            // canvas.
            transform.position = Input.mousePosition;
        }

        private PlayerControl insPlayerControl;
        
        private bool isClick = false;
        private void ClickRay()
        {        
            // A left click selects only when nothing is selected yet. A right click clears the
            // current selection.
            if (Input.GetMouseButtonDown(0) && !isClick)
            {            
                RaycastHit hit;
                var ray = Camera.main.ScreenPointToRay(transform.position);

                // The return value is ignored. A miss leaves hit at its default, with a null
                // collider, which the next check handles.
                Physics.Raycast(ray, out hit);
             
                // Only objects on the layer named "Player" can be selected. The hit object must
                // also carry a PlayerControl, or CharacterSelected throws.
                if (hit.collider != null && LayerMask.LayerToName(hit.collider.gameObject.layer) == "Player")
                {
                    insPlayerControl = hit.transform.GetComponent<PlayerControl>();
                    isClick = true;
                    insPlayerControl.CharacterSelected();
                    return;
                }

            }else if(Input.GetMouseButtonDown(1) && isClick)
            {
                // A right click frees the selection even when the selected object has been
                // destroyed, so a left click can select again.
                isClick = false;
                if(insPlayerControl != null)
                {
                    insPlayerControl.CharacterUnSelected();

                }
            }
        }
    }
}
