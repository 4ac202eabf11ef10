using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class LogIn : MonoBehaviour {

	private string path;
	public InputField login;
	public InputField password;
	public Text invalidName;
	public Text invalidPass;
	public NextScreen evento;
	public TimedObjectDestruction camera;

	// Use this for initialization
	void Start () {
		path = Application.persistentDataPath + "\\";
		
		if (!Directory.Exists(path + "Local\\"))
		{
			Directory.CreateDirectory(path + "Local\\");
		}
		
		
		if (!Directory.Exists(path + "Accounts\\"))
		{
			Directory.CreateDirectory(path + "Accounts\\");
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Obtenemos el nombre de la cuenta y la contraseña a partir de los introducidos en los campos
		string account = login.text;
		string contraseña = password.text;
		// Generamos un string que es la ruta del archivo de inicio de sesión de la cuenta
		string archivo = path + "Accounts\\" + account + ".registration";

		Debug.Log(archivo);
		// Si la ruta del archivo existe
		if (File.Exists(archivo)){

			// Se abre el archivo
			StreamReader reader = File.OpenText(archivo);
			// Se guardan los valores pre-cargados en cada variable en su orden teórico, dejando la contraseña para el final.
			string nivelCuenta = reader.ReadLine();
			string nombreCuenta = reader.ReadLine();
			string contraseñaRegistro = reader.ReadLine();
			
			// Se cierra el archivo leído
			reader.Close();
			// La contraseña se guarda como su SHA-512 en hexadecimal (mayúsculas); los archivos anteriores la guardan tal cual
			string contraseñaHash = System.BitConverter.ToString(System.Security.Cryptography.SHA512.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(contraseña))).Replace("-", string.Empty);
			
				// Se desactiva el texto de aparición de cuenta inexistente
				invalidName.enabled = false;
			
				// Si la contraseña introducida el campo del Log In es la del archivo de Log In...
				if (contraseñaHash == contraseñaRegistro || contraseña == contraseñaRegistro)
				{
					evento.bienvenida = true;

					evento.artista = false;
					evento.crearCuenta = false;
					evento.local = false;
					evento.publico = false;

					// activar objeto
					camera.enabled = true;
				
					// Desactivamos el texto de contraseña incorrecta
					invalidPass.enabled = false;
				}
				// Si no es correcta...
				else
				{
					print("password invalid");
				
					// Y se activa el texto de contraseña incorrecta
					invalidPass.enabled = true;
				}
			
		}
		else
		{
			print("name invalid");
		
			// En este caso se activa el aviso de cuenta inexistente
			invalidName.enabled = true;
			invalidPass.enabled = false;
		}
		
		this.gameObject.SetActive(false);
	}
}
