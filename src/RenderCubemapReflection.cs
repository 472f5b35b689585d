/*
 * Renders the surroundings into a cube render texture from this object's position and binds it to
 * the _Cube property of the shared materials on its child renderers. All rendering depends on the
 * HighQualityCars preference being 1. With CreateOnce set, the cubemap is made once at Start or on
 * Regenerate; with it cleared, LateUpdate re-renders all faces, or one face per frame, on every
 * frame. The hidden camera and texture are destroyed on disable, and the next render builds them
 * again.
 */
using UnityEngine;

[ExecuteInEditMode]
internal class RenderCubemapReflection : MonoBehaviour
{
    /// <summary>
    /// Face edge in pixels; read only when the render texture is created.
    /// </summary>
    public int cubemapSize = 128;
    public bool oneFacePerFrame = false;
    public float nearClip = 0.01f;
    public float farClip = 150;
    /// <summary>
    /// Copied to the hidden camera only when it is created, so later changes need a rebuild.
    /// </summary>
    public LayerMask layerMask = new LayerMask();
    private Camera cam;
    private RenderTexture rtex;
    /// <summary>
    /// Set after the one-time render so CheckFunction does not repeat it; Regenerate clears it.
    /// </summary>
    public bool CubeMapCreated;
    public bool UseStaticMap;
    public bool CreateOnce = true;
    public Cubemap StaticMap;
    public Material[] mats;
    void Start()
    {
        // With low quality the component is disabled, but CheckFunction below still runs once. It
        // returns because the key is not 1. While enabled with CreateOnce off, LateUpdate runs it
        // every frame.
        if (PlayerPrefs.GetInt("HighQualityCars") == 0)
        {
            this.enabled = false;

        }
        CubeMapCreated = false;
        if (Application.loadedLevelName == "CustomizeMenu")
        {
            UseStaticMap = false;
        }
        else
        {
            UseStaticMap = false;
        }
        CheckFunction();
    }

    void LateUpdate()
    {
        if (!CreateOnce)
            CheckFunction();
    }

    /// <summary>
    /// Destroying camera and texture makes UpdateCubemap create both again and rebind the materials
    /// before rendering every face.
    /// </summary>
    public void Regenerate()
    {
        CubeMapCreated = false;
        DestroyImmediate(cam);
        DestroyImmediate(rtex);
        UpdateCubemap(63);
    }

    void CheckFunction()
    {
        if (PlayerPrefs.GetInt("HighQualityCars") == 1)
        {
            if (!CubeMapCreated && CreateOnce && !UseStaticMap)
            {
                DestroyImmediate(cam);
                DestroyImmediate(rtex);
                UpdateCubemap(63);
                CubeMapCreated = true;
            }

            if (!CreateOnce)
            {
                if (oneFacePerFrame)
                {
                    // Cycles faces 0 to 5 by frame count: frame 14 gives 14 % 6 = 2, mask 1 << 2 =
                    // 4, so a full refresh takes six frames.
                    int faceToRender = Time.frameCount % 6;
                    int faceMask = 1 << faceToRender;
                    UpdateCubemap(faceMask);
                }
                else
                {
                    UpdateCubemap(63); // all six faces
                }
            }
        }
    }

    void UpdateCubemap(int faceMask)
    {
        if (PlayerPrefs.GetInt("HighQualityCars") == 1)
        {
            // Camera is created on first use and kept disabled, so it renders only through
            // RenderToCubemap.
            if (!cam)
            {
                GameObject go = new GameObject("CubemapCamera", typeof(Camera));
                go.hideFlags = HideFlags.HideAndDontSave;
                go.transform.position = transform.position;
                go.transform.rotation = Quaternion.identity;
                cam = go.camera;
                cam.cullingMask = layerMask;
                cam.nearClipPlane = nearClip;
                cam.farClipPlane = farClip;
                cam.enabled = false;
            }

            if (!rtex)
            {
                // 16-bit depth buffer. Materials are bound only when the texture is new, because
                // they keep pointing at the same texture across renders.
                rtex = new RenderTexture(cubemapSize, cubemapSize, 16);
                rtex.isPowerOfTwo = true;
                rtex.isCubemap = true;
                rtex.hideFlags = HideFlags.HideAndDontSave;

                if (!UseStaticMap)
                {
                    // Uses sharedMaterials, so the material assets change and every renderer using
                    // them shows this texture.
                    foreach (Renderer r in GetComponentsInChildren<Renderer>())
                    {
                        foreach (Material m in r.sharedMaterials)
                        {
                            if (m.HasProperty("_Cube"))
                                m.SetTexture("_Cube", rtex);
                        }
                    }
                }
                else
                {
                    foreach (Renderer r in GetComponentsInChildren<Renderer>())
                    {
                        foreach (Material m in r.sharedMaterials)
                        {
                            if (m.HasProperty("_Cube"))
                                m.SetTexture("_Cube", StaticMap);
                        }
                    }
                }
            }

            // The camera follows the object, so each render is taken from its current position.
            cam.transform.position = transform.position;
            cam.RenderToCubemap(rtex, faceMask);
        }
    }

    /// <summary>
    /// The null checks in UpdateCubemap recreate both objects if rendering runs again after this.
    /// </summary>
    void OnDisable()
    {
        DestroyImmediate(cam);
        DestroyImmediate(rtex);
    }
}
