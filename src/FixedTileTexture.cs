/*
 * Scales a renderer's texture tiling inversely to how far the object's scale has moved from its
 * scale at Start, so a stretched object keeps the same texel density.
 */
using UnityEngine;

namespace Assets.script
{
    [RequireComponent(typeof(Renderer))]
    public class FixedTileTexture : MonoBehaviour
    {
        public Vector2 baseTiling = new Vector2(3, 1);

        private Vector3 initialScale;
        private Renderer rend;

        void Start()
        {
            rend = GetComponent<Renderer>();
            initialScale = transform.localScale;
            UpdateTiling();
        }

        void Update()
        {
            if (transform.localScale != initialScale)
            {
                UpdateTiling();
            }
        }

        void UpdateTiling()
        {
            Vector3 currentScale = transform.localScale;

            // With baseTiling.x 3, an initial x scale of 1 and a current x scale of 2, tileX is 3
            // × (1 / 2) = 1.5.
            float tileX = baseTiling.x * (initialScale.x / currentScale.x);
            float tileY = baseTiling.y * (initialScale.y / currentScale.y);

            rend.material.mainTextureScale = new Vector2(tileX, tileY);
        }
    }
}
