/*
 * Scrolls a texture on this object's renderer by adding to the material's texture offset each
 * frame, and destroys that material when the component is destroyed.
 */
using UnityEngine;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// EShadeUVMotion.cs
    /// Class:纹理滚动效果
    /// </summary>
    public class EShadeUVMotion : MonoBehaviour
    {
        //类成员
        //------------------------------------------------
        Material mMat = null;



        public float speedY = 0.0f;
        public float speedX = 1.0f;
        Vector2 mOffset = Vector2.zero;
        /// <summary>
        /// Shader texture property whose offset is scrolled.
        /// </summary>
        public string texName = "_MainTex";



        #region public function
        

        void Start()
        {
            Renderer tRende =  gameObject.GetComponent<Renderer>();
            if (tRende != null)
            {
                // Renderer.material returns an instance for this renderer, so the scroll does not
                // affect other renderers; OnDestroy frees it.
                mMat = tRende.material;
            }
        }

        //每帧逻辑函数 及 私有函数

        void Update()
        {
            if (mMat != null)
            {
                // Speeds are per 1000 seconds: with speedX 1, the offset grows by 0.001 each
                // second.
                mOffset.x += Time.deltaTime / 1000 * speedX;
                mOffset.y += Time.deltaTime / 1000 * speedY;

                mMat.SetTextureOffset(texName, mOffset);
            }
        }

        void OnDestroy()
        {
            if (mMat != null)
            {
                Destroy(mMat);
                mMat = null;
            }
        }



        #endregion

        #region private function

        //local function
        //------------------------------------------------
        #endregion
    }
}
