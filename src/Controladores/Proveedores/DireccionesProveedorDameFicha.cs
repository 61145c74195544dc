/*
 * Translates between the API layer and the IDireccionesProveedorDameFicha use case for a single
 * supplier address. On the way in, the Ejecuta extension converts the API's
 * DireccionesProveedorDameFichaTipo to the use case's Tipo and calls the use case's own Ejecuta,
 * returning the use-case Direccion unchanged. On the way out,
 * DireccionesProveedorDameFichaOkDireccion.AModeloDeRespuesta turns that Direccion into the
 * response model, mapping its TipoDir through the nested TipoDirExtensiones and its Email to text.
 * Both enum mappings go member to member over Soc, Fac and Env and throw
 * ParametrosIncorrectosException for any other value.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Proveedores;

public class DireccionesProveedorDameFichaTipoExtensiones
{
	/// <summary>
	/// Maps each of the three named values to the use-case value of the same name; any other
	/// underlying value, such as (DireccionesProveedorDameFichaTipo)7, falls to the default arm and
	/// throws ParametrosIncorrectosException.
	/// </summary>
	public static IDireccionesProveedorDameFicha.Tipo AModeloDeCasoDeUso(DireccionesProveedorDameFichaTipo p_valor)
	=> p_valor switch
	{
		DireccionesProveedorDameFichaTipo.Soc => IDireccionesProveedorDameFicha.Tipo.Soc,
		DireccionesProveedorDameFichaTipo.Fac => IDireccionesProveedorDameFicha.Tipo.Fac,
		DireccionesProveedorDameFichaTipo.Env => IDireccionesProveedorDameFicha.Tipo.Env,
		_ => throw new ParametrosIncorrectosException()
	};

	/// <summary>
	/// Nullable overload: null stays null, otherwise the same three-way mapping and the same
	/// exception as the non-nullable one.
	/// </summary>
	public static IDireccionesProveedorDameFicha.Tipo? AModeloDeCasoDeUso(DireccionesProveedorDameFichaTipo? p_valor)
		=> p_valor == null ? null : p_valor.Value switch
		{
			DireccionesProveedorDameFichaTipo.Soc => IDireccionesProveedorDameFicha.Tipo.Soc,
			DireccionesProveedorDameFichaTipo.Fac => IDireccionesProveedorDameFicha.Tipo.Fac,
			DireccionesProveedorDameFichaTipo.Env => IDireccionesProveedorDameFicha.Tipo.Env,
			_ => throw new ParametrosIncorrectosException()
		};
}

public static class DireccionesProveedorDameFichaExtensiones
{
	/// <summary>
	/// Lets a controller pass the API enum straight in; the conversion runs before the use case is
	/// called, so an unmapped type throws without reaching it. The result is still the use-case
	/// Direccion, which AModeloDeRespuesta then turns into the response model.
	/// </summary>
	public static IDireccionesProveedorDameFicha.Direccion Ejecuta(
	   this IDireccionesProveedorDameFicha p_casoDeUso,
	   string p_empgrupo_cod,
	   int p_ggclipr_cod,
	   DireccionesProveedorDameFichaTipo p_tipo)
		   => p_casoDeUso.Ejecuta(
				 p_empgrupo_cod: p_empgrupo_cod,
				 p_ggclipr_cod: p_ggclipr_cod,
				 p_tipo: DireccionesProveedorDameFichaTipoExtensiones.AModeloDeCasoDeUso(p_tipo));
}

[DataContract(Name = nameof(DireccionesProveedorDameFichaOkDireccion))]
public class DireccionesProveedorDameFichaOkDireccion
{
	public TipoDir Tipo { get; init; }
	[Required]
	public string Rsocdir_cod { get; init; }
	public string? Rsocdir_nom { get; init; }
	public string? Dir { get; init; }
	public string? Cod_postal { get; init; }
	public string? Poblac_cod { get; init; }
	public string? Poblac_nom { get; init; }
	public string? Provi_cod { get; init; }
	public string? Provi_nom { get; init; }
	public string? Paises_cod { get; init; }
	public string? Paises_nom { get; init; }
	public string? Telefono { get; init; }
	/// <summary>
	/// EmailAddress validation lets a null Email pass; only a non-null value has to look like an
	/// address.
	/// </summary>
	[EmailAddress]
	public string? Email { get; init; }
	public string? Telefax { get; init; }

	public DireccionesProveedorDameFichaOkDireccion(
		TipoDir p_tipo,
		string p_rsocdir_cod,
		string? p_rsocdir_nom,
		string? p_dir,
		string? p_cod_postal,
		string? p_poblac_cod,
		string? p_poblac_nom,
		string? p_provi_cod,
		string? p_provi_nom,
		string? p_paises_cod,
		string? p_paises_nom,
		string? p_telefono,
		string? p_email,
		string? p_telefax
	)
	{
		this.Tipo = p_tipo;
		this.Rsocdir_cod = p_rsocdir_cod;
		this.Rsocdir_nom = p_rsocdir_nom;
		this.Dir = p_dir;
		this.Cod_postal = p_cod_postal;
		this.Poblac_cod = p_poblac_cod;
		this.Poblac_nom = p_poblac_nom;
		this.Provi_cod = p_provi_cod;
		this.Provi_nom = p_provi_nom;
		this.Paises_cod = p_paises_cod;
		this.Paises_nom = p_paises_nom;
		this.Telefono = p_telefono;
		this.Email = p_email;
		this.Telefax = p_telefax;
	}

	/// <summary>
	/// Returns null for a null Direccion; otherwise copies every field, converting Tipo through
	/// TipoDirExtensiones.AModeloDeRespuesta, which throws ParametrosIncorrectosException on an
	/// unmapped value, and Email through ToString with null kept as null.
	/// </summary>
	public static DireccionesProveedorDameFichaOkDireccion? AModeloDeRespuesta(IDireccionesProveedorDameFicha.Direccion? p_valor)
		=> p_valor == null ? null : new(
			p_tipo: TipoDirExtensiones.AModeloDeRespuesta(p_valor.Tipo),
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
			p_email: p_valor.Email == null ? null : p_valor.Email.ToString(),
			p_telefax: p_valor.Telefax
			);

	/// <summary>
	/// Same conversion as AModeloDeRespuesta, under the name used for the use-case-to-response
	/// direction.
	/// </summary>
	public static DireccionesProveedorDameFichaOkDireccion? DeModeloDeCasoDeUso(IDireccionesProveedorDameFicha.Direccion? p_valor)
		=> AModeloDeRespuesta(p_valor);

	/// <summary>
	/// The JsonConverter together with the EnumMember values makes the text form SOC, FAC and ENV
	/// instead of the member names; the contract name is this class name plus TipoDir.
	/// </summary>
	[JsonConverter(typeof(JsonStringEnumMemberConverter))]
	[DataContract(Name = nameof(DireccionesProveedorDameFichaOkDireccion) + nameof(TipoDir))]
	public enum TipoDir
	{
		[EnumMember(Value = "SOC")]
		Soc,
		[EnumMember(Value = "FAC")]
		Fac,
		[EnumMember(Value = "ENV")]
		Env
	}

	public static class TipoDirExtensiones
	{
		/// <summary>
		/// Maps the use-case address type to the response member of the same name, throwing
		/// ParametrosIncorrectosException on any other value.
		/// </summary>
		public static DireccionesProveedorDameFichaOkDireccion.TipoDir AModeloDeRespuesta(IDireccionesProveedorDameFicha.Direccion.TipoDir p_valor)
		   => p_valor switch
		   {
			   IDireccionesProveedorDameFicha.Direccion.TipoDir.Soc => DireccionesProveedorDameFichaOkDireccion.TipoDir.Soc,
			   IDireccionesProveedorDameFicha.Direccion.TipoDir.Fac => DireccionesProveedorDameFichaOkDireccion.TipoDir.Fac,
			   IDireccionesProveedorDameFicha.Direccion.TipoDir.Env => DireccionesProveedorDameFichaOkDireccion.TipoDir.Env,
			   _ => throw new ParametrosIncorrectosException()
		   };

		/// <summary>
		/// Nullable overload: null in gives null out, otherwise the same mapping.
		/// </summary>
		public static DireccionesProveedorDameFichaOkDireccion.TipoDir? AModeloDeRespuesta(IDireccionesProveedorDameFicha.Direccion.TipoDir? p_valor)
			=> p_valor == null ? null : p_valor.Value switch
			{
				IDireccionesProveedorDameFicha.Direccion.TipoDir.Soc => DireccionesProveedorDameFichaOkDireccion.TipoDir.Soc,
				IDireccionesProveedorDameFicha.Direccion.TipoDir.Fac => DireccionesProveedorDameFichaOkDireccion.TipoDir.Fac,
				IDireccionesProveedorDameFicha.Direccion.TipoDir.Env => DireccionesProveedorDameFichaOkDireccion.TipoDir.Env,
				_ => throw new ParametrosIncorrectosException()
			};
	}
}
