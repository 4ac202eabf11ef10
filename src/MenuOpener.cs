using UnityEngine;

public class MenuOpener : MonoBehaviour {

	public bool opened;
	public float currentPositionX;
	public float speed;
	public float position = 350;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Control de mínimo y máximo
		currentPositionX = Mathf.Clamp01(this.gameObject.transform.position.x);

		// Si no está abierto...
		if (!opened)
		{
			if (this.gameObject.transform.position.x <= position)
			{
				this.gameObject.transform.Translate(speed, 0,0);
			}
			// Si está en 350 o más...
			else
			{
				this.gameObject.transform.Translate(0,0,0);
				// Actualizar el control
				opened = true;
				this.enabled = false;
			}
		}
		
		// Si ya está abierto...
		else if (opened)
		{
			if (this.gameObject.transform.position.x >= -position + 0.2f)
			{
				this.gameObject.transform.Translate(-speed, 0, 0);
			}
			// Si está en -350 o menos...
			else
			{
				this.gameObject.transform.Translate(0,0,0);
				// Actualizar el control
				opened = false;
				this.enabled = false;
			}
		}
	}
}
