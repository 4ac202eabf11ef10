/*
 * At startup it enables the ButtonActivation component on sistemaEventos, then disables itself.
 */
using System;
using UnityEngine;

public class Activator : MonoBehaviour {

    public Transform sistemaEventos;
    
    void Start () {

        ButtonActivation script = sistemaEventos.gameObject.GetComponent<ButtonActivation>();
        script.enabled = true;

        this.enabled = false;
    }

    private void Update()
    {
        
    }
}
