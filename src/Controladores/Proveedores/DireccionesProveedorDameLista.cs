/*
 * Builds the response model for one address in a supplier address list from the Direccion of the
 * IDireccionesProveedorDameLista use case. AModeloDeRespuesta copies the fields, maps the use-case
 * TipoDir to the nested response TipoDir through TipoDirExtensiones, and turns Email into text.
 * The address type mapping covers Soc, Fac and Env and throws ParametrosIncorrectosException for
 * any other value, so one bad row makes the whole conversion of that item fail.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Proveedores;

[DataContract(Name = nameof(DireccionesProveedorDameListaOkDireccion))]
public class DireccionesProveedorDameListaOkDireccion
{
	public TipoDir Tipo { get; init; }
	/// <summary>
	/// Rsocdir_cod is the only Required field; every other string may be null.
	/// </summary>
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
	/// A null Email passes EmailAddress validation; only a non-null value must look like an
	/// address.
	/// </summary>
	[EmailAddress]
	public string? Email { get; init; }
	public string? Telefax { get; init; }

	public DireccionesProveedorDameListaOkDireccion(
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
	/// A null Direccion gives null; otherwise Tipo goes through
	/// TipoDirExtensiones.AModeloDeRespuesta, Email is kept null or converted with ToString, and
	/// the other fields are copied as they are.
	/// </summary>
	public static DireccionesProveedorDameListaOkDireccion? AModeloDeRespuesta(IDireccionesProveedorDameLista.Direccion? p_valor)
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
	/// Alias of AModeloDeRespuesta with identical results.
	/// </summary>
	public static DireccionesProveedorDameListaOkDireccion? DeModeloDeCasoDeUso(IDireccionesProveedorDameLista.Direccion? p_valor)
		=> AModeloDeRespuesta(p_valor);

	/// <summary>
	/// Serialized as SOC, FAC or ENV from the EnumMember values; the contract name
	/// DireccionesProveedorDameListaOkDireccionTipoDir differs from that of the Ficha enum with the
	/// same short name.
	/// </summary>
	[JsonConverter(typeof(JsonStringEnumMemberConverter))]
	[DataContract(Name = nameof(DireccionesProveedorDameListaOkDireccion) + nameof(TipoDir))]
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
		/// Member to member by name; an undefined value such as (TipoDir)5 falls to the default arm
		/// and throws ParametrosIncorrectosException.
		/// </summary>
		public static DireccionesProveedorDameListaOkDireccion.TipoDir AModeloDeRespuesta(IDireccionesProveedorDameLista.Direccion.TipoDir p_valor)
			=> p_valor switch
			{
				IDireccionesProveedorDameLista.Direccion.TipoDir.Soc => DireccionesProveedorDameListaOkDireccion.TipoDir.Soc,
				IDireccionesProveedorDameLista.Direccion.TipoDir.Fac => DireccionesProveedorDameListaOkDireccion.TipoDir.Fac,
				IDireccionesProveedorDameLista.Direccion.TipoDir.Env => DireccionesProveedorDameListaOkDireccion.TipoDir.Env,
				_ => throw new ParametrosIncorrectosException()
			};

		/// <summary>
		/// Same mapping for a nullable value: null in, null out.
		/// </summary>
		public static DireccionesProveedorDameListaOkDireccion.TipoDir? AModeloDeRespuesta(IDireccionesProveedorDameLista.Direccion.TipoDir? p_valor)
			=> p_valor == null ? null : p_valor.Value switch
			{
				IDireccionesProveedorDameLista.Direccion.TipoDir.Soc => DireccionesProveedorDameListaOkDireccion.TipoDir.Soc,
				IDireccionesProveedorDameLista.Direccion.TipoDir.Fac => DireccionesProveedorDameListaOkDireccion.TipoDir.Fac,
				IDireccionesProveedorDameLista.Direccion.TipoDir.Env => DireccionesProveedorDameListaOkDireccion.TipoDir.Env,
				_ => throw new ParametrosIncorrectosException()
			};
	}
}
