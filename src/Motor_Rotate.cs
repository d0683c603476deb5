/// <summary>
/// Each frame, copies the local z Euler angle of prop_correspondent onto this object, keeping its
/// own local x and y.
/// </summary>
[System.Serializable]
public class Motor_Rotate : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform prop_correspondent;
    public Motor_Rotate()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        UnityEngine.Vector3 _local_angles;
        // Vector3 is a struct, so the angles are edited in a copy and then assigned back.
        _local_angles = this.transform.localEulerAngles;
        _local_angles.z = prop_correspondent.localEulerAngles.z;
        this.transform.localEulerAngles = _local_angles;
    }
    public virtual void Main()
    {
    }
}
