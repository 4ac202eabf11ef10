/*
 * Loads one scene when the component starts, picking it from whichever flags are set. Start tests
 * every flag in the fixed order below and calls SceneManager.LoadScene for each true one; nothing
 * stops several from being set at once. Start runs only the first time the component is enabled,
 * so flags set by other scripts, such as NextScreenModifer or the login check, take effect only if
 * they are set before that.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextScreen : MonoBehaviour {

	public bool inicioSesion;
	public bool crearCuenta;
	public bool artistaFirst;
	public bool localFirst;
	public bool editarArtista;
	public bool editarLocal;
	public bool artista;
	public bool local;
	public bool publico;
	public bool bienvenida;
	public bool extras;
	public bool buscador;
	public bool buscadorArtista;
	public bool buscadorLocal;
	public bool resultadosBuscadorArtista;
	public bool resultadosBuscadorLocal;
	public bool resultadosBuscadorEventos;
	public bool perfilArtistaView;
	public bool perfilLocalView;
	public bool blog;
	public bool buscadorEventos;
	public bool terminosLegales;
	public bool ajustes;
	public bool debug;
	public bool editarCalendario;
	

	// Use this for initialization
	void Start () {
		// Scene names are plain strings and must match scenes in the build settings, or LoadScene
		// cannot find them.
		if (inicioSesion){
			SceneManager.LoadScene("iniciar sesion");
		}
		if (crearCuenta){
			SceneManager.LoadScene("crear cuenta");
		}
		if (artistaFirst)
		{
			SceneManager.LoadScene("editar perfil artista first");
		}
		if (localFirst)
		{
			SceneManager.LoadScene("editar perfil local first");
		}
		if (editarArtista)
		{
			SceneManager.LoadScene("editar perfil artista");
		}
		if (editarLocal)
		{
			SceneManager.LoadScene("editar perfil local");
		}
		if (artista){
			SceneManager.LoadScene("perfil artista");
		}
		if (local){
			SceneManager.LoadScene("perfil local");
		}
		// publico and bienvenida both open the same bienvenida scene.
		if (publico){
			SceneManager.LoadScene("bienvenida");
		}
		if (extras){
			SceneManager.LoadScene("extras");
		}
		if (bienvenida){
			SceneManager.LoadScene("bienvenida");
		}
		if (buscador)
		{
			SceneManager.LoadScene("buscador");
		}
		if (buscadorArtista)
		{
			SceneManager.LoadScene("buscador artista");
		}
		if (buscadorLocal)
		{
			SceneManager.LoadScene("buscador local");
		}
		if (resultadosBuscadorArtista)
		{
			SceneManager.LoadScene("resultados buscador artista");
		}
		if (resultadosBuscadorLocal)
		{
			SceneManager.LoadScene("resultados buscador local");
		}
		if (resultadosBuscadorEventos)
		{
			SceneManager.LoadScene("resultados buscador eventos");
		}
		if (perfilArtistaView)
		{
			SceneManager.LoadScene("perfil artista ver");
		}
		if (perfilLocalView)
		{
			SceneManager.LoadScene("perfil local ver");
		}
		if (blog)
		{
			SceneManager.LoadScene("blog");
		}
		if (buscadorEventos)
		{
			SceneManager.LoadScene("buscador de eventos");
		}
		if (ajustes)
		{
			SceneManager.LoadScene("ajustes");
		}
		if (debug)
		{
			// The debug flag opens the scene named debugger.
			SceneManager.LoadScene("debugger");
		}
		
		// These last two checks come after all the others, so when combined with another flag
		// their LoadScene call is issued later in the same Start.
		if (terminosLegales)
		{
			SceneManager.LoadScene("terminos y condiciones");
		}
		
		if (editarCalendario)
		{
			SceneManager.LoadScene("editar calendario");
		}
	 }
	
	// Update is called once per frame
	void Update () {
	}
}
