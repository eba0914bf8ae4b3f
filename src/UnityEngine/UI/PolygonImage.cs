/*
 * Replaces a Simple-type Image's rectangular quad with its sprite's own polygon mesh, so what is
 * drawn follows the sprite outline. ModifyMesh maps each sprite vertex from the sprite bounds into
 * the RectTransform's local rect, copies its uv and the triangle indices, and swaps the result
 * into the VertexHelper.
 */
namespace UnityEngine.UI
{
    using System.Collections.Generic;

    [AddComponentMenu("UI/Effects/PolygonImage", 16)]
    [RequireComponent(typeof(Image))]
    public class PolygonImage : BaseMeshEffect
    {
        protected PolygonImage()
        { }

        /// <summary>
        /// Static buffers are shared by all instances; vertice is a struct, so each Add stores a
        /// copy.
        /// </summary>
        private static Vector3[] fourCorners = new Vector3[4];

        private static UIVertex vertice;

        private RectTransform rectTransform;
        private Image image;

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!isActiveAndEnabled)
            {
                return;
            }
            if (rectTransform == null)
            {
                rectTransform = GetComponent<RectTransform>();
            }
            if (image == null)
            {
                image = GetComponent<Image>();
            }
            if (image.type != Image.Type.Simple)
            {
                return;
            }

            Sprite orignSprit = image.overrideSprite;

            // Six indices form a two-triangle quad, which the default mesh already matches.
            if (orignSprit == null || orignSprit.triangles.Length == 6)
            {
                return;
            }

            // Vertex counts other than four pass through unchanged.
            if (vh.currentVertCount != 4)
            {
                return;
            }

            rectTransform.GetLocalCorners(fourCorners);

            int polyVerCount = orignSprit.vertices.Length;
            List<UIVertex> dst_vertices = new List<UIVertex>(polyVerCount);
            Vector2 polygonCenter = orignSprit.bounds.center;
            Vector2 mulPara = new Vector2(1 / orignSprit.bounds.size.x, 1 / orignSprit.bounds.size.y);

            for (int i = 0; i < polyVerCount; ++i)
            {
                // Normalises each vertex to 0..1 within the sprite bounds: with centre (0,0) and
                // size 2×4, vertex (1,-2) gives ratioX 1 and ratioY 0.
                float ratioX = (orignSprit.vertices[i].x - polygonCenter.x) * mulPara.x + 0.5f;
                float ratioY = (orignSprit.vertices[i].y - polygonCenter.y) * mulPara.y + 0.5f;

                // Corners 0 and 2 are bottom-left and top-right, so the ratios place the vertex
                // inside the rect.
                vertice.position = new Vector2(Mathf.Lerp(fourCorners[0].x, fourCorners[2].x, ratioX),
                    Mathf.Lerp(fourCorners[0].y, fourCorners[2].y, ratioY));
                vertice.color = image.color;
                vertice.uv0 = orignSprit.uv[i];
                dst_vertices.Add(vertice);
            }

            polyVerCount = orignSprit.triangles.Length;
            List<int> dst_triangles = new List<int>(polyVerCount);
            for (int j = 0; j < polyVerCount; j++)
            {
                // Triangle indices refer to the sprite's vertex order, which dst_vertices keeps,
                // so they are copied unchanged.
                dst_triangles.Add(orignSprit.triangles[j]);
            }

            vh.Clear();
            vh.AddUIVertexStream(dst_vertices, dst_triangles);
        }
    }
}
