using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesVenta;

/// <summary>
/// Datos de la direccion. 
/// </summary>
/// <remarks>
/// <para>
/// <list type="bullet">
/// <item>No puede contener null. Si no hay datos no se inicializa la propiedad. </item>
/// </list>
/// </para>
/// </remarks>
[DataContract(Name = "DireccionesAlbaranVentaDameListaOkDireccion")]
public class DireccionesAlbaranVentaDameListaOkDireccion
{

	/// <summary>
	/// Direccion. Tipos: F - fiscal, E - envio.  
	/// </summary>
	public string Tipo { get; init; }

	/// <summary>
	/// Direccion. Codigo.  
	/// </summary>
	[Required]
	public string Rsocdir_cod { get; init; }

	/// <summary>
	/// Direccion. Nombre.  
	/// </summary>
	public string Rsocdir_nom { get; init; }

	/// <summary>
	/// Direccion. Direccion, calle, avenida, etc.  
	/// </summary>
	public string Dir { get; init; }

	/// <summary>
	/// Direccion. Codigo postal.  
	/// </summary>
	public string Cod_postal { get; init; }

	/// <summary>
	/// Direccion. Codigo de poblacion.  
	/// </summary>
	public string Poblac_cod { get; init; }

	/// <summary>
	/// Direccion. Nombre de poblacion.  
	/// </summary>
	public string Poblac_nom { get; init; }

	/// <summary>
	/// Direccion. Provincia, estado o region.  
	/// </summary>
	public string Provi_cod { get; init; }

	/// <summary>
	/// Direccion. Nombre de provincia o region.  
	/// </summary>
	public string Provi_nom { get; init; }

	/// <summary>
	/// Direccion. Codigo del pais.  
	/// </summary>
	public string Paises_cod { get; init; }

	/// <summary>
	/// Direccion. Nombre del pais.  
	/// </summary>
	public string Paises_nom { get; init; }

	/// <summary>
	/// Direccion. Telefono.  
	/// </summary>
	public string Telefono { get; init; }

	/// <summary>
	/// Direccion. Correo electronico.  
	/// </summary>
	[EmailAddress]
	public string Email { get; init; }

	/// <summary>
	/// Direccion. FAX.  
	/// </summary>
	public string Telefax { get; init; }

	/// <summary>
	/// Constructor. 
	/// </summary>
	public DireccionesAlbaranVentaDameListaOkDireccion(
		string p_tipo, 
		string p_rsocdir_cod, 
		string p_rsocdir_nom, 
		string p_dir, 
		string p_cod_postal, 
		string p_poblac_cod, 
		string p_poblac_nom, 
		string p_provi_cod, 
		string p_provi_nom, 
		string p_paises_cod, 
		string p_paises_nom, 
		string p_telefono, 
		string p_email, 
		string p_telefax
	)
	{
		// Rsocdir_cod is marked Required, but the constructor does not check it. The rule only
		// takes effect where data annotations validation is run on the object.
		Tipo = p_tipo;
		Rsocdir_cod = p_rsocdir_cod;
		Rsocdir_nom = p_rsocdir_nom;
		Dir = p_dir;
		Cod_postal = p_cod_postal;
		Poblac_cod = p_poblac_cod;
		Poblac_nom = p_poblac_nom;
		Provi_cod = p_provi_cod;
		Provi_nom = p_provi_nom;
		Paises_cod = p_paises_cod;
		Paises_nom = p_paises_nom;
		Telefono = p_telefono;
		Email = p_email;
		Telefax = p_telefax;
	}

	/// <summary>
	/// Builds the list response address from the use case list address. Every field is copied
	/// unchanged except Email, which goes through ToString because the constructor takes a string.
	/// </summary>
	public static DireccionesAlbaranVentaDameListaOkDireccion? AModeloDeRespuesta(IDireccionesAlbaranVentaDameLista.Direccion? p_valor)
	{
		// A null address gives a null response rather than an empty object, in line with the class
		// rule that absent data is left uninitialised.
		if (p_valor is null) return null;

		// Named arguments tie each value to its parameter. All fourteen are strings, so a
		// positional swap would compile and exchange fields without warning.
		return new DireccionesAlbaranVentaDameListaOkDireccion(
			p_tipo: p_valor.Tipo, 
			p_rsocdir_cod: p_valor.Rsocdir_cod, 
			p_rsocdir_nom: p_valor.Rsocdir_nom, 
			p_dir: p_valor.Dir, 
			p_cod_postal: p_valor.Cod_postal, 
			p_poblac_cod: p_valor.Poblac_cod, 
			p_poblac_nom: p_valor.Poblac_nom, 
			p_provi_cod: p_valor.Provi_cod, 
			p_provi_nom: p_valor.Provi_nom, 
			p_paises_cod: p_valor.Paises_cod, 
			p_paises_nom: p_valor.Paises_nom, 
			p_telefono: p_valor.Telefono, 
			p_email: p_valor.Email.ToString(),
			p_telefax: p_valor.Telefax
		);
	}

	/// <summary>
	/// Alias of AModeloDeRespuesta under the use case naming; keep both returning the same result.
	/// </summary>
	public static DireccionesAlbaranVentaDameListaOkDireccion? DeModeloDeCasoDeUso(IDireccionesAlbaranVentaDameLista.Direccion? p_valor)
	{
		return AModeloDeRespuesta(p_valor);
	}
}
