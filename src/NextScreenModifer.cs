/*
 * Forwards its own scene flags to a NextScreen component once. On its first Update it sets to true
 * each flag on sistemaDeEventos that is true here, then disables itself, so it acts again only
 * when re-enabled. It never clears a flag, except that choosing crearCuenta also clears buscador
 * on the target.
 */
using UnityEngine;

public class NextScreenModifer : MonoBehaviour {

	/// <summary>
	/// Target whose Start reads these flags; copying matters only if it has not started yet.
	/// </summary>
	public NextScreen sistemaDeEventos;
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
	public bool ajustes;
	public bool debug;
	public bool terminosLegales;
	public bool editarCalendario;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Flags are copied one by one; the names match NextScreen's fields exactly.
		if (inicioSesion){
			sistemaDeEventos.inicioSesion = true;
		}
		if (crearCuenta){
			// Clearing buscador here keeps the target from also loading the search scene alongside
			// crearCuenta.
			sistemaDeEventos.buscador = false;
			sistemaDeEventos.crearCuenta = true;
		}
		if (artistaFirst)
		{
			sistemaDeEventos.artistaFirst = true;
		}
		if (localFirst)
		{
			sistemaDeEventos.localFirst = true;
		}
		if (editarArtista)
		{
			sistemaDeEventos.editarArtista = true;
		}
		if (editarLocal)
		{
			sistemaDeEventos.editarLocal = true;
		}
		if (artista){
			sistemaDeEventos.artista = true;
		}
		if (local){
			sistemaDeEventos.local = true;
		}
		if (publico){
			sistemaDeEventos.publico = true;
		}
		if (bienvenida){
			sistemaDeEventos.bienvenida = true;
		}
		if (extras){
			sistemaDeEventos.extras = true;
		}
		if (buscador)
		{
			sistemaDeEventos.buscador = true;
		}
		if (buscadorArtista)
		{
			sistemaDeEventos.buscadorArtista = true;
		}
		if (buscadorLocal)
		{
			sistemaDeEventos.buscadorLocal = true;
		}
		if (resultadosBuscadorArtista)
		{
			sistemaDeEventos.resultadosBuscadorArtista = true;
		}
		if (resultadosBuscadorLocal)
		{
			sistemaDeEventos.resultadosBuscadorLocal = true;
		}
		if (resultadosBuscadorEventos)
		{
			sistemaDeEventos.resultadosBuscadorEventos = true;
		}
		if (perfilArtistaView)
		{
			sistemaDeEventos.perfilArtistaView = true;
		}
		if (perfilLocalView)
		{
			sistemaDeEventos.perfilLocalView = true;
		}
		if (blog)
		{
			sistemaDeEventos.blog = true;
		}
		if (buscadorEventos)
		{
			sistemaDeEventos.buscadorEventos = true;
		}

		if (ajustes)
		{
			sistemaDeEventos.ajustes = true;
		}
		
		if (debug)
		{
			sistemaDeEventos.debug = true;
		}
		
		if (terminosLegales)
		{
			sistemaDeEventos.terminosLegales = true;
		}
		
		if (editarCalendario)
		{
			sistemaDeEventos.editarCalendario = true;
		}

		// Disabling stops the copy from repeating every frame; enabling the component again
		// repeats it on the next Update.
		this.enabled = false;
	}
}
