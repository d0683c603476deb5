/// <summary>
/// Switches the running game to the scene at build index 1 whenever Load_Level is called.
/// </summary>
[System.Serializable]
public class Load_level : UnityEngine.MonoBehaviour
{
    public Load_level()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Load_Level()
    {
        UnityEngine.Application.LoadLevel(1);
    }
    public virtual void Main()
    {
    }
}
