using UnityEngine;

public class BackButton : MonoBehaviour {

    public TimedObjectDestruction camera;
    public NextScreen nextScreen;
    public MenuOpener menu;
    public GameObject eventWindow;
    public GameObject temp;

    public GameObject minimizeAlert;
    public bool escPressed;

	// Use this for initialization
	void Start () {
        temp = GameObject.Find("Temp");
        minimizeAlert = GameObject.Find("PressBack");
	}

	// Update is called once per frame
	void Update () {
        if (eventWindow == null) {
            eventWindow = GameObject.FindWithTag("EventWindow");
        }
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (escPressed) {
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
        if (Input.GetKeyUp(KeyCode.Escape)){
            escPressed = true;
            Invoke("Unpress", 1f);
            if (!menu.opened) {
                TempStoreData templateTemp = temp.gameObject.GetComponent<TempStoreData>();
                if (templateTemp.pastScene != templateTemp.pastPastScene)
                {
                    if (templateTemp.pastScene.Contains("ajustes"))
                    {
                        nextScreen.ajustes = true;
                        templateTemp.SceneHistorialBack();
                        camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                        camera.enabled = true;
                    }
                    else if (templateTemp.pastScene.Contains("bienvenida"))
                    {
                        nextScreen.bienvenida = true;
                        templateTemp.SceneHistorialBack();
                        camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                        camera.enabled = true;
                    }
                    else if (templateTemp.pastScene.Contains("blog"))
                    {
                        nextScreen.blog = true;
                        templateTemp.SceneHistorialBack();
                        camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                        camera.enabled = true;
                    }
                    else if (templateTemp.pastScene.Contains("buscador") && !templateTemp.pastScene.Contains("resultados"))
                    {
                        if (templateTemp.pastScene.Contains("artista"))
                        {
                            nextScreen.buscadorArtista = true;
                            templateTemp.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                        else if (templateTemp.pastScene.Contains("eventos"))
                        {
                            nextScreen.buscadorEventos = true;
                            templateTemp.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                        else if (templateTemp.pastScene.Contains("local"))
                        {
                            nextScreen.buscadorLocal = true;
                            templateTemp.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                        else
                        {
                            nextScreen.buscador = true;
                            templateTemp.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                    }
                    else if (templateTemp.pastScene.Contains("crear cuenta"))
                    {

                    }
                    else if (templateTemp.pastScene.Contains("editar"))
                    {
                        if (templateTemp.pastScene.Contains("calendario"))
                        {
                            nextScreen.editarCalendario = true;
                            templateTemp.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                        else if (templateTemp.pastScene.Contains("perfil"))
                        {
                            if (templateTemp.pastScene.Contains("artista"))
                            {
                                if (templateTemp.pastScene.Contains("first"))
                                {
                                    nextScreen.artistaFirst = true;
                                    templateTemp.SceneHistorialBack();
                                    camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                    camera.enabled = true;
                                }
                                else
                                {
                                    nextScreen.editarArtista = true;
                                    templateTemp.SceneHistorialBack();
                                    camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                    camera.enabled = true;
                                }
                            }
                            else if (templateTemp.pastScene.Contains("local"))
                            {
                                if (templateTemp.pastScene.Contains("first"))
                                {
                                    nextScreen.localFirst = true;
                                    templateTemp.SceneHistorialBack();
                                    camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                    camera.enabled = true;
                                }
                                else
                                {
                                    nextScreen.editarLocal = true;
                                    templateTemp.SceneHistorialBack();
                                    camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                    camera.enabled = true;
                                }
                            }
                        }
                    }
                    else if (templateTemp.pastScene.Contains("extras"))
                    {
                        nextScreen.extras = true;
                        templateTemp.SceneHistorialBack();
                        camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                        camera.enabled = true;
                    }
                    else if (templateTemp.pastScene.Contains("iniciar sesion"))
                    {

                    }
                    else if (templateTemp.pastScene.Contains("logo intro"))
                    {

                    }
                    else if (templateTemp.pastScene.Contains("perfil"))
                    {
                        if (templateTemp.pastScene.Contains("artista"))
                        {
                            if (templateTemp.pastScene.Contains("ver"))
                            {
                                nextScreen.perfilArtistaView = true;
                                templateTemp.SceneHistorialBack();
                                camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                camera.enabled = true;
                            }
                            else
                            {
                                nextScreen.artista = true;
                                templateTemp.SceneHistorialBack();
                                camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                camera.enabled = true;
                            }
                        }
                        else if (templateTemp.pastScene.Contains("local"))
                        {
                            if (templateTemp.pastScene.Contains("ver"))
                            {
                                nextScreen.perfilLocalView = true;
                                templateTemp.SceneHistorialBack();
                                camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                camera.enabled = true;
                            }
                            else
                            {
                                nextScreen.local = true;
                                templateTemp.SceneHistorialBack();
                                camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                                camera.enabled = true;
                            }
                        }
                    }
                    else if (templateTemp.pastScene.Contains("resultados"))
                    {
                        if (templateTemp.pastScene.Contains("artista"))
                        {
                            nextScreen.resultadosBuscadorArtista = true;
                            templateTemp.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                        else if (templateTemp.pastScene.Contains("eventos"))
                        {
                            nextScreen.resultadosBuscadorEventos = true;
                            templateTemp.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                        else if (templateTemp.pastScene.Contains("local"))
                        {
                            nextScreen.resultadosBuscadorLocal = true;
                            templateTemp.SceneHistorialBack();
                            camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                            camera.enabled = true;
                        }
                    }
                    else if (templateTemp.pastScene.Contains("terminos"))
                    {
                        nextScreen.terminosLegales = true;
                        templateTemp.SceneHistorialBack();
                        camera = GameObject.Find("Camera").GetComponent<TimedObjectDestruction>();
                        camera.enabled = true;
                    }
                }
                else
                {
                    PressBack script = minimizeAlert.gameObject.GetComponent<PressBack>();
                    script.StartObject();
                }
                if (templateTemp.pastPastScene == string.Empty) {
                    PressBack script = minimizeAlert.gameObject.GetComponent<PressBack>();
                    script.StartObject();
                }
            }
        }
	}

    void Unpress() {
        escPressed = false;
    }
}
