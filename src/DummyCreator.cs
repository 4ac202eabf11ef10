/*
 * Uploads the list.list file, which CreateList creates empty, to one server folder for each
 * combination the nested loops produce for account type 1. The folders use the segment order
 * AccountLists/type/localidad/tipo/estilo/honorario/, which DownloadFiltredList also uses for its
 * list URL. Start runs dummyLoop once. The public string fields hold the combination being sent
 * and are overwritten at every step. Each upload call also schedules dummyLoop again through
 * Invoke, but the loopStop guard makes those later calls return at once.
 */
using UnityEngine;

public class DummyCreator : MonoBehaviour {

	public UploadAndDownload dummer;
	
	public bool loopStop;
	public string url;

	public string tipoCuenta;
	public string localidadCuenta;
	public string tipoPerfil;
	public string estiloPerfil;
	public string honorarioPerfil;

	public string urlPHP = "http://www.profiles-server.example/upload_file.php";

	// Use this for initialization
	void Start () {
		dummyLoop();
	}

	void dummyLoop(){

		// Las listas se suben una sola vez: las llamadas programadas después no repiten la vuelta
		if(loopStop){
			return;
		}
		// loopStop is public and is checked before this assignment, so a true value set in the
		// Inspector stops even Start's run.
		loopStop = true;

		// Only cuentaListInt 1 sends uploads. For each localidad from 1 to 36, tipo values 1 to 8
		// have 6, 9, 10, 21, 7, 7, 22 and 1 estilo values, 83 in all. Each of those has 7
		// honorario values, so one localidad sends 581 uploads and the whole run sends 36 times
		// 581, which is 20916.
		for(int cuentaListInt = 1; cuentaListInt <= 2; cuentaListInt++){

			for(int i = 1; i <= 36; i++){
				
				if(cuentaListInt == 1){

				for(int i2 = 1; i2 <= 8; i2++){
						
				if(i2 == 1 )
				{
						for(int i3 = 1; i3 <= 6; i3++){
							
							for(int i4 = 1; i4 <= 7; i4++){
								// The fields are reassigned on every inner step, so after the run
								// they hold the last combination sent: 1, 36, 8, 0, 7.
								tipoCuenta = cuentaListInt.ToString();
								localidadCuenta = i.ToString();
								tipoPerfil = i2.ToString();
								estiloPerfil = i3.ToString();
								honorarioPerfil = i4.ToString();
								
								
								// Example: cuentaListInt 1, i 3, i2 1, i3 4 and i4 5 give the
								// folder AccountLists/1/3/1/4/5/. The endpoint is urlPHP and the
								// local file is persistentDataPath plus /list.list.
								dummer.UploadFile(urlPHP, "AccountLists/" + tipoCuenta + "/" + localidadCuenta + "/" + tipoPerfil + "/" 
								                  + estiloPerfil + "/" + honorarioPerfil + "/", Application.persistentDataPath + "/list.list");
								// Each upload queues another dummyLoop one second later, which is
								// 20916 queued calls in a full run. Every one of them returns at
								// the loopStop guard without uploading.
								Invoke("dummyLoop", 1);
							}
						}

				}
						
				if(i2 == 2)
				{
						for(int i3 = 1; i3 <= 9; i3++){
													
							for(int i4 = 1; i4 <= 7; i4++){
								tipoCuenta = cuentaListInt.ToString();
								localidadCuenta = i.ToString();
								tipoPerfil = i2.ToString();
								estiloPerfil = i3.ToString();
								honorarioPerfil = i4.ToString();
								
								dummer.UploadFile(urlPHP, "AccountLists/" + tipoCuenta + "/" + localidadCuenta + "/" + tipoPerfil + "/" 
								                  + estiloPerfil + "/" + honorarioPerfil + "/", Application.persistentDataPath + "/list.list");
								Invoke("dummyLoop", 1);
							}
						}
				}
				
				
				if(i2 == 3)
				{
					for(int i3 = 1; i3 <= 10; i3++){
						
						for(int i4 = 1; i4 <= 7; i4++){
								tipoCuenta = cuentaListInt.ToString();
								localidadCuenta = i.ToString();
								tipoPerfil = i2.ToString();
								estiloPerfil = i3.ToString();
								honorarioPerfil = i4.ToString();
							
								dummer.UploadFile(urlPHP, "AccountLists/" + tipoCuenta + "/" + localidadCuenta + "/" + tipoPerfil + "/" 
								                  + estiloPerfil + "/" + honorarioPerfil + "/", Application.persistentDataPath + "/list.list");
								Invoke("dummyLoop", 1);
						}
					}
				}
							
				if(i2 == 4)
				{
					for(int i3 = 1; i3 <= 21; i3++){
						
						for(int i4 = 1; i4 <= 7; i4++){
								tipoCuenta = cuentaListInt.ToString();
								localidadCuenta = i.ToString();
								tipoPerfil = i2.ToString();
								estiloPerfil = i3.ToString();
								honorarioPerfil = i4.ToString();
								
								dummer.UploadFile(urlPHP, "AccountLists/" + tipoCuenta + "/" + localidadCuenta + "/" + tipoPerfil + "/" 
								                  + estiloPerfil + "/" + honorarioPerfil + "/", Application.persistentDataPath + "/list.list");
								Invoke("dummyLoop", 1);
						}
					}
				}
				
				if(i2 == 5)
				{
					for(int i3 = 1; i3 <= 7; i3++){
						
						for(int i4 = 1; i4 <= 7; i4++){
								tipoCuenta = cuentaListInt.ToString();
								localidadCuenta = i.ToString();
								tipoPerfil = i2.ToString();
								estiloPerfil = i3.ToString();
								honorarioPerfil = i4.ToString();
								
								dummer.UploadFile(urlPHP, "AccountLists/" + tipoCuenta + "/" + localidadCuenta + "/" + tipoPerfil + "/" 
								                  + estiloPerfil + "/" + honorarioPerfil + "/", Application.persistentDataPath + "/list.list");
								Invoke("dummyLoop", 1);
						}
					}
				}				
				
				if(i2 == 6)
				{
					for(int i3 = 1; i3 <= 7; i3++){
						
						for(int i4 = 1; i4 <= 7; i4++){
								tipoCuenta = cuentaListInt.ToString();
								localidadCuenta = i.ToString();
								tipoPerfil = i2.ToString();
								estiloPerfil = i3.ToString();
								honorarioPerfil = i4.ToString();
								
								dummer.UploadFile(urlPHP, "AccountLists/" + tipoCuenta + "/" + localidadCuenta + "/" + tipoPerfil + "/" 
								                  + estiloPerfil + "/" + honorarioPerfil + "/", Application.persistentDataPath + "/list.list");
								Invoke("dummyLoop", 1);
						}
					}
				}
					
				if(i2 == 7)
				{
					for(int i3 = 1; i3 <= 22; i3++){
						
						for(int i4 = 1; i4 <= 7; i4++){
								tipoCuenta = cuentaListInt.ToString();
								localidadCuenta = i.ToString();
								tipoPerfil = i2.ToString();
								estiloPerfil = i3.ToString();
								honorarioPerfil = i4.ToString();
								
								dummer.UploadFile(urlPHP, "AccountLists/" + tipoCuenta + "/" + localidadCuenta + "/" + tipoPerfil + "/" 
								                  + estiloPerfil + "/" + honorarioPerfil + "/", Application.persistentDataPath + "/list.list");
								Invoke("dummyLoop", 1);
						}
					}
				}				
				
				
				
				if(i2 == 8)
				{
					// Tipo 8 has no estilo loop: estilo is fixed to "0", so its folders read
					// AccountLists/1/i/8/0/honorario/ and it sends 7 uploads per localidad.
					estiloPerfil = "0";
						
						for(int i4 = 1; i4 <= 7; i4++){
								tipoCuenta = cuentaListInt.ToString();
								localidadCuenta = i.ToString();
								tipoPerfil = i2.ToString();
								honorarioPerfil = i4.ToString();
								
								dummer.UploadFile(urlPHP, "AccountLists/" + tipoCuenta + "/" + localidadCuenta + "/" + tipoPerfil + "/" 
								                  + estiloPerfil + "/" + honorarioPerfil + "/", Application.persistentDataPath + "/list.list");
								Invoke("dummyLoop", 1);
						}
				}
						
				}

				}

				if(cuentaListInt == 2){
					
					for(int i2 = 1; i2 <= 8; i2++){
						
						if(i2 == 1 )
						{
						}
					}
				}
				
			}
		}

	}


	void OnUploadComplete(string msg)
	{
		// Once Start has run, loopStop is true, so this call returns without uploading.
		Debug.Log("Upload Competed : " + msg);
		dummyLoop();
	}




// Update is called once per frame
	void Update () {
	
	}
}
