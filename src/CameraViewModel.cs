/*
 * Shows one model through its own camera, optionally rendering into a RenderTexture. Set reparents
 * the model under PlaceModel, moves each active MeshRenderer's object to the GunsCamera layer, and
 * places the camera so the model's largest side fits the field of view. Active(true) then turns on
 * the camera and the rotation script, and Active(false) turns them off and drops the target
 * references. Awake expects the hierarchy root, then pivot, then camera, and resolves it once.
 */
using UnityEngine;

public class CameraViewModel : MonoBehaviour
{
    public static CameraViewModel I;
    
    private Transform CameraTF,CameraRoot,CameraPivot;
    public Camera Cam;
    public Transform PlaceModel;
    public RotateObjectOnPlace RotateScript;

    private Transform targetTF;
    private GameObject targetGO;

    private RenderTexture rt;

    private int modelLayer;
    public float TESTFLOAT = 2.0f;
    public float TESTFLOAT2 = 2.0f;
    private void Awake()
    {
        I = this;
        modelLayer = LayerMask.NameToLayer("GunsCamera");
        CameraTF = Cam.transform;
        CameraPivot = Cam.transform.parent;
        CameraRoot = CameraPivot.parent;
    }
    
    public void Set(GameObject model)
    {
        if(model == null)
        {
            return;
        }
        
        targetGO = model;
        targetTF = model.transform;

        if(!targetGO.activeSelf)
        {
            targetGO.SetActive(true);
        }
        SetCamera();
        Active(true);
    }

    public void SetRenderTexture(int w, int h)
    {
        rt = new RenderTexture(256, 256, 24);
        Cam.targetTexture = rt;
    }

    public void SetRenderTexture(RenderTexture newRT)
    {
        // Passing null or the current texture leaves the camera as it is; RemoveRenderTexture is
        // the way to clear it.
        if(newRT == rt || newRT == null)
        {
            return;
        }
        
        rt = Cam.targetTexture = newRT;
    }

    public void RemoveRenderTexture()
    {
        rt = Cam.targetTexture = null;
    }

    public RenderTexture GetRenderTexture()
    {
        return rt;
    }
    
    public void Active(bool state)
    {
        RotateScript.enabled = Cam.enabled = state;
        if(!state)
        {
            targetTF = null;
            targetGO = null;
        }
    }

    private void SetCamera()
    {
        targetTF.SetParent(PlaceModel, true);
        targetTF.localPosition = TransEx.V3Zero;
        targetTF.localRotation = TransEx.RotZero;

        MeshRenderer[] meshes = targetGO.GetComponentsInChildren<MeshRenderer>(false);
        // The model needs at least one active MeshRenderer, because the first one seeds the
        // combined bounds.
        Bounds bounds = meshes[0].bounds;
            meshes[0].gameObject.layer = modelLayer;
        Bounds b2;
        Vector3 cen = bounds.center;
        for(int i = 1; i < meshes.Length; i++)
        {
            meshes[i].gameObject.layer = modelLayer;
            b2 = meshes[i].bounds;
            bounds.Encapsulate(b2);
            cen += b2.center;
        }
        // cen is the average of the mesh centres, not the centre of the combined bounds; the
        // camera root is placed there.
        cen /= meshes.Length;

        Vector3 size = bounds.size;
        float maxsize = size.x > size.y ? (size.x > size.z ? size.x : size.z) : (size.y > size.z ? size.y : size.z);
        float meanSide = (size.z + size.y + size.x) / 3.0f;
        // This is the distance at which the largest side fills the field of view. For a side of 2
        // and a 60 degree FOV, d = 1 / tan(30°) ≈ 1.73, and half the mean side is added on top.
        float d = maxsize * 0.5f / Mathf.Tan(Cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
        CameraTF.localPosition = new Vector3()
        {
            x = 0,
            y = 0,
            z = -(d + meanSide * 0.5f)
        };

        CameraRoot.position = cen;
    }
}
