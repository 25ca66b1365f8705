using PathCreation;
using UnityEngine;

public class AimTarget : PathFollowerTarget
{

    PathCreator ConfiguredPath;
    float ConfiguredPathSpeed;
    PathCreator path;
    [SerializeField] float textValue;
    Vector3 DIFF = new Vector3(-17.9f, -6.8f, -13.3f);
    private GameObject targetOrentation;
    /// <summary>
    /// Gives this target its own copy of the level path, turned to face the MainArcher.
    /// </summary>
    public override void CollectComponent()
    {
        base.CollectComponent();

        // creating a new game object
        targetOrentation = new GameObject("Orentetation");
        this.ConfiguredPath = ArcheryAppData.ArcheryData.Instance.GetLevelConfiguration().Path;
        ConfiguredPathSpeed = ArcheryAppData.ArcheryData.Instance.GetLevelConfiguration().PathSpeed;

        // The path is placed at this position shifted by (+0.5, -1.44, -9.5) in world axes; the
        // edits go to the instantiated copy, not the configured path.
        var targetPos = this.transform.position;

        // giving the target orention its position same as target

        targetOrentation.transform.position = targetPos;

        var archerTransform = FindObjectOfType<MainArcher>().transform;

        // looking at the camera
        targetOrentation.transform.LookAt(archerTransform.position);

        // Instantiate the path and get the path object
        this.path = Instantiate(this.ConfiguredPath);

        // set the rotation of the path same as targetOrentation
        this.path.bezierPath.Rotation = targetOrentation.transform.rotation;
        Destroy(targetOrentation);

        // Adjust the position of the path

        targetPos.x += 0.5f;
        targetPos.y -= 1.44f;
        targetPos.z -= 9.5f;

        //set the start position of the path

        path.bezierPath.Position = targetPos;

        this.speed = ConfiguredPathSpeed;

        // assigning the path creator as the current path
        this.pathCreator = path;
        // A zero speed becomes 0.001 for the first 5 seconds, after which MakeSpeedZero sets it
        // back to 0.
        if (speed == 0)
        {
            speed = 0.001f;
            Invoke("MakeSpeedZero", 5f);
        }
    }

    private void MakeSpeedZero()
    {
        speed = 0;
    }

}
