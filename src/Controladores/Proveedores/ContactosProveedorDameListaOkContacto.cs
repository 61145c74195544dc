/*
 * Response model for one supplier contact in a list: AModeloDeRespuesta copies a use-case Contacto
 * field by field into this class, returns null for a null input, and DeModeloDeCasoDeUso gives the
 * same result under another name.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Proveedores;

[DataContract(Name = nameof(ContactosProveedorDameListaOkContacto))]
public class ContactosProveedorDameListaOkContacto
{
	/// <summary>
	/// Contactip_cod and Nombre carry Required for data-annotation validation, while Telefono and
	/// Email may be null; the constructor itself assigns whatever it is given without checks.
	/// </summary>
	[Required]
	public string Contactip_cod { get; init; }
	[Required]
	public string Nombre { get; init; }
	public string? Telefono { get; init; }
	public string? Email { get; init; }

	public ContactosProveedorDameListaOkContacto(
		string p_contactip_cod,
		string p_nombre,
		string? p_telefono,
		string? p_email
	)
	{
		this.Contactip_cod = p_contactip_cod;
		this.Nombre = p_nombre;
		this.Telefono = p_telefono;
		this.Email = p_email;
	}

	public static ContactosProveedorDameListaOkContacto? AModeloDeRespuesta(IContactosProveedorDameLista.Contacto? p_valor)
		=> p_valor == null ? null : new(
			p_contactip_cod: p_valor.Contactip_cod,
			p_nombre: p_valor.Nombre,
			p_telefono: p_valor.Telefono,
			p_email: p_valor.Email
			);

	public static ContactosProveedorDameListaOkContacto? DeModeloDeCasoDeUso(IContactosProveedorDameLista.Contacto? p_valor)
		=> AModeloDeRespuesta(p_valor);
}
