/*
 * Flips one Animator bool parameter once and then disables itself; each time it is re-enabled, it
 * flips the parameter again.
 */
using UnityEngine;

public class AnimationActivator : MonoBehaviour
{
    public Animator animator;
    public string parameter;
    public bool active;

	void Start ()
    {
		
	}
	
	void Update ()
    {
		// active records the new parameter value: true becomes false and active false; false
		// becomes true and active true. Only the switch-off path logs.
		if(animator.GetBool(parameter))
        {
            animator.SetBool(parameter, false);
            active = false;
            this.enabled = false;
            Debug.Log("ok");
        }

        else if (!animator.GetBool(parameter))
        {
            animator.SetBool(parameter, true);
            active = true;
            this.enabled = false;
        }
    }
}
