/*
 * Renders the camera's view into an offscreen render texture and copies out a square centred in
 * it, returned either as a Sprite or as a raw Texture2D. CreateTexture first falls back to any
 * Part found in the scene when no item is assigned. It then moves that item to the world origin
 * with the configured Euler rotation before rendering, while CreateSprite renders whatever is
 * already in view. Both methods point the camera and RenderTexture.active at the temporary texture
 * only for the capture and clear them afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconMaker : MonoBehaviour
{
    [SerializeField] private GameObject item;
    [SerializeField] private Vector3 rotation;
    [SerializeField] private Image image;
    [SerializeField] private Camera cam;

    public string GetItemName()
    {
        return item.name;
    }

    public Sprite CreateSprite()
    {
        int width = cam.pixelWidth;
        int height = cam.pixelHeight;

        int diffX = 0;
        int diffY = 0;

        // The longer side is trimmed to match the shorter, so the result is square; for example
        // 1920x1080 gives diffX = 840 and a 1080x1080 texture, and the read rect starts at x = 420
        // so the crop stays centred.
        if(width > height)
        {
            diffX = width - height;
        } else if(height > width)
        {
            diffY = height - width;
        }

        Texture2D texture = new Texture2D(width - diffX, height - diffY, TextureFormat.ARGB32, false);

        RenderTexture rt = new RenderTexture(width, height, 24);
        cam.targetTexture = rt;
        RenderTexture.active = rt;
        cam.Render();

        texture.ReadPixels(new Rect(diffX / 2, diffY / 2, width - diffX, height - diffY), 0, 0);
        texture.Apply();

        // Without clearing these, the camera would keep drawing into the destroyed texture instead
        // of the screen, and later ReadPixels calls would read from it.
        cam.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);

        return Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }

    public Texture2D CreateTexture()
    {
        if (item == null) item = FindObjectOfType<Part>().gameObject;
        // The item is placed before the render so every icon is captured from the same pose in
        // front of the camera.
        PositionItem();

        int width = cam.pixelWidth;
        int height = cam.pixelHeight;

        int diffX = 0;
        int diffY = 0;

        if (width > height)
        {
            diffX = width - height;
        }
        else if (height > width)
        {
            diffY = height - width;
        }

        Texture2D texture = new Texture2D(width - diffX, height - diffY, TextureFormat.ARGB32, false);

        RenderTexture rt = new RenderTexture(width, height, 24);
        cam.targetTexture = rt;
        RenderTexture.active = rt;
        cam.Render();

        texture.ReadPixels(new Rect(diffX / 2, diffY / 2, width - diffX, height - diffY), 0, 0);
        texture.Apply();

        cam.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);

        return texture;
    }

    public void PositionItem()
    {
        item.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
        item.transform.rotation = Quaternion.Euler(rotation);
    }
}
