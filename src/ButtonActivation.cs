/*
 * Each FixedUpdate, keeps a Button interactable only while the first camposNecesarios
 * CampoObligatorioCheck entries all report activated, copying each state into campoActivado.
 * ButtonPressed locks the button and stops these checks by disabling the component.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonActivation : MonoBehaviour {

    /// <summary>
    /// Both arrays need at least this many elements, or the loops throw IndexOutOfRangeException.
    /// </summary>
    public int camposNecesarios;
    public CampoObligatorioCheck[] campoNecesario;
    public bool[] campoActivado;
    public Button boton;
    private int contador;

	// Use this for initialization
	void Start () {
	
	}
	
    public void ButtonPressed() {
        boton.interactable = false;
        enabled = false;
    }

	// Update is called once per frame
	void FixedUpdate () {
        for (int i = 0; i < camposNecesarios; i++)
        {
            if (!campoNecesario[i].activated) {
                boton.interactable = false;
                campoActivado[i] = false;
            }
            else {
                campoActivado[i] = true;
            }
        }
        for (int i = 0; i < camposNecesarios; i++) {
            if (!campoActivado[i]) {
                boton.interactable = false;
                contador = 0;
            }
            if (campoActivado[i]) {
                contador += 1;
            }
        }

        if (contador >= camposNecesarios) {
            boton.interactable = true;
        }
	}
}
