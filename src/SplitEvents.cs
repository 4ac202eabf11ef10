using UnityEngine;
using UnityEngine.UI;

public class SplitEvents : MonoBehaviour {

	public ScrollRect scroll;
	public Transform foundNothing;
	public Transform[] events;

	public string[] IDS;

	public GameObject temp;

	// Guarda la página de resultados actual
	public int page;

	// Guarda la 1a fila a cargar
	public int iterator1;

	// Guarda la posición de cada evento
	public int iterator3;

	// Texto donde se ven las páginas
	public Text paginasText;

	public Transform paginas;

	// Botones de ir a la siguiente o anterior página
	public Transform pageUp;
	public Transform pageDown;

	private string path;
	
	// Use this for initialization
	void Start () {

		// Se saca el índice de búsqueda (lista de ids de eventos) y la página del envío del buscador
		temp = GameObject.Find("Temp");
		TempStoreData store = temp.gameObject.GetComponent<TempStoreData>();

		if (store.eventsToSearch.Length > 1)
		{
			// Separa los ids de eventos en función del delimitador ;
			IDS = store.eventsToSearch.Split(';');

			if (IDS.Length > 0)
			{
				// Y llama a cargar eventos
				FillPage();
			}
			else
			{
				// En el caso de que el array de identificadores de evento
				// esté vacío también se abre el objeto de no encontrar nada 
				foundNothing.gameObject.SetActive(true);
			}
		}
		else
		{
			foundNothing.gameObject.SetActive(true);
		}
	
	}

	
	// Funciones de subir, bajar página
	public void PageUp()
	{
		page += 1;
		iterator3 = 0;

		TempStoreData store = temp.gameObject.GetComponent<TempStoreData>();
		store.page = page.ToString();
	}
	public void PageDown()
	{
		page -= 1;
		iterator3 = 0;

		TempStoreData store = temp.gameObject.GetComponent<TempStoreData>();
		store.page = page.ToString();
	}

	public void FillPage()
	{
		// Se saca la página de los resultados del buscador anterior si la hubiera
		TempStoreData store = temp.gameObject.GetComponent<TempStoreData>();
		if (store.page.Length > 0) page = int.Parse(store.page);

		paginasText.text = (page + 1).ToString();

		// Si está en la página 1 se desactiva el botón de bajar página
		if (page == 0) pageDown.gameObject.SetActive(false);
		else pageDown.gameObject.SetActive(true);

		// Se resetean todos los eventos a que no tengan valores iniciales
		for (int i = 0; i < events.Length; i++)
		{
			events[i].gameObject.SetActive(false);
		}
		// Y se coloca el cursor en el evento 1
		scroll.verticalNormalizedPosition = 1;

		pageUp.gameObject.SetActive(false);

		// El iterador central se le otorga el primer evento que se puede mostrar
		// En caso de ser la página 0 será el 0, en caso de ser la página 1 dependerá del número de eventos que se puedan mostrar en la lista
		iterator1 = events.Length * page;
	
		while (iterator1 < IDS.Length)
		{
			// Primero se evita que aparezca algún evento inicial
			if (IDS[iterator1].Length > 0)
			{
				// Primero introducimos el id correspondiente al evento que toca
				ReadEvent propagator = events[iterator3].gameObject.GetComponent<ReadEvent>();
			
				propagator.idToRead = IDS[iterator1];
			
				// Y empezamos la query en cada componente de evento
				events[iterator3].gameObject.SetActive(true);
				propagator.StartQuery();
			
				iterator3++;
				// Si este es el último evento a cambiar y además todavía quedan eventos en resultadosBuscador
				// entonces mostramos el botón de subir página
				if (iterator3 == events.Length && iterator1 + 1 < IDS.Length && IDS[iterator1 + 1].Length > 0)
				{
					iterator3 = 0;
					paginas.gameObject.SetActive(true);
				
					pageUp.gameObject.SetActive(true);
					// Salimos del bucle para evitar que se sigan leyendo los eventos y se superpongan
					break;
				}
			}
			iterator1++;
		}
	
	}
}
