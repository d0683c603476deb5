/// <summary>
/// Each frame, casts a ray from this object's camera through every touch, up to 100 units. A touch
/// that begins on the collider named like touch_sensor sets touch_started. The hit object's name
/// then goes to execute_touch, which loads scene 0 when that name is "Menu".
/// </summary>
[System.Serializable]
public class Menu_Button : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector2 t_pos_start;
    public UnityEngine.Vector2 t_pos_current;
    public bool touch_started;
    public int fing_id;
    public string touch_sensor_name;
    public UnityEngine.Transform touch_sensor;
    public Menu_Button()
    {
    }
    public virtual void Start()
    {
        // The name is cached here because LateUpdate matches hits by name, not by Transform.
        touch_sensor_name = touch_sensor.gameObject.name;
        // An empty name never equals "Menu", so this call loads nothing.
        execute_touch(string.Empty);
    }
    public virtual void LateUpdate()
    {
        if (UnityEngine.Input.touchCount > 0)
        {
            int i = 0;
            while (i < UnityEngine.Input.touchCount)
            {
                UnityEngine.Ray ray = this.camera.ScreenPointToRay(UnityEngine.Input.touches[i].position);
                UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);
                if (UnityEngine.Physics.Raycast(ray, out hit, 100f))
                {
                    if (hit.collider.gameObject.name.Equals(touch_sensor_name) && UnityEngine.Input.touches[i].phase == UnityEngine.TouchPhase.Began)
                    {
                        touch_started = true;
                        t_pos_start = UnityEngine.Input.touches[i].position;
                    }
                    // Once touch_started is set, any later touch hitting the sensor triggers
                    // execute_touch, in any phase.
                    if (touch_started && hit.collider.gameObject.name.Equals(touch_sensor_name))
                    {
                        execute_touch(hit.collider.gameObject.name);
                    }
                }
                i++;
            }
        }
    }
    public virtual void execute_touch(string name)
    {
        // The match is exact and case-sensitive, so other names do nothing.
        if (name.Equals("Menu"))
        {
            UnityEngine.Application.LoadLevel(0);
        }
    }
    public virtual void Main()
    {
    }
}
