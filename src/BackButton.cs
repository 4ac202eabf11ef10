/*
 * Turns the Escape key (the Android back button) into in-app navigation. When the key goes down, a
 * second press within one second of the last release moves the Android task to the background, a
 * MenuOpener that reports opened is re-enabled, and an active event window is hidden. When the key
 * comes up and no menu is open, the scene history in the TempStoreData on "Temp" is matched by
 * substring. That match sets one NextScreen flag, steps the history back and enables the
 * TimedObjectDestruction on "Camera". When the history has nowhere to go, the PressBack alert is
 * started instead.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {

    /// <summary>
    /// This field is overwritten on every back navigation by looking up the object named "Camera",
    /// so any value set in the inspector is replaced.
    /// </summary>
    public TimedObjectDestruction camera;
    public NextScreen nextScreen;
    public MenuOpener menu;
    public GameObject eventWindow;
    /// <summary>
    /// Looked up by name in Start. An object named "Temp" carrying TempStoreData must exist, or the
    /// key-up handling throws.
    /// </summary>
    public GameObject temp;

    /// <summary>
    /// Looked up by the name "PressBack", and it must carry a PressBack component for the alert
    /// calls below.
    /// </summary>
    public GameObject minimizeAlert;
    /// <summary>
    /// Set on each Escape release and cleared by Unpress one second later. Key-down is checked
    /// before key-up, so the first press never minimizes. For example, a release at 0 s followed by
    /// a press at 0.6 s minimizes the app, while a press at 1.2 s does not.
    /// </summary>
    public bool escPressed;

	// Use this for initialization
	void Start () {
        temp = GameObject.Find("Temp");
        minimizeAlert = GameObject.Find("PressBack");
	}

	// Update is called once per frame
	void Update () {
        // FindWithTag returns only active objects, so the lookup repeats every frame until the
        // window has appeared. After that the reference is kept even when the window is
        // deactivated.
        if (eventWindow == null) {
            eventWindow = GameObject.FindWithTag("EventWindow");
        }
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (escPressed) {
                // Goes through the UnityPlayer's currentActivity. Calling moveTaskToBack(true)
                // backgrounds the app without finishing the activity.
                AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
                activity.Call<bool>("moveTaskToBack", true);
            }
            if (menu.opened) {
                menu.enabled = true;
            }
            if (eventWindow != null && eventWindow.gameObject.activeSelf) {
                eventWindow.gameObject.SetActive(false);
            }
        }
        // Navigation happens on release, not on press, so the minimize check on the next press
        // sees the escPressed set here.
        if (Input.GetKeyUp(KeyCode.Escape)){
            escPressed = true;
            // Invoke finds Unpress by its string name, so renaming that method stops the flag from
            // ever clearing.
            Invoke("Unpress", 1f);
            // While the menu is open, a back press only does the key-down work above, and the
            // scene history is left alone.
            if (!menu.opened) {
                TempStoreData tempData = temp.gameObject.GetComponent<TempStoreData>();
                // A previous scene equal to the one before it counts as having no history to go
                // back to, and the minimize alert is shown instead.
                if (tempData.pastScene != tempData.pastPastScene)
                {
                    // Matching uses case-sensitive Contains in this exact order, so order decides
                    // ties. A name with "editar" is caught here before the later "perfil" branch.
                    // A name containing both "buscador" and "resultados" skips the buscador branch
                    // and reaches "resultados". Names containing "crear cuenta", "iniciar sesion"
                    // or "logo intro" hit empty branches, so nothing navigates and the history
                    // stays as is.
                    if (tempData.pastScene.Contains("ajustes"))
                    {
                        nextScreen.ajustes = true;
                        // Every matched branch does the same three steps: set one NextScreen flag,
                        // call SceneHistorialBack, then find "Camera" and enable its
                        // TimedObjectDestruction.
                        tempData.SceneHistorialBack();
                        camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                        camera.enabled = true;
                    }
                    else if (tempData.pastScene.Contains("bienvenida"))
                    {
                        nextScreen.bienvenida = true;
                        tempData.SceneHistorialBack();
                        camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                        camera.enabled = true;
                    }
                    else if (tempData.pastScene.Contains("blog"))
                    {
                        nextScreen.blog = true;
                        tempData.SceneHistorialBack();
                        camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                        camera.enabled = true;
                    }
                    else if (tempData.pastScene.Contains("buscador") && !tempData.pastScene.Contains("resultados"))
                    {
                        // Checked in the order "artista", "eventos", "local"; any other buscador
                        // name falls back to the plain buscador flag.
                        if (tempData.pastScene.Contains("artista"))
                        {
                            nextScreen.buscadorArtista = true;
                            tempData.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                        else if (tempData.pastScene.Contains("eventos"))
                        {
                            nextScreen.buscadorEventos = true;
                            tempData.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                        else if (tempData.pastScene.Contains("local"))
                        {
                            nextScreen.buscadorLocal = true;
                            tempData.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                        else
                        {
                            nextScreen.buscador = true;
                            tempData.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                    }
                    else if (tempData.pastScene.Contains("crear cuenta"))
                    {

                    }
                    else if (tempData.pastScene.Contains("editar"))
                    {
                        // "calendario" is tested first. Otherwise only "perfil" names with
                        // "artista" or "local" match, and any other editar name does nothing.
                        if (tempData.pastScene.Contains("calendario"))
                        {
                            nextScreen.editarCalendario = true;
                            tempData.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                        else if (tempData.pastScene.Contains("perfil"))
                        {
                            if (tempData.pastScene.Contains("artista"))
                            {
                                // A "first" in the name selects artistaFirst over editarArtista,
                                // so "editar perfil artista first" maps to artistaFirst. The local
                                // branch below works the same way.
                                if (tempData.pastScene.Contains("first"))
                                {
                                    nextScreen.artistaFirst = true;
                                    tempData.SceneHistorialBack();
                                    camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                    camera.enabled = true;
                                }
                                else
                                {
                                    nextScreen.editarArtista = true;
                                    tempData.SceneHistorialBack();
                                    camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                    camera.enabled = true;
                                }
                            }
                            else if (tempData.pastScene.Contains("local"))
                            {
                                if (tempData.pastScene.Contains("first"))
                                {
                                    nextScreen.localFirst = true;
                                    tempData.SceneHistorialBack();
                                    camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                    camera.enabled = true;
                                }
                                else
                                {
                                    nextScreen.editarLocal = true;
                                    tempData.SceneHistorialBack();
                                    camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                    camera.enabled = true;
                                }
                            }
                        }
                    }
                    else if (tempData.pastScene.Contains("extras"))
                    {
                        nextScreen.extras = true;
                        tempData.SceneHistorialBack();
                        camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                        camera.enabled = true;
                    }
                    else if (tempData.pastScene.Contains("iniciar sesion"))
                    {

                    }
                    else if (tempData.pastScene.Contains("logo intro"))
                    {

                    }
                    else if (tempData.pastScene.Contains("perfil"))
                    {
                        // A "ver" in the name selects the view flags (perfilArtistaView or
                        // perfilLocalView); without it, the artista or local flag is set.
                        if (tempData.pastScene.Contains("artista"))
                        {
                            if (tempData.pastScene.Contains("ver"))
                            {
                                nextScreen.perfilArtistaView = true;
                                tempData.SceneHistorialBack();
                                camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                camera.enabled = true;
                            }
                            else
                            {
                                nextScreen.artista = true;
                                tempData.SceneHistorialBack();
                                camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                camera.enabled = true;
                            }
                        }
                        else if (tempData.pastScene.Contains("local"))
                        {
                            if (tempData.pastScene.Contains("ver"))
                            {
                                nextScreen.perfilLocalView = true;
                                tempData.SceneHistorialBack();
                                camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                camera.enabled = true;
                            }
                            else
                            {
                                nextScreen.local = true;
                                tempData.SceneHistorialBack();
                                camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                camera.enabled = true;
                            }
                        }
                    }
                    else if (tempData.pastScene.Contains("resultados"))
                    {
                        // A resultados name that contains none of "artista", "eventos" or "local"
                        // matches nothing and does not navigate.
                        if (tempData.pastScene.Contains("artista"))
                        {
                            nextScreen.resultadosBuscadorArtista = true;
                            tempData.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                        else if (tempData.pastScene.Contains("eventos"))
                        {
                            nextScreen.resultadosBuscadorEventos = true;
                            tempData.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                        else if (tempData.pastScene.Contains("local"))
                        {
                            nextScreen.resultadosBuscadorLocal = true;
                            tempData.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                    }
                    else if (tempData.pastScene.Contains("terminos"))
                    {
                        nextScreen.terminosLegales = true;
                        tempData.SceneHistorialBack();
                        camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                        camera.enabled = true;
                    }
                }
                else
                {
                    // Reached when pastScene equals pastPastScene, including when both are empty.
                    PressBack script = minimizeAlert.gameObject.GetComponent<PressBack>();
                    script.StartObject();
                }
                // This check runs independently of the one above. With both history entries empty,
                // StartObject is called twice. With only pastPastScene empty, the screen navigates
                // back and also shows the alert.
                if (tempData.pastPastScene == string.Empty) {
                    PressBack script = minimizeAlert.gameObject.GetComponent<PressBack>();
                    script.StartObject();
                }
            }
        }
	}

    /// <summary>
    /// Called one second after each release through Invoke.
    /// </summary>
    void Unpress() {
        escPressed = false;
    }
}
