/*
 * Builds the outgoing response shape for one supplier contact from the use-case contact. It copies
 * four string fields unchanged. A null input gives a null output rather than an empty object, and
 * DeModeloDeCasoDeUso is a second name for the same conversion.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using AModeloDeRespuesta=Dalrazo.Api.Modulo.B2B.Controladores.Proveedores.ContactosProveedorDameFichaOkContacto;
using IContactosProveedorDameFichaContacto=Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores.IContactosProveedorDameFicha.Contacto;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Proveedores;

[DataContract(Name="ContactosProveedorDameFichaOkContacto")]
public class ContactosProveedorDameFichaOkContacto
{
  /// <summary>
  /// Marked [Required], but the constructor copies whatever it receives, so a null code from the
  /// source still ends up here.
  /// </summary>
  [Required]
  public string Contactip_cod { get; init; }

  [Required]
  public string Nombre { get; init; }

  public string Telefono { get; init; }

  public string Email { get; init; }

  public ContactosProveedorDameFichaOkContacto
  (string p_contactip_cod,
   string p_nombre,
   string p_telefono,
   string p_email)
  {
    Contactip_cod=p_contactip_cod;
    Nombre=p_nombre;
    Telefono=p_telefono;
    Email=p_email;
  }

  public static AModeloDeRespuesta AModeloDeRespuesta(IContactosProveedorDameFichaContacto p_valor)
  {
    return
      p_valor==null
        ? null
        : new AModeloDeRespuesta
          (p_valor.Contactip_cod,
           p_valor.Nombre,
           p_valor.Telefono,
           p_valor.Email);
  }

  public static AModeloDeRespuesta DeModeloDeCasoDeUso(IContactosProveedorDameFichaContacto p_valor)
  {
    return
      AModeloDeRespuesta(p_valor);
  }
}
