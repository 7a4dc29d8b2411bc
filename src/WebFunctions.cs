/*
 * Registers a user with a web service and then reports the device's hardware profile.
 * criaCodigoUsuario starts a request whose XML reply yields a user code, which is kept in
 * cdUsuario and saved as cd_Usuario, the key VerifyRegistration waits for. On a later frame Update
 * sees the code and sends the device profile once, through salvaInfoDispositivo and
 * wsCriaPerfilDispositivo.
 */
using System;
using System.Collections;
using System.Xml;
using UnityEngine;

public class WebFunctions : MonoBehaviour
{
	private string nomeUsuario;

	private string cdUsuario;

	private bool bUsuarioPerfil;

	private string plataforma;

	private string idioma;

	private string oS;

	private string modeloDispositivo;

	private string nomeDispositivo;

	private string tipoDispositivo;

	private string processador;

	private string processadorTipo;

	private int processadorNucleos;

	private int memoriaRam;

	private int memoriaVideo;

	private string suporteLocalizacao;

	/// <summary>
	/// The address of the game's web service, used by both calls.
	/// </summary>
	public string enderecoServico = "http://games.example/";

	private void Start()
	{
	}

	private void Update()
	{
		// bUsuarioPerfil keeps the profile from being sent again on later frames; cdUsuario stays
		// null until wsCriaUsuario parses a reply.
		if (this.cdUsuario != null && !this.bUsuarioPerfil)
		{
			Debug.Log("cd_Usuario=" + PlayerPrefs.GetString("cd_Usuario"));
			this.salvaInfoDispositivo("3");
			this.bUsuarioPerfil = true;
		}
	}

	/// <summary>
	/// Gathers platform, language, memory sizes, processor, device and OS details from Application
	/// and SystemInfo, builds a query string and starts the upload coroutine; sApp is sent as iApp.
	/// </summary>
	private void salvaInfoDispositivo(string sApp)
	{
		string sParametros = string.Empty;
		this.plataforma = Application.platform.ToString();
		this.idioma = Application.systemLanguage.ToString();
		this.memoriaRam = SystemInfo.systemMemorySize;
		this.memoriaVideo = SystemInfo.graphicsMemorySize;
		this.processador = SystemInfo.processorType.ToString();
		this.processadorNucleos = SystemInfo.processorCount;
		this.nomeDispositivo = SystemInfo.deviceModel.ToString();
		this.modeloDispositivo = SystemInfo.deviceName.ToString();
		this.tipoDispositivo = SystemInfo.deviceType.ToString();
		this.oS = SystemInfo.operatingSystem.ToString();
		this.suporteLocalizacao = SystemInfo.supportsLocationService.ToString();
		Debug.Log("Cd_usuario=" + this.cdUsuario);
		// Spaces are removed from most of the text values, and the integers are turned into text
		// by string.Concat.
		sParametros = string.Concat(new object[]
		{
			"?vCd_usuario=",
			this.cdUsuario,
			"&sSO=",
			this.oS.Replace(" ", string.Empty),
			"&Plataforma=",
			this.plataforma.Replace(" ", string.Empty),
			"&sIdioma=",
			this.idioma,
			"&iRam=",
			this.memoriaRam,
			"&iVram=",
			this.memoriaVideo,
			"&sNome=",
			this.nomeDispositivo.Replace(" ", string.Empty),
			"&sModelo=",
			this.modeloDispositivo.Replace(" ", string.Empty),
			"&sTipoModelo=",
			this.tipoDispositivo.Replace(" ", string.Empty),
			"&sProcessador=",
			this.processador.Replace(" ", string.Empty),
			"&iNucleo=",
			this.processadorNucleos,
			"&bLocalizacao=",
			this.suporteLocalizacao.ToString(),
			"&iApp=",
			sApp
		});
		// Every '/' in the query is replaced by '_' before the query is appended to the service
		// path.
		base.StartCoroutine(this.wsCriaPerfilDispositivo(this.enderecoServico + "wb/salvaPerfilDispositivo.asmx/Salva" + sParametros.Replace("/", "_")));
	}

	public void criaCodigoUsuario(string nomeUsuario)
	{
		// The name is escaped, so its characters cannot change the query.
		base.StartCoroutine(this.wsCriaUsuario(this.enderecoServico + "wb/novoUsuario.asmx/Salva?slogin=" + Uri.EscapeDataString(nomeUsuario)));
	}

	public IEnumerator wsCriaUsuario(string sUrl)
	{
		XmlDocument xmlDoc = new XmlDocument();
		// A null resolver stops LoadXml from fetching any external DTD or entity that the reply
		// refers to.
		xmlDoc.XmlResolver = null;
		WWW retorno = new WWW(sUrl);
		yield return retorno;
		Debug.Log(retorno.text);
		string sXmlBase = retorno.text;
		xmlDoc.LoadXml(sXmlBase);
		// The user code is the text of the first element named string in the reply, and storing it
		// in cdUsuario is what lets Update send the profile.
		XmlNodeList xnList = xmlDoc.GetElementsByTagName("string");
		this.cdUsuario = xnList.Item(0).InnerText;
		PlayerPrefs.SetString("cd_Usuario", this.cdUsuario);
		PlayerPrefs.Save();
		yield break;
	}

	public IEnumerator wsCriaPerfilDispositivo(string sUrl)
	{
		UnityEngine.Debug.Log("wsCriaPerfilDispositivo\n" + sUrl);
		WWW retorno = new WWW(sUrl);
		yield return retorno;
		// A failure is only logged; the coroutine ends either way and nothing retries.
		if (retorno.error != null)
		{
			UnityEngine.Debug.Log(retorno.error);
		}
		yield break;
	}
}
